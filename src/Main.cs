/*
 * Sets up the menu scene. It writes default values on first run, applies the saved volume and runs
 * two timed coroutines that show weapons and armor on the player. It calls Ads.show when the value
 * saved under "appConquerorW" is above 10.
 */
using UnityEngine;
using System.Collections;

public class Main : MonoBehaviour
{

    private int[] webstorage;

    private float[] webstorageF;
    public GameObject[] weapons;
    public GameObject[] armors;
    public SkinnedMeshRenderer playerRenderer;
    public Material playerMaterial;
    public MeshRenderer shieldRenderer;
    public Material shiledMaterial;
    public Animator anim;
    public MainTileManager tileManager;

    void Start()
    {
        // Time.timeScale is global and stays the same across scene loads, so this restores normal
        // speed on entering the scene.
        Time.timeScale = 1;

        // Defaults are written only when the key is missing, so the values already saved are kept
        // on later launches.
        if (!ES2.Exists("appConqueror"))
        {
            ES2.Save(new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, "appConqueror");
            ES2.Save(new int[] { 0, 0, 0, 0, 0, 0 }, "appConquerorQ");

            ES2.Save(0f, "appConquerorG");
            ES2.Save(0, "appConquerorS");
            ES2.Save(1f, "appConquerorV");
            ES2.Save(0, "appConquerorW");
        }

        AudioListener.volume = ES2.Load<float>("appConquerorV");

        StartCoroutine("SetArmors");
        StartCoroutine("SetWeapons");
        int howmuchWave = ES2.Load<int>("appConquerorW");
        if (howmuchWave > 10)
        {
            GameObject.Find("Ads").GetComponent<Ads>().show();
        }

    }

    public void GoLevel()
    {
        GetComponent<AudioSource>().Play();
        Application.LoadLevel("Level");
    }

    #region "Show Things"

    private IEnumerator SetWeapons()
    {
        yield return new WaitForSeconds(1.5f);
        // For i from 1 to 9, each step hides weapons[i - 1] and shows weapons[i], so weapons needs
        // at least 10 entries. Swaps happen at 1.5 s and then every 3 s after that.
        for (int i = 1; i < 10; i++)
        {
            weapons[i - 1].SetActive(false);
            weapons[i].SetActive(true);
            yield return new WaitForSeconds(3);
        }
    }

    private IEnumerator SetArmors()
    {
        // Timeline: armors 0–2 appear at 3, 6 and 9 s, the player material changes at 12 s and the
        // shield material at 15 s. Armors 3–5 appear at 18, 21 and 24 s.
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForSeconds(3);
            armors[i].SetActive(true);
        }
        yield return new WaitForSeconds(3);
        playerRenderer.material = playerMaterial;
        yield return new WaitForSeconds(3);
        shieldRenderer.material = shiledMaterial;
        for (int i = 3; i < 6; i++)
        {
            yield return new WaitForSeconds(3);
            armors[i].SetActive(true);
        }
        // Appears in the same frame as armors[5], with no wait between them.
        armors[6].SetActive(true);
        yield return new WaitForSeconds(3);
        armors[7].SetActive(true);
        yield return new WaitForSeconds(1);
        anim.SetTrigger("Run");
        // Starting the run animation and enabling tileManager at 28 s makes the floor scroll only
        // after the display finishes.
        tileManager.enabled = true;
    }

    #endregion

    #region "Rate & Exit"

    public void RateGame()
    {
        Application.OpenURL("market://details?id=com.example.conquerer");
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    #endregion
}
