/*
 * Keeps one Ads object alive across scene loads, plays a background clip from backSounds and shows
 * an interstitial ad. Start reads the clip index saved under "appConquerorS" and plays it, and
 * PlaySound writes each new choice back to that key. Start also shows an ad when the value under
 * "appConquerorW" is at least 12: for example, 12 - 6 = 6, which is greater than 5.
 */
using GoogleMobileAds.Api;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;

public class Ads : MonoBehaviour
{
    public static Ads obje = null;

    private InterstitialAd reklamObjesi;

    private AudioSource sounder;

    public AudioClip[] backSounds;

    public string caPub;

    private int soundLoaded;

    public int playingSound;

    private void Awake()
    {
        // The first instance becomes obje and survives scene loads, and any later copy destroys
        // its own GameObject, so only one music player remains.
        if (obje == null)
        {
            obje = this;
            DontDestroyOnLoad(this);
        }
        else if (this != obje)
        { Destroy(gameObject); }
    }

    private void Start()
    {
        soundLoaded = ES2.Load<int>("appConquerorS");
        sounder = GetComponent<AudioSource>();
        PlaySound(soundLoaded);
        int howmuchWave = ES2.Load<int>("appConquerorW") - 6;
        if (howmuchWave > 5)
        {
            show();
        }
    }

    public void PlaySound(int i)
    {
        // Asking for the clip that is already playing returns without restarting it or saving
        // again.
        if (playingSound == i)
        {
            return;
        }
        playingSound = i;
        sounder.clip = backSounds[i];
        if (i == 0)
        {
            sounder.volume = 0.4f;
        }
        else { sounder.volume = 0.6f; }
        sounder.Play();
        ES2.Save(i, "appConquerorS");
    }

    #region "ADS"

    public void show()
    {
        reklamObjesi = new InterstitialAd(caPub);
        AdRequest request = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(request);
        // The coroutine is started by its name as a string, so renaming ReklamiGoster breaks this
        // call without any compile error.
        StartCoroutine("ReklamiGoster");
    }

    private IEnumerator ReklamiGoster()
    {
        // Checks IsLoaded once per frame and calls Show as soon as the ad has finished loading.
        while (!reklamObjesi.IsLoaded())
        {
            yield return null;
        }
        reklamObjesi.Show();
    }

    #endregion

}
