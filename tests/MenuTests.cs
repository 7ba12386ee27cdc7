/*
 * Drives the menu scene through Play and checks the save keys a first launch writes, the gear
 * showcase, the Rate, Play and Exit buttons, the music object kept across scenes and the
 * interstitial shown at a best wave of twelve. Each test boots on a new save folder and reads
 * results from ES2 keys, static engine state and the output that Play returns.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSeedsEveryKeyAndAppliesTheVolume()
    {
        // The listener starts at 0, so the last assertion passes only if the boot applies the
        // saved volume of 1.
        AudioListener.volume = 0;
        Play.Fresh("wait 0.02");
        // On first launch the twelve stat levels start at 1 and the six quest flags at 0; gold,
        // music choice and best wave start at 0, and volume at 1.
        Assert.Equal(Enumerable.Repeat(1, 12), ES2.LoadArray<int>("appConqueror"));
        Assert.Equal(new int[6], ES2.LoadArray<int>("appConquerorQ"));
        Assert.Equal(0f, ES2.Load<float>("appConquerorG"));
        Assert.Equal(0, ES2.Load<int>("appConquerorS"));
        Assert.Equal(0, ES2.Load<int>("appConquerorW"));
        Assert.Equal(1f, ES2.Load<float>("appConquerorV"));
        Assert.Equal(1f, AudioListener.volume);
    }

    [Fact]
    public void ShowcaseShowsTheGearThenRunsAndScrolls()
    {
        Play.Fresh("wait 30");
        var main = Play.One<Main>();
        Assert.All(main.armors, armor => Assert.True(armor.activeSelf));
        Assert.Equal(new[] { 9 }, Enumerable.Range(0, 10).Where(i => main.weapons[i].activeSelf));
        Assert.Same(main.playerMaterial, main.playerRenderer.material);
        Assert.Same(main.shiledMaterial, main.shieldRenderer.material);
        Assert.True(main.anim.GetBool("Run"));
        Assert.True(main.tileManager.enabled);
        // A wall texture offset below -0.5 after 30 s shows that the tile manager has kept
        // scrolling it.
        Assert.True(main.tileManager.wall.sharedMaterial.mainTextureOffset.x < -0.5f);
    }

    [Fact]
    public void PlayLoadsTheLevelRateOpensTheStoreAndExitQuits()
    {
        var output = Play.Fresh("wait 0.1", "click Rate", "click Play", "wait 0.02");
        Assert.Contains("OpenURL market://details?id=", output);
        Assert.Equal(1, Application.loadedLevel);
        Assert.NotNull(Play.One<Manager>());

        Assert.Contains("Quit", Play.Fresh("wait 0.1", "click Exit"));
        Assert.True(Engine.quit);
    }

    [Fact]
    public void MusicIsKeptThroughScenesAndTheChoiceIsSaved()
    {
        Play.Level();
        Play.Run("click Tab3", "click Music2");
        var ads = Ads.obje;
        var sounder = ads.GetComponent<AudioSource>();
        Assert.Equal("Music2", sounder.clip.name);
        Assert.Equal(0.6f, sounder.volume);
        Assert.Equal(2, ES2.Load<int>("appConquerorS"));
        Assert.False(Game.Find<Button>("Music2").interactable);
        Assert.True(Game.Find<Button>("Music0").interactable);

        // Asking for the playing track does nothing.
        sounder.volume = 0.1f;
        ads.PlaySound(2);
        Assert.Equal(0.1f, sounder.volume);

        // Back in the menu, the scene's second copy destroys itself.
        Play.Run("click Menu", "wait 0.1");
        Assert.Same(ads, Play.One<Ads>());

        // Again keeps the same folder, so the saved choice of 2 is read at boot.
        Play.Again("wait 0.1");
        Assert.Equal("Music2", Ads.obje.GetComponent<AudioSource>().clip.name);
    }

    [Fact]
    public void BestWaveOfTwelveShowsAnInterstitialFromMainAndFromAds()
    {
        Play.Fresh("wait 0.1");
        // The best wave is saved between the two boots, so the second boot reads 12.
        ES2.Save(12, "appConquerorW");
        var output = Play.Again("wait 0.1");
        Assert.Equal(2, Regex.Matches(output, "interstitial shown: interstitial-ad-unit").Count);
    }
}
