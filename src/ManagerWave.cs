/*
 * Tracks the wave number, remembers the best wave reached, and spawns pooled enemies ahead of its
 * own position. NextWave raises and saves the wave and moves this object 16 units along x, so
 * SpawnEnemy places later enemies further along. Enemies are pooled per prefab index, and each
 * gets gold scaled by the wave.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ManagerWave : MonoBehaviour {

	public int currentWave;
	public Text waveText, waveBefore;

	public GameObject tutorial, last;

	public GameObject[] enemies;
	public string[] enemyNames;
	List <GameObject> enemyPool = new List<GameObject>();

	void Awake () {
		// Starts 6 waves below the best saved wave but never below 0: a saved 20 resumes at 14.
		currentWave = ES2.Load <int>("appConquerorW") - 6;
		if (currentWave < 0)
			currentWave = 0;
		waveText.text = currentWave + "/99";
		if (currentWave < 10)
			tutorial.SetActive (true);
	}

	public void NextWave(){
		currentWave++;
		int w = ES2.Load <int>("appConquerorW");
		// Only a new best is saved, so replaying lower waves keeps the record.
		if (currentWave > w)
			ES2.Save (currentWave, "appConquerorW");
		waveText.text = currentWave + "/99";
		transform.position += new Vector3(16,0,0);
	}

	public void GameFinished(){
		waveText.text = "OVER";
		waveBefore.text = "GAME";
		Invoke ("Congrulations", 2);
		gameObject.SetActive (false);
	}

	void Congrulations(){
		last.SetActive (true);
	}

	public void SpawnEnemy (int number, float damage, float health, float range, int count) {
		GameObject enemy = GetPooledObject (number);
		// Gold grows with the wave and is split over count. Wave 10 with a roll of 3 gives 40
		// gold, or 10 each when count is 4; health is split the same way.
		float gold = currentWave * Random.Range(2f, 4f) + 10f;
		gold /= count;
		enemy.GetComponent <Enemy>().SetStats(damage, health/count, gold);
		enemy.transform.position = transform.position + new Vector3(range + Random.value, 0, 0);
		enemy.SetActive (true);
	}

	GameObject GetPooledObject(int number) {
		for (int i = 0; i < enemyPool.Count; i++) {
			// Matched by name because Instantiate appends (Clone). Renaming to enemyNames[number]
			// keeps each lookup limited to one enemy type.
			if (enemyPool[i].name == enemyNames[number]){
			if (!enemyPool[i].activeInHierarchy) {
				return enemyPool[i];
			}
			}
		}
		
		var obj = Instantiate(enemies[number]);
		obj.name = enemyNames[number];
		
		enemyPool.Add(obj);
		return obj;
	}
}
