/*
 * Moves the hero along x with its Rigidbody and drives its animator for walking, fighting, skills
 * and death. Manager calls StartFighting, SetCanAttack and Die, and it sets cooldown. PerformSkill
 * stops the hero and triggers an animation, while PlaySkill fires the effect and EndSkill restores
 * movement. Each skill button unlocks once its cooldown image has drained.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	public float speed;
	Rigidbody rigid;
	Animator anim;
	bool fighting;
	public ParticleSystem[] skills;
	public AudioClip[] sounds;
	AudioSource sounder;
	public GameObject[] skillColliders;
	public Button[] skillButtons;
	public Image[] skillCooldowns;
	public float cooldown;

	/// <summary>
	/// Places effect i 1.5 units ahead of the hero (3 units for skill 2) and enables its hit
	/// collider for 0.2 s.
	/// </summary>
	void PlaySkill(int i){
		float z = 1.5f;
		if (i == 2)
			z = 3;
		skills[i].transform.position = new Vector3(transform.position.x + z, 0,0);
		skills [i].Play ();
		sounder.PlayOneShot (sounds [i]);
		skillColliders [i].SetActive (true);
		StartCoroutine (DisableSkillCollider (i));
	}

	void Update () {
		SetSkillCooldownDrop (0);
		SetSkillCooldownDrop (1);
		SetSkillCooldownDrop (2);
	}

	/// <summary>
	/// Drains from 1 to 0 over cooldown seconds after PerformSkill refills it, then re-enables the
	/// button.
	/// </summary>
	void SetSkillCooldownDrop(int i){
		skillCooldowns[i].fillAmount -= Time.deltaTime / cooldown;
		if (skillCooldowns[i].fillAmount == 0)
			skillButtons [i].interactable = true;
	}

	IEnumerator DisableSkillCollider(int i){
		yield return new WaitForSeconds (0.2f);
		skillColliders [i].SetActive (false);
	}

	void Start () {
		sounder = GetComponent <AudioSource>();
		rigid = GetComponent <Rigidbody>();
		anim = GetComponent <Animator>();
		rigid.velocity = new Vector3 (speed, 0, 0);
	}

	public void PerformSkill(int i){
		skillButtons[i].interactable = false;
		skillCooldowns[i].fillAmount = 1;
		rigid.velocity = Vector3.zero;
		anim.SetTrigger ("Skill" + i);
	}

	public void EndSkill() {
		// The hero stays still if an enemy is still in contact.
		rigid.velocity = new Vector3 (fighting ? 0 : speed, 0, 0);
	}

	public void StartFighting(bool start){
		anim.SetBool ("Fighting", start);
		fighting = start;
		rigid.velocity = new Vector3 (start ? 0 : speed, 0, 0);
	}

	public void SetCanAttack(){
		anim.SetBool ("CanAttack", true);
	}

	public void Die(){
		// Random.Range(1, 3) on ints returns 1 or 2, which picks Die1 or Die2.
		anim.SetTrigger ("Die" + Random.Range (1, 3));
		GetComponent <BoxCollider>().enabled = false;
		GetComponentInChildren <SphereCollider>().enabled = false;
		GameObject[] enemies = GameObject.FindGameObjectsWithTag ("Enemy");
		foreach (GameObject enemy in enemies){
			if (enemy.activeInHierarchy)
				enemy.GetComponent <Enemy>().HeroDead();
		}
		sounder.PlayOneShot (sounds [3]);
		GameObject.Find ("Ads").GetComponent <Ads>().show();
		// Reloads the current scene 4 seconds after death.
		Invoke ("HeroDead", 4);
	}

	void HeroDead(){
		Application.LoadLevel (Application.loadedLevel);
	}
}
