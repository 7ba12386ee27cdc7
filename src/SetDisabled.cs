/*
 * Deactivates its own GameObject whenever SetDisable is invoked on it.
 */
using UnityEngine;

public class SetDisabled : MonoBehaviour {

	void SetDisable () {
		gameObject.SetActive (false);
	}
}
