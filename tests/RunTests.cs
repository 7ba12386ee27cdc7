/*
 * Plays whole runs in the level scene through Play, with saves set before the boot. The tests
 * check what the player sees and what is saved: loaded progress, buying, quests, pause, waves,
 * fights, skills, death and restart, the moving ground and the settings tab. Most checks read
 * texts by object name through Play.Text, which gives null when Game.Find finds no such Text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunTests
{
    [Fact]
    public void LoadingShowsTheSavedProgress()
    {
        Play.Level(() =>
        {
            ES2.Save(new[] { 1, 3, 3, 1, 1, 1, 1, 3, 1, 1, 1, 1 }, "appConqueror");
            ES2.Save(new[] { 0, 0, 1, 0, 0, 0 }, "appConquerorQ");
            ES2.Save(500f, "appConquerorG");
        });
        // Stat 1 at level 3 shows 90 and its next level costs 390; stat 2 at level 3 shows 3.1 sec
        // for 300. A stat bar fills to its level over ten, so level 3 gives 0.3.
        Assert.Equal("90", Play.Text("Stat1"));
        Assert.Equal("390", Play.Text("Price1"));
        Assert.Equal("3.1 sec", Play.Text("Stat2"));
        Assert.Equal("300", Play.Text("Price2"));
        Assert.Equal(0.3f, Game.Find<Image>("StatBar1").fillAmount, 3);
        Assert.True(GameObject.Find("HeroWeapon2").activeInHierarchy);
        Assert.True(GameObject.Find("Boots0").activeInHierarchy);
        Assert.True(GameObject.Find("Knee0").activeInHierarchy);
        Assert.Equal("500", Play.Text("Gold"));
        Assert.Equal("185/185", Play.Text("HeroHealth"));

        Play.Run("click Tab2");
        // Quest flag 2 is set in the save, so that quest shows OK and cannot be clicked.
        Assert.Equal("OK", Play.Text("QuestText2"));
        Assert.False(Game.Find<Button>("Quest2").interactable);
    }

    [Fact]
    public void BuyingRaisesTheStatTakesItsPriceAndSaves()
    {
        Play.Level(() => ES2.Save(100f, "appConquerorG"));
        // The first upgrade of stat 0 costs 70, so 100 - 70 leaves 30 gold. That is below the next
        // price of 210, so Buy0 greys out.
        Play.Run("click Buy0");
        Assert.Equal(2, ES2.LoadArray<int>("appConqueror")[0]);
        Assert.Equal(30f, ES2.Load<float>("appConquerorG"));
        Assert.Equal("30", Play.Text("Gold"));
        Assert.Equal("4.5", Play.Text("Stat0"));
        Assert.Equal("210", Play.Text("Price0"));
        Assert.Equal(0.2f, Game.Find<Image>("StatBar0").fillAmount, 3);
        Assert.True(GameObject.Find("Shoulder0").activeInHierarchy);
        Assert.False(Game.Find<Button>("Buy0").interactable);

        // A greyed-out button does nothing.
        Assert.Contains("Buy1 is greyed out", Play.Run("click Buy1"));
        Assert.Equal(1, ES2.LoadArray<int>("appConqueror")[1]);

        // The new tab's buttons are refreshed: only skills cooldown (price 30) is affordable.
        Play.Run("click Tab1");
        Assert.Equal(new[] { "Buy8" }, UnityEngine.Object.FindObjectsOfType<Button>().Where(b => b.name.StartsWith("Buy") && b.interactable).Select(b => b.name));
    }

    [Fact]
    public void QuestPaysOnceMarksItDoneAndOpensItsPage()
    {
        Play.Level();
        // The second click is refused as greyed out, so the store page opens once and 200 gold is
        // paid once.
        var output = Play.Run("click Tab2", "click Quest1", "click Quest1");
        Assert.Single(Regex.Matches(output, "OpenURL market://details"));
        Assert.Contains("Quest1 is greyed out", output);
        Assert.Equal("200", Play.Text("Gold"));
        Assert.Equal(200f, ES2.Load<float>("appConquerorG"));
        Assert.Equal(new[] { 0, 1, 0, 0, 0, 0 }, ES2.LoadArray<int>("appConquerorQ"));
        Assert.Equal("OK", Play.Text("QuestText1"));
    }

    [Fact]
    public void EscapePausesAndResumes()
    {
        Play.Level();
        Play.Run("key Escape", "wait 1");
        var hero = GameObject.Find("Player").transform;
        // The position is read after a second of pause and compared after another; once the game
        // resumes, the hero moves on.
        float x = hero.position.x;
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("PAUSED", Play.Text("Paused"));
        Play.Run("wait 1");
        Assert.Equal(x, hero.position.x);

        Play.Run("key Escape", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.Null(Play.Text("Paused"));
        Assert.True(hero.position.x > x);
    }

    [Fact]
    public void TheSensorStartsAWaveAndSavesTheBest()
    {
        Play.Level();
        Assert.Equal("0/99", Play.Text("Wave"));
        Assert.NotNull(Play.Text("Tutorial"));
        Play.Run("wait 2");
        // After 2 s the sensor has started wave 1, saved it as the best and moved on to x 21.
        Assert.Equal("1/99", Play.Text("Wave"));
        Assert.Equal(1, ES2.Load<int>("appConquerorW"));
        Assert.Equal(21, GameObject.Find("WaveSensor").transform.position.x);
        var enemy = Play.One<Enemy>();
        Assert.Equal("Enemy0", enemy.name);
        // The first wave brings a single Enemy0 with 75 health.
        Assert.Equal(75, enemy.startingHealth);
    }

    [Fact]
    public void TheHeroFightsTheFirstWaveAndIsPaid()
    {
        Play.Level();
        Play.Run("wait 10");
        var enemy = Play.One<Enemy>();
        Assert.True(enemy.healthBar.localScale.x < 1);
        Assert.NotEqual("185/185", Play.Text("HeroHealth"));
        Assert.NotNull(Play.Text("Number"));

        // Waits in 0.1 s steps, for at most 30 s, until the enemy's health slider is hidden.
        for (int i = 0; i < 300 && enemy.slider.activeSelf; i++)
            Play.Run("wait 0.1");
        Assert.False(enemy.slider.activeSelf);
        float gold = ES2.Load<float>("appConquerorG");
        // The gold paid lies between 12 × 1.1 and 14 × 1.1, and the Gold text shows its whole
        // part.
        Assert.InRange(gold, 12 * 1.1f, 14 * 1.1f);
        Assert.Equal((int)gold + "", Play.Text("Gold"));
        Assert.True(GameObject.Find("Player").GetComponent<Rigidbody>().velocity.x > 0);
    }

    [Fact]
    public void ASkillHitsTheEnemyInItsAreaAndCoolsDown()
    {
        Play.Level();
        var hero = GameObject.Find("Player").GetComponent<Rigidbody>();
        // Skill 1 stops the hero at once, and a second later the hero is moving again.
        Play.Run("wait 2", "click Skill1", "wait 0.1");
        Assert.Equal(0, hero.velocity.x);
        Play.Run("wait 1");
        Assert.True(hero.velocity.x > 0);

        Play.Run("wait 5", "click Skill0", "wait 1");
        Assert.False(Game.Find<Button>("Skill0").interactable);
        // A second after use, the cooldown image is still over 90% full; the button comes back
        // within another 126 s.
        Assert.True(Game.Find<Image>("SkillCooldown0").fillAmount > 0.9f);
        Assert.True(ES2.Load<float>("appConquerorG") > 0);
        Assert.True(hero.velocity.x > 0);

        Play.Run("wait 126");
        Assert.True(Game.Find<Button>("Skill0").interactable);
    }

    [Fact]
    public void TheHeroDiesAndTheLevelRestarts()
    {
        Play.Level(() => ES2.Save(40, "appConquerorW"));
        var output = "";
        // Waits in 0.1 s steps, for at most 10 s, until health reaches 0 in a run resumed from a
        // best of 40.
        for (int i = 0; i < 100 && !Play.Text("HeroHealth").StartsWith("0/"); i++)
            output += Play.Run("wait 0.1");
        Assert.Contains("interstitial shown", output);
        Assert.All(UnityEngine.Object.FindObjectsOfType<Enemy>(), e => Assert.Equal(0, e.GetComponent<Rigidbody>().velocity.x));

        // Regeneration has stopped; the level restarts 4 s after the death.
        Play.Run("wait 3");
        Assert.StartsWith("0/", Play.Text("HeroHealth"));
        Assert.Contains("scene loaded: Level", Play.Run("wait 1"));
        Assert.Equal("185/185", Play.Text("HeroHealth"));
    }

    [Fact]
    public void GroundMovesAheadAndEnemiesLeftBehindReturnToThePool()
    {
        Play.Level();
        Play.Run("wait 2");
        var enemy = Play.One<Enemy>();
        var skin = enemy.GetComponentInChildren<SetRandomRenderer>();
        // The enemy's skin is one of the first four zombie materials.
        Assert.Contains(skin.GetComponent<SkinnedMeshRenderer>().material, skin.zombieMaterials.Take(4));

        Play.Run("wait 30");
        Assert.False(enemy.gameObject.activeSelf);
        Assert.All(enemy.bootsArray.Concat(enemy.headArray).Concat(enemy.weaponArray), g => Assert.False(g.activeSelf));
        // After 30 s the enemy left behind has returned to the pool, hidden along with all its
        // gear, and Ground0 has moved ahead to x 60.
        Assert.Equal(60, GameObject.Find("Ground0").transform.position.x);
    }

    [Fact]
    public void SettingsSaveTheVolumeAndLinkOut()
    {
        Play.Level();
        var output = Play.Run("click Tab3", "slide Volume 0.3", "click MoreGames", "click Menu", "wait 0.1");
        // The slider sets and saves a volume of 0.3, More Games opens a store search, and Menu
        // loads scene 0.
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.3f, ES2.Load<float>("appConquerorV"));
        Assert.Contains("OpenURL market://search?q=", output);
        Assert.Equal(0, Application.loadedLevel);
    }
}
