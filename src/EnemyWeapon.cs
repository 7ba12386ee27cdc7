/*
 * Deals damage to Player-tagged colliders through Manager.SendDamage. It hits at most once every
 * half second, and OnEnable allows attacks again.
 */
using UnityEngine;

public class EnemyWeapon : MonoBehaviour
{
    [HideInInspector]
    public float damage;
    private Manager managerScript;
    private bool canAttack;

    void Start()
    {
        managerScript = GameObject.FindGameObjectWithTag("GameController").GetComponent<Manager>();
    }

    void OnEnable()
    {
        canAttack = true;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && canAttack)
        {
            canAttack = false;
            // The half-second delay keeps a single swing that overlaps the player for several
            // physics steps from dealing damage more than once.
            Invoke("SetCanAttack", 0.5f);
            managerScript.SendDamage(other.transform.position, damage, true, 0);
        }

    }

    private void SetCanAttack()
    {
        canAttack = true;
    }

}
