/*
 * Deactivates the parent Enemy of any collider named "Disabler" that enters this trigger.
 */
using UnityEngine;

public class EnemyDisabler: MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "Disabler")
        {
            other.GetComponentInParent<Enemy>().SetDisable();
        }
    }

}
