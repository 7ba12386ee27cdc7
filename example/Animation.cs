// The host's animator controllers, as short as they can be: the states and clip events that
// Unity's animator controllers play for the hero, the enemies and the damage numbers.
using System.Collections;
using UnityEngine;

static class Triggers
{
    /// <summary>Takes a pending trigger, as a transition that fires on it would.</summary>
    public static bool Take(Animator anim, string trigger)
    {
        bool set = anim.GetBool(trigger);
        anim.ResetTrigger(trigger);
        return set;
    }
}

public class HeroAnimation : MonoBehaviour
{
    public Transform sword;
    Animator anim;
    AttackTimer attack;
    EndSkill endSkill;
    bool dead;

    void Start()
    {
        anim = GetComponent<Animator>();
        attack = ScriptableObject.CreateInstance<AttackTimer>();
        endSkill = ScriptableObject.CreateInstance<EndSkill>();
    }

    void Update()
    {
        // After Die1 or Die2 nothing more plays.
        if (dead || (dead = Triggers.Take(anim, "Die1") | Triggers.Take(anim, "Die2")))
            return;
        for (int i = 0; i < 3; i++)
            if (Triggers.Take(anim, "Skill" + i))
                StartCoroutine(Skill(i));
        if (anim.GetBool("Fighting") && anim.GetBool("CanAttack"))
        {
            attack.OnStateEnter(anim, new AnimatorStateInfo(), 0);
            StartCoroutine(Swing());
        }
    }

    /// <summary>The sword reaches the enemies in front, then comes back.</summary>
    IEnumerator Swing()
    {
        sword.localPosition = new Vector3(2.2f, 1, 0);
        yield return new WaitForSeconds(0.3f);
        sword.localPosition = new Vector3(0.5f, 1, 0);
    }

    /// <summary>The skill clip's event plays the skill; its end enters the state holding EndSkill.</summary>
    IEnumerator Skill(int i)
    {
        yield return new WaitForSeconds(0.3f);
        SendMessage("PlaySkill", i);
        yield return new WaitForSeconds(0.5f);
        endSkill.OnStateEnter(anim, new AnimatorStateInfo(), 0);
    }
}

public class EnemyAnimation : MonoBehaviour
{
    public Transform hand;
    Animator anim;

    void Awake()
    {
        anim = GetComponent<Animator>();
    }

    void OnEnable()
    {
        Rest();
    }

    void Rest()
    {
        hand.localPosition = new Vector3(-0.6f, 1, 0);
    }

    void Update()
    {
        if (Triggers.Take(anim, "Fight"))
            StartCoroutine("Attack");
        if (Triggers.Take(anim, "Die1") | Triggers.Take(anim, "Die2") | Triggers.Take(anim, "Salute"))
        {
            StopCoroutine("Attack");
            Rest();
        }
    }

    /// <summary>About once a second the weapon swings into the hero and comes back.</summary>
    IEnumerator Attack()
    {
        while (true)
        {
            yield return new WaitForSeconds(1);
            hand.localPosition = new Vector3(-2.2f, 1, 0);
            yield return new WaitForSeconds(0.2f);
            Rest();
        }
    }
}

public class NumberAnimation : MonoBehaviour
{
    void OnEnable()
    {
        StartCoroutine("Clip");
    }

    /// <summary>The number's clip ends with its SetDisable event.</summary>
    IEnumerator Clip()
    {
        yield return new WaitForSeconds(1);
        SendMessage("SetDisable");
    }
}
