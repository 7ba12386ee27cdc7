/*
 * When the object named Player enters, the tile jumps range units ahead along x.
 */
using UnityEngine;

public class TileManager : MonoBehaviour {

	public float range;

	void OnTriggerEnter(Collider other) {
		if (other.name == "Player")
			transform.position += new Vector3 (range, 0, 0);
	}
}
