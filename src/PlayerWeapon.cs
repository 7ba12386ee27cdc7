/*
 * On touching an enemy, asks Manager for damage (magic 0 for normal hits, 1-3 for skills), shows
 * the popup raised by the enemy's boy height, and then applies the damage to the enemy.
 */
using UnityEngine;

public class PlayerWeapon : MonoBehaviour {

	Manager managerScript;
	public int magic;

	void Start () {
		managerScript = GameObject.FindGameObjectWithTag("GameController").GetComponent <Manager>();
	}
	
	void OnTriggerEnter (Collider other) {
		if (!other.CompareTag("Enemy")) return;
		float damage = managerScript.SetDamage (magic);
		Enemy enemyScript = other.GetComponent <Enemy>();
		managerScript.SendDamage (other.transform.position, damage, false, enemyScript.boy);
		enemyScript.TakeDamage (damage);
	}
}
