/*
 * On entering its animator state, empties the Manager's attack timer fill and sets CanAttack to
 * false, so the timer starts again from zero.
 */
using UnityEngine;

public class AttackTimer : StateMachineBehaviour
{
    private Manager managerScript;

    void Awake()
    {
        managerScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<Manager>();
    }

    override public void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        managerScript.attackTimerSlider.fillAmount = 0;
        animator.SetBool("CanAttack", false);
    }

}
