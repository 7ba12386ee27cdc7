/*
 * Runs the hero's stats, gold, quests, HUD and damage for a level. Awake reads the twelve upgrade
 * levels, the gold total and the quest flags through ES2. SetStat turns these into combat values
 * and equipment visuals, and the data is saved again after each purchase, kill or quest claim.
 * PlayerWeapon asks SetDamage for a hit value and then calls SendDamage, which also handles hits
 * on the hero, health and death. OnTriggerEnter and EnemyDead count the enemies in contact, and
 * that count switches Player between walking and fighting. CheckStatsGold refreshes which upgrade
 * buttons are affordable whenever gold, levels or the tab change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Manager: MonoBehaviour {

	// WEBSTORAGE
	[Tooltip("0-DAMAGE TOUCH\n1-ATTACK\n2-COOLDOWN\n3-HEALTH\n4-REGEN\n5-BLOCK\n6-GOLD BONUS\n7-DOUBLE DAMAGE\n8-SKILLS COOLDOWN\n9-SKILL 1\n10-SKILL 2\n11-SKILL 3")] public int[] webstorage;
	/// <summary>
	/// Gold total. It is a float because kill gold is scaled by goldBonus, and it is always shown
	/// truncated to an int.
	/// </summary>
	public float webstorageG;

	// QUESTS
	[Header("QUESTS")]  public int[] webstorageQuests;
	/// <summary>
	/// Indexed like webstorageQuests, where a value of 1 marks a quest as claimed.
	/// </summary>
	public Button[] questsButtons;
	public Text[] questTexts;

	// HUD
	[Header("HUD")] public Image attackTimerSlider;
	public Image healthSlider, damageSlider;
	public Slider soundSlider;
	public Image[] statSliders;

	// BUTTONS
	[Space(5)] public Button[] backSoundButtons;

	// HUD TEXT
	[Space(5)] public Text damageText, damagePlusText, heroHealthText;
	public Text goldText;

	// SCREENS
	[Space(5)] public GameObject pausedScreen;
	/// <summary>
	/// Tracks the Escape toggle; Time.timeScale is what actually freezes the game.
	/// </summary>
	bool paused;

	// STATS
	[Header("STATS & SKILLS")] public Text[] statTexts;
	public Text[] statPriceText;
	public Button[] statButtons;

	// TABS
	[Header("TABS")] public Animator[] tabAnims;
	public GameObject[] tabObjects;
	/// <summary>
	/// Index of the shown tab. Tab 0 holds stats 0-5 and tab 1 holds stats 6-11, which decides
	/// which buttons CheckStatsGold refreshes.
	/// </summary>
	int activeTab;

	// SOUND
	AudioSource sounder;
	/// <summary>
	/// Enemies that entered the trigger and have not died yet; the hero stands and fights while
	/// this is above zero.
	/// </summary>
	int enemyIn;

	// EFFECTS
	[Header("REFERENCES")] public Camera cam;
	public GameObject damageEffect;
	public GameObject blockObject, doubleDamageObject;
	public Player playerScript;
	public Transform canvas;
	public ParticleSystem bloodEffect;

	// GAME DAMAGE & HEALTH OBJECTS
	List <GameObject> damagePool = new List<GameObject>();
	/// <summary>
	/// Cost of the next purchase for each stat, filled by SetStatObject; it stays 0 until SetStat
	/// has run for that index.
	/// </summary>
	int[] statPrices = new int[12];
	
	// EQUIPMENTS
	[Header("-  EQUIPMENT  -")] public GameObject[] weapons;
	public GameObject[] boots;
	public GameObject[] shoulders;
	public GameObject[] heads;
	public GameObject[] arms;
	public GameObject[] knees;
	public MeshRenderer shieldRenderer;
	public SkinnedMeshRenderer playerRenderer;
	public Material shieldNewMaterial;
	public Material[] playerMaterials;

	// SOUNDS
	[Header("-  SOUNDS  -")] public AudioClip[] heroHits;
	public AudioClip[] enemyHits;
	public AudioClip[] hudSounds;

	// SET STATS
	float damagePerTouch, startingHealth, currentHealth, regeneration, attack, attackCooldown, blockChance, goldBonus, doubleDamage, skillsCooldown, skill1Damage, skill2Damage, skill3Damage;

	Ads adScript;

	void Awake(){
		// Time.timeScale carries over between scene loads, so a level reloaded while paused would
		// otherwise start frozen.
		Time.timeScale = 1;

		adScript = GameObject.Find("Ads").GetComponent <Ads>();
		webstorage = ES2.LoadArray<int>("appConqueror");
		webstorageG = ES2.Load <float>("appConquerorG");
		webstorageQuests = ES2.LoadArray <int>("appConquerorQ");

		sounder = GetComponent <AudioSource>();
		soundSlider.value = ES2.Load <float>("appConquerorV");

		// Disables the button of the track that adScript reports as playing, marking that track as
		// selected.
		backSoundButtons [adScript.playingSound].interactable = false;
		// Every stat must be applied before CheckStatsGold runs, because CheckStatsGold reads the
		// prices that SetStatObject fills in.
		for (int i = 0; i < 12; i++)
			SetStat (i, false);

		for (int i = 0; i < 6; i++)
			CheckArchieved (i);

		CheckStatsGold ();
		
		// SetStat(3) raised currentHealth from 0; this sets it to full regardless.
		currentHealth = startingHealth;
		goldText.text = (int) webstorageG + "";
		tabAnims [0].SetBool ("Active", true);
		// Started by name so that SendDamage can stop it with StopCoroutine using the same string.
		StartCoroutine ("StartRegen");
	}

	void Update(){
		if (Input.GetKeyDown(KeyCode.Escape)){
			if (paused){
				Time.timeScale = 1;
				pausedScreen.SetActive (false);
			}
			else{
				Time.timeScale = 0;
				pausedScreen.SetActive (true);
			}
			paused = !paused;
		}

		// Fills the attack bar over attackCooldown seconds; for example, a 2.5 sec cooldown adds
		// 0.4 per second.
		attackTimerSlider.fillAmount += Time.deltaTime / attackCooldown;
		// Each touch adds 0.1 through SetDamageSlider, and a full bar drains over 5 seconds.
		damageSlider.fillAmount -= Time.deltaTime / 5;

		// Previews the touch bonus that SetDamage adds. A fill of 0.2 with damagePerTouch 3 shows
		// +6.
		damagePlusText.text = "+" + (int) (damageSlider.fillAmount / 0.1f * damagePerTouch);

		// Once the bar is full, Player is told it may attack.
		if (attackTimerSlider.fillAmount == 1)
			playerScript.SetCanAttack ();
		
	}

	/// <summary>
	/// Computes a stat's value and next price from its level webstorage[w]. For each level i from 1
	/// up to that level, it adds i*price to the price and adds carp (plus mode) or i*carp to the
	/// value. Example with w=0, carp 1.5, price 70 and level 3: value 1.5+3+4.5 = 9 and price
	/// 70+140+210 = 420. At level 0 the loop does not run, giving 0 and 0. The price is both
	/// displayed and stored in statPrices.
	/// </summary>
	float SetStatObject(int w, float carp, int price, bool plus){
		float stat = 0;
		int total = 0;
		int count = webstorage[w] + 1;
		for (int i = 1; i < count; i++){
			if (plus)
				stat += carp;
			else
				stat += i * carp;
			total += i * price;
		}
		statPriceText [w].text = total + "";
		statPrices [w] = total;
		return stat;
	}

	/// <summary>
	/// Refreshes only the six buttons of the active tab; any other tab index refreshes nothing.
	/// </summary>
	void CheckStatsGold(){

		if (activeTab == 0)
			CheckStatsGoldSecond (0, 6);
		else if (activeTab == 1)
			CheckStatsGoldSecond (6, 12);
	}

	void CheckStatsGoldSecond(int start, int finish){
		for (int i = start; i < finish; i++){
			// Level 10 is the cap: the button is locked and the price text replaced, whatever the
			// gold.
			if (webstorage [i] == 10){
				statButtons [i].interactable = false;
				statPriceText [i].text = "MAX";
			}
			else if (webstorageG < statPrices [i])
				statButtons [i].interactable = false;
			else
				statButtons [i].interactable = true;
		}
	}

	/// <summary>
	/// Charges statPrices[i] without checking gold, so it relies on CheckStatsGold having disabled
	/// the button when the stat is unaffordable. The old price is charged before SetStat raises it
	/// for the new level, and then both levels and gold are saved.
	/// </summary>
	public void BuyStat(int i){
		sounder.PlayOneShot (hudSounds [1]);
		webstorage[i]++;
		webstorageG -= statPrices[i];
		goldText.text = (int) webstorageG + "";
		SetStat (i, true);
		ES2.Save(webstorage, "appConqueror");
		ES2.Save(webstorageG, "appConquerorG");
	}
	
	/// <summary>
	/// Recomputes stat i from its level, updates its texts and bar (level 10 fills the bar), and
	/// shows equipment pieces by level tier. When bought is true, it first hides the pieces shown
	/// for the old level and ends by refreshing affordability. Awake passes false and refreshes
	/// once afterwards.
	/// </summary>
	void SetStat(int i, bool bought){
		statSliders [i].fillAmount = webstorage [i] * 0.1f;

		switch (i) {
		// DAMAGE TOUCH
		case 0:
			damagePerTouch = SetStatObject (0, 1.5f, 70, false);
			statTexts [0].text = "" + damagePerTouch;

			if (bought){
				for (int n = 0; n < 4; n++){
					shoulders[n].SetActive (false);
					shoulders[n + 4].SetActive (false);
				}
			}

			// Tiers: levels 2-3 show pair 0, 4-5 pair 1, 6-7 pair 2, and 8 or more pair 3. Levels
			// 0-1 show none.
			if (webstorage[0] > 7)
				SetShoulders (3);
			else if (webstorage[0] > 5)
				SetShoulders (2);
			else if (webstorage[0] > 3)
				SetShoulders (1);
			else if (webstorage[0] > 1)
				SetShoulders (0);

			break;
		// ATTACK
		case 1:
			attack = SetStatObject (1, 15, 65, false);
			statTexts [1].text = "" + attack;
			damageText.text = (int) attack + "";
			// Weapons are indexed by level-1, so the piece for the previous level is at level-2.
			if (bought)
				weapons[webstorage[1] - 2].SetActive (false);
			weapons[webstorage[1] - 1].SetActive(true);
			break;
		// COOLDOWN
		case 2:
			// Plus mode subtracts 0.3 s per level: level 10 gives 4 - 3 = 1 sec.
			attackCooldown = 4 - SetStatObject (2, 0.3f, 50, true);
			statTexts [2].text = attackCooldown + " sec";

			if (bought){
				for (int n = 0; n < 3; n++)
					boots[n].SetActive (false);
			}

			if (webstorage [2] > 8){
				boots[2].SetActive (true);
				boots[1].SetActive (true);
			}
			else if (webstorage [2] > 5)
				boots[1].SetActive (true);
			else if (webstorage[2] > 2)
				boots[0].SetActive (true);
			break;
		// HEALTH
		case 3:
			// Raising max health adds the same amount to current health, so damage taken is kept.
			// Going from level 1 (185) to level 2 (555) turns 100 current health into 470.
			float previousHealth = startingHealth;
			startingHealth = SetStatObject (3, 185, 55, false);
			currentHealth += startingHealth - previousHealth;
			if (currentHealth > startingHealth)
				currentHealth = startingHealth;
			statTexts[3].text = "" + startingHealth;
			heroHealthText.text = (int) currentHealth + "/" + (int) startingHealth;
			healthSlider.fillAmount = currentHealth / startingHealth;
			
			if (webstorage [3] > 5)
				playerRenderer.material = playerMaterials[1];
			else if (webstorage [3] > 2)
				playerRenderer.material = playerMaterials[0];
			break;
		// REGEN
		case 4:
			// 3 health per second per level, applied by StartRegen one point at a time.
			regeneration = SetStatObject (4, 3, 60, true);
			statTexts[4].text = regeneration + "/sec";

			if (bought){
				for (int n = 0; n < 6; n++)
					heads[n].SetActive (false);
			}

			if (webstorage [4] > 9)
				heads[5].SetActive (true);
			else if (webstorage [4] > 7)
				heads[4].SetActive (true);
			else if (webstorage [4] > 5)
				heads[3].SetActive (true);
			else if (webstorage[4] > 3)
				heads[2].SetActive (true);
			else if (webstorage[4] > 2)
				heads[1].SetActive (true);
			else if (webstorage[4] > 1)
				heads[0].SetActive (true);
			break;
		// BLOCK
		case 5:
			blockChance = SetStatObject (5, 1, 35, true);
			statTexts[5].text = "Chance %" + blockChance;

			if (bought){
				for (int n = 0; n < 4; n++)
					arms[n].SetActive (false);
			}

			if (webstorage [5] > 6)
				SetArms (1);
			else if (webstorage[5] > 2)
				SetArms(0);

			// The shield material changes from level 5 up, independently of the arm tiers.
			if (webstorage [5] > 4)
				shieldRenderer.material = shieldNewMaterial;
			break;
		// GOLD BONUS
		case 6:
			// A multiplier of 1 + 0.1 per level: level 5 gives 1.5. The text shows it as a
			// percentage, and EnemyDead multiplies kill gold by it.
			goldBonus = SetStatObject (6, 0.1f, 45, true) + 1;
			statTexts [6].text = "%" + goldBonus * 100;
			break;
		// DOUBLE DAMAGE
		case 7:
			// Percent chance, 1 per level, which SetDamage compares against Random.Range(0, 100).
			doubleDamage = SetStatObject (7, 1, 40, true);
			statTexts[7].text = "Chance %" + doubleDamage;

			if (webstorage[7] > 6)
				SetKnees (1);
			if (webstorage[7] > 2)
				SetKnees(0);
			break;
		// SKILLS COOLDOWN
		case 8:
			// 130 s minus 4 per level. It is passed to Player, where it sets how long the skill
			// buttons take to recover.
			skillsCooldown = 130 - SetStatObject (8, 4, 30, true);
			playerScript.cooldown = skillsCooldown;
			statTexts[8].text = skillsCooldown + " sec";
			break;
		// SKILL 1
		case 9:
			skill1Damage = SetStatObject (9, 500, 35, true);
			statTexts[9].text = skill1Damage + "";
			break;
		// SKILL 2
		case 10:
			skill2Damage = SetStatObject (10, 450, 40, true);
			statTexts[10].text = skill2Damage + "";
			break;
		// SKILL 3
		case 11:
			skill3Damage = SetStatObject (11, 400, 45, true);
			statTexts[11].text = skill3Damage + "";
			break;
		}

		if (bought)
			CheckStatsGold ();
	}

	public void SetDamageSlider(){
		// Each touch adds 0.1. Image fill clamps at 1, so at most ten touches count toward the
		// bonus.
		damageSlider.fillAmount += 0.1f;
	}

	void OnTriggerEnter (Collider other) {
		// Each enemy that enters is counted, and both that enemy and the hero switch to fighting.
		if (other.tag == "Enemy") {
			enemyIn++;
			other.GetComponent <Enemy>().StartFighting();
			playerScript.StartFighting(true);
		}
	}

	public void EnemyDead(float gold){
		// Clamped at zero so extra calls cannot leave the count negative. The hero walks again
		// once no enemy is in contact.
		enemyIn--;
		if (enemyIn < 0)
			enemyIn = 0;
		if (enemyIn == 0)
			playerScript.StartFighting (false);

		// Kill gold is scaled by goldBonus and saved immediately.
		webstorageG += gold * goldBonus;
		ES2.Save(webstorageG, "appConquerorG");
		goldText.text = (int) webstorageG + "";

		CheckStatsGold ();
	}

	/// <summary>
	/// Skill hits (magic 1-3) return flat skill damage. Any other value gives touch bonus plus
	/// attack. For example, fill 0.2 with damagePerTouch 3 and attack 15 gives 6 + 15 = 21. That
	/// becomes 42 with a doubleDamage percent chance, since Random.Range(0, 100) returns 0-99.
	/// </summary>
	public float SetDamage (int magic) {
		if (magic == 1)
			return skill1Damage;
		else if (magic == 2)
			return skill2Damage;
		else if (magic == 3)
			return skill3Damage;

		float damage = damageSlider.fillAmount / 0.1f * damagePerTouch;

		damage += attack;

		if (Random.Range(0, 100) < doubleDamage){
			damage *= 2;
			// Switched off first so that enabling it again restarts it, even while it is still
			// shown.
			doubleDamageObject.SetActive(false);
			doubleDamageObject.SetActive(true);
		}
		return damage;
	}

	/// <summary>
	/// When enemy is true, an enemy hit the hero; when false, the hero hit an enemy, and boy raises
	/// the popup above that enemy. A pooled popup shows the value in every case except a blocked
	/// hit on the hero.
	/// </summary>
	public void SendDamage(Vector2 pos, float damage, bool enemy, float boy){
		// Only hits on the hero can be blocked; blockChance is a percent chance.
		if (enemy && Random.Range (0, 100) < blockChance) {
			blockObject.SetActive(false);
			blockObject.SetActive(true);
			sounder.PlayOneShot (enemyHits [Random.Range (0, enemyHits.Length)]);
			return;
		}

		GameObject g = GetPooledObject ();
		g.SetActive (true);

		if (enemy){
			sounder.volume = 0.3f;
			sounder.PlayOneShot (enemyHits[Random.Range(0, enemyHits.Length)]);
			// Placed once, by converting a point offset above and ahead of the hit into screen
			// space for the canvas.
			g.transform.position = RectTransformUtility.WorldToScreenPoint (cam, new Vector2(pos.x + 0.2f, pos.y + 1.8f));
			bloodEffect.Play();
			currentHealth -= damage;
			healthSlider.fillAmount = currentHealth / startingHealth;

			if (currentHealth <= 0){
				// Regeneration is stopped before clamping to 0, so it cannot raise the hero's
				// health after death.
				StopCoroutine ("StartRegen");
				currentHealth = 0;
				playerScript.Die ();
			}
			heroHealthText.text = (int) currentHealth + "/" + (int) startingHealth;
		}
		else {
			sounder.volume = 0.7f;
			sounder.PlayOneShot (heroHits[Random.Range (0, heroHits.Length)]);
			// For hits on enemies, the popup keeps re-projecting the raised world point for as
			// long as it stays active.
			StartCoroutine(SetDamagePosition (g, new Vector2 (pos.x, pos.y + boy)));
		}
		g.GetComponentInChildren <Text>().text = (int) damage + "";
	}

	/// <summary>
	/// Re-projects v to the screen after each wait, until the popup is deactivated and the loop
	/// ends.
	/// </summary>
	IEnumerator SetDamagePosition(GameObject g, Vector2 v){
		while (g.activeInHierarchy) {
			g.transform.position = RectTransformUtility.WorldToScreenPoint (cam, v);
			yield return new WaitForSeconds (Time.deltaTime);
		}
	}

	/// <summary>
	/// Returns the first inactive popup. A new one is created under the canvas with unit scale only
	/// when all popups are in use, so the pool grows to the largest number shown at once.
	/// </summary>
	GameObject GetPooledObject() {
		for (int i = 0; i < damagePool.Count; i++) {
			if (!damagePool[i].activeInHierarchy) {
				return damagePool[i];
			}
		}
		
		var obj = Instantiate(damageEffect);
		obj.transform.SetParent (canvas);
		obj.transform.localScale = Vector3.one;
		
		damagePool.Add(obj);
		return obj;
	}

	/// <summary>
	/// Adds 1 health every 1/regeneration seconds, so regeneration is health per second: 6 gives a
	/// point every 1/6 s. With regeneration 0 the wait is infinite and no healing happens. Health
	/// is clamped to the maximum, and the HUD shows the value from before each wait.
	/// </summary>
	IEnumerator StartRegen() {
		while (true) {
				heroHealthText.text = (int) currentHealth + "/" + (int) startingHealth;
				healthSlider.fillAmount = currentHealth / startingHealth;
				yield return new WaitForSeconds(1 / regeneration);
				currentHealth++;
				if (currentHealth > startingHealth)
					currentHealth = startingHealth;
			}
	}

	/// <summary>
	/// Assumes four tabs. Clicking the active tab does nothing. Otherwise all tabs are hidden,
	/// activeTab is updated, and the new tab's buttons are rechecked before it is shown.
	/// </summary>
	public void SetTabActive(int i){
		if (activeTab == i)
			return;
		sounder.PlayOneShot (hudSounds[0]);
		for (int n = 0; n < 4; n++){
			tabAnims [n].SetBool ("Active", false);
			tabObjects [n].SetActive (false);
		}
		activeTab = i;
		CheckStatsGold ();
		tabAnims [i].SetBool ("Active", true);
		tabObjects [i].SetActive (true);
	}

	/// <summary>
	/// Paired pieces sit 4 entries apart here; SetArms and SetKnees use an offset of 2.
	/// </summary>
	void SetShoulders(int i){
		shoulders [i].SetActive (true);
		shoulders [i + 4].SetActive (true);
	}

	void SetArms(int i){
		arms [i].SetActive (true);
		arms [i + 2].SetActive (true);
	}

	void SetKnees(int i){
		knees [i].SetActive (true);
		knees [i + 2].SetActive (true);
	}

	/// <summary>
	/// A quest flagged 1 is shown as done and can no longer be claimed.
	/// </summary>
	void CheckArchieved(int i){
		if (webstorageQuests [i] == 1) {
			questsButtons [i].interactable = false;
			questTexts [i].text = "OK";
		}
	}

	/// <summary>
	/// Flags quest i, pays 200 gold, saves both, and then opens a store page chosen by i. Indices
	/// without a case open a store search.
	/// </summary>
	public void TakeQuests(int i){
		webstorageQuests [i] = 1;
		webstorageG += 200;
		goldText.text = (int) webstorageG + "";
		ES2.Save(webstorageQuests, "appConquerorQ");
		ES2.Save(webstorageG, "appConquerorG");
		CheckArchieved (i);

		switch (i) {
		case 1:
			Application.OpenURL ("market://details?id=com.elrerex.conquerer");
			break;
		case 2:
			Application.OpenURL ("market://details?id=com.elrerex.if2");
			break;
		case 3:
			Application.OpenURL ("market://details?id=com.elrerex.ProParking");
			break;
		case 4:
			Application.OpenURL ("market://details?id=com.elrerex.braveboyhd");
			break;
		case 5:
			Application.OpenURL ("market://details?id=com.elrerex.police3D");
			break;
		default:
			Application.OpenURL ("market://search?q=Elrerex");
			break;
		}
	}

	/// <summary>
	/// Passes the track to adScript and leaves only that track's button disabled; assumes four
	/// buttons.
	/// </summary>
	public void SetBackSound(int i){
		adScript.PlaySound (i);
		for (int n = 0; n < 4; n++)
			backSoundButtons [n].interactable = true;
		backSoundButtons [i].interactable = false;
	}

	/// <summary>
	/// Applied globally through AudioListener and saved; Awake loads the saved value back into the
	/// slider.
	/// </summary>
	public void SetSoundVolume(){
		AudioListener.volume = soundSlider.value;
		ES2.Save (soundSlider.value, "appConquerorV");
	}

	public void LoadLevel(int i){
		sounder.PlayOneShot (hudSounds[0]);
		// Loads the scene i build indices before the current one.
		Application.LoadLevel (Application.loadedLevel - i);
	}

	public void MoreGames(){
		Application.OpenURL("market://search?q=Elrerex");
	}

}
