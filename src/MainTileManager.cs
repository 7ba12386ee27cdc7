/*
 * Scrolls the floor texture left by half a unit per second and gives the wall the same offset.
 * Because it writes to sharedMaterial, every renderer that uses these materials scrolls as well.
 */
using UnityEngine;

public class MainTileManager : MonoBehaviour
{

    public MeshRenderer floor;
    public MeshRenderer wall;

	void Update ()
    {
        Vector2 offset = new Vector2(floor.sharedMaterial.mainTextureOffset.x - Time.deltaTime / 2, 0);
        floor.sharedMaterial.mainTextureOffset = offset;
        wall.sharedMaterial.mainTextureOffset = offset;
	}

}
