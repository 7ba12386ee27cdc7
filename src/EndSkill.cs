/*
 * Calls EndSkill on the Player component of the object named "Player" whenever its animator state
 * is entered.
 */
using UnityEngine;

public class EndSkill : StateMachineBehaviour
{
    private Player playerScript;

    void Awake()
    {
        playerScript = GameObject.Find("Player").GetComponent<Player>();
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        playerScript.EndSkill();
    }

}
