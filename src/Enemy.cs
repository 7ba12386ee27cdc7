/*
 * Pooled enemy that walks at a fixed speed, fights, takes damage and dies. SetStats picks random
 * equipment and sets damage, health and gold. OnEnable then copies startingHealth into
 * currentHealth, so SetStats must run before the object is activated, or the enemy starts with the
 * previous health. Die reports bonusGold to Manager, and SetDisable hides the chosen equipment and
 * deactivates the object for reuse.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    private float speed = -2;
    [HideInInspector]
    public float startingHealth;
    private float currentHealth;
    private Vector3 bodySize;
    private AudioSource sounder;
    [Header("EQUIP")]
    public GameObject[] bootsArray;
    public GameObject[] headArray;
    public GameObject[] weaponArray;
    public GameObject[] armorsArray;
    private int bootsNumber;
    private int headNumber;
    private int weaponNumber;
    private float bonusGold;
    private bool armorsActive;
    private SphereCollider weaponCollider;
    private BoxCollider bodyCollider;
    private EnemyWeapon weaponScript;
    private Manager managerScript;
    private Rigidbody rigid;
    private Animator anim;
    [Header("SPECS")]
    public float boy;
    public GameObject slider;
    public Transform healthBar;
    public ParticleSystem bloodEffect;
    public AudioClip[] dieSounds;

    void Awake()
    {
        sounder = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        rigid = GetComponent<Rigidbody>();
        managerScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<Manager>();
        bodyCollider = GetComponent<BoxCollider>();
        // The collider size is stored once so that each OnEnable can add a fresh random depth to
        // the original size rather than adding to the last one.
        bodySize = bodyCollider.size;
    }

    void OnEnable()
    {
        bodyCollider.enabled = true;
        currentHealth = startingHealth;
        healthBar.localScale = Vector3.one;
        rigid.velocity = new Vector3(speed, 0, 0);
        // Adds between 0 and 0.2 to the collider's z size, so enemies do not all have exactly the
        // same depth.
        bodyCollider.size = bodySize + new Vector3(0, 0, Random.Range(0, 0.2f));
        slider.SetActive(true);
    }

    public void SetStats(float dmg, float hlth, float gold)
    {
        bonusGold = gold;
        // The integer Random.Range excludes its upper bound, so each index is a valid slot, and an
        // empty array gives 0, which SetEquipment checks for.
        bootsNumber = Random.Range(0, bootsArray.Length);
        headNumber = Random.Range(0, headArray.Length);
        weaponNumber = Random.Range(0, weaponArray.Length);
        // Random.value lies between 0 and 1, so armor is shown for about 70% of spawns.
        armorsActive = Random.value > 0.3f;
        weaponScript = weaponArray[weaponNumber].GetComponent<EnemyWeapon>();
        weaponCollider = weaponArray[weaponNumber].GetComponent<SphereCollider>();
        weaponCollider.enabled = true;
        weaponScript.damage = dmg;
        startingHealth = hlth;
        SetEquipment(true);
    }

    private void SetEquipment(bool active)
    {
        if (bootsArray.Length != 0)
        {
            bootsArray[bootsNumber].SetActive(active);
        }
        if (headArray.Length != 0)
        {
            headArray[headNumber].SetActive(active);
        }
        if (weaponArray.Length != 0)
        {
            weaponArray[weaponNumber].SetActive(active);
        }
        if (armorsActive)
        {
            for (int i = 0; i < armorsArray.Length; i++)
            {
                armorsArray[i].SetActive(active);
            }
        }
    }

    public void StartFighting()
    {
        rigid.velocity = Vector3.zero;
        anim.SetTrigger("Fight");
    }

    public void TakeDamage(float damage)
    {
        bloodEffect.Play();
        currentHealth -= damage;
        // Example: startingHealth 100, currentHealth 100, damage 30 gives 0.7, which shrinks the
        // bar to 70% width. When the ratio reaches zero or below, Die is called instead.
        float healthPercent = currentHealth / startingHealth;
        if (healthPercent <= 0)
        {
            Die();
        }
        else
        {
            healthBar.localScale = new Vector3(healthPercent, 1, 1);
        }
    }

    private void Die()
    {
        sounder.PlayOneShot(dieSounds[Random.Range(0, dieSounds.Length)]);
        // Both colliders are disabled so the dead enemy neither takes hits nor deals damage.
        bodyCollider.enabled = false;
        weaponCollider.enabled = false;
        managerScript.EnemyDead(bonusGold);
        slider.SetActive(false);
        rigid.velocity = Vector3.zero;
        // Random.Range(1, 3) returns 1 or 2, which fires either "Die1" or "Die2".
        anim.SetTrigger("Die" + Random.Range(1, 3));
    }

    public void HeroDead()
    {
        anim.SetTrigger("Salute");
        rigid.velocity = Vector3.zero;
    }

    public void SetDisable()
    {
        // Reuses the indices chosen in SetStats, so it hides exactly the pieces that were shown.
        SetEquipment(false);
        gameObject.SetActive(false);
    }

}
