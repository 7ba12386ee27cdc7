/*
 * Gives the mesh one of the first four materials each time the object is enabled, so reused pooled
 * enemies change their look.
 */
using UnityEngine;

public class SetRandomRenderer : MonoBehaviour {

	SkinnedMeshRenderer meshRenderer;
	public Material[] zombieMaterials;

	void Awake () {
		meshRenderer = GetComponent <SkinnedMeshRenderer>();
	}

	void OnEnable () {
		meshRenderer.material = zombieMaterials [Random.Range (0, 4)];
	}
}
