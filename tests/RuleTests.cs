/*
 * Checks game rules in the level scene. Each test sets saves through Play.Level, then calls game
 * objects directly or waits in game time. The rules cover the level cap, damage and block chances,
 * the enemy weapon's hit interval, where a run resumes and ends, the object pools, and health
 * under regeneration and upgrades.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests
{
    /// <summary>
    /// Reads the current health from the HeroHealth text, so "85/185" gives 85.
    /// </summary>
    static int Health() => int.Parse(Play.Text("HeroHealth").Split('/')[0]);

    [Fact]
    public void LevelTenShowsMaxWhateverTheGold()
    {
        Play.Level(() =>
        {
            ES2.Save(new[] { 10, 9, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 }, "appConqueror");
            ES2.Save(1000000f, "appConquerorG");
        });
        Assert.Equal("MAX", Play.Text("Price0"));
        Assert.False(Game.Find<Button>("Buy0").interactable);

        Play.Run("click Buy1");
        Assert.Equal("MAX", Play.Text("Price1"));
        Assert.False(Game.Find<Button>("Buy1").interactable);
        // Buying raises stat 1 from 9 to 10, so weapon model 9 replaces model 8.
        Assert.Null(GameObject.Find("HeroWeapon8"));
        Assert.NotNull(GameObject.Find("HeroWeapon9"));
    }

    [Fact]
    public void DamageAddsTheStoredTapsAndDoublesOrIsBlockedByChance()
    {
        Play.Level(() => ES2.Save(new[] { 1, 1, 1, 10, 1, 10, 1, 10, 1, 1, 1, 1 }, "appConqueror"));
        var manager = Play.One<Manager>();
        Play.Run("click Tap", "click Tap", "click Tap", "click Tap");
        // With four stored taps the damage rounds to 21, or to 42 when doubled; about one hit in
        // ten (60 to 140 of 1000) is doubled.
        var damages = Enumerable.Range(0, 1000).Select(i => Math.Round(manager.SetDamage(0))).ToList();
        Assert.All(damages, d => Assert.Contains(d, new double[] { 21, 42 }));
        Assert.InRange(damages.Count(d => d == 42), 60, 140);

        for (int i = 0; i < 1000; i++)
            manager.SendDamage(new Vector2(), 1, true, 0);
        // Taking 10175 as the health before the thousand 1-point hits, the hits not taken are the
        // blocked ones, again about one in ten.
        Assert.InRange(1000 - (10175 - Health()), 60, 140);
    }

    [Fact]
    public void AnEnemyWeaponHitsAtMostEveryHalfSecond()
    {
        Play.Level();
        Play.Run("wait 2");
        var weapon = Play.One<EnemyWeapon>();
        var hero = GameObject.Find("Player").GetComponent<BoxCollider>();
        int before = Health();
        weapon.SendMessage("OnTriggerEnter", hero);
        // The second entry, made at once after the first, is ignored, so only one 5-point hit
        // lands.
        weapon.SendMessage("OnTriggerEnter", hero);
        Assert.Equal(before - 5, Health());

        Play.Run("wait 0.6");
        before = Health();
        weapon.SendMessage("OnTriggerEnter", hero);
        Assert.Equal(before - 5, Health());
    }

    [Fact]
    public void ARunResumesSixBelowTheBestAndWaveHundredEndsIt()
    {
        Play.Level(() => ES2.Save(20, "appConquerorW"));
        // A best of 20 resumes the run at 20 - 6 = 14, with no tutorial.
        Assert.Equal("14/99", Play.Text("Wave"));
        Assert.Null(Play.Text("Tutorial"));

        // A best of 105 resumes at 99, so the next wave, the hundredth, ends the run; the final
        // screen comes within another 2 s.
        Play.Level(() => ES2.Save(105, "appConquerorW"));
        Play.Run("wait 2");
        Assert.Equal("GAME", Play.Text("WaveLabel"));
        Assert.Equal("OVER", Play.Text("Wave"));
        Assert.Null(Play.Text("FinalScreen"));
        Play.Run("wait 2");
        Assert.NotNull(Play.Text("FinalScreen"));
    }

    [Fact]
    public void PoolsReuseHiddenEnemiesAndNumbersBeforeMakingNewOnes()
    {
        Play.Level();
        var waves = Play.One<ManagerWave>();
        // When the only enemy is disabled, the next spawn reuses it; a third spawn, made while it
        // is active, creates a second enemy.
        waves.SpawnEnemy(0, 5, 75, 7, 1);
        var first = Play.One<Enemy>();
        first.SetDisable();
        waves.SpawnEnemy(0, 5, 75, 7, 1);
        Assert.Same(first, Play.One<Enemy>());
        waves.SpawnEnemy(0, 5, 75, 7, 1);
        Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<Enemy>().Length);

        var manager = Play.One<Manager>();
        manager.SendDamage(new Vector2(), 1, false, 1);
        manager.SendDamage(new Vector2(), 1, false, 1);
        var numbers = UnityEngine.Object.FindObjectsOfType<SetDisabled>();
        Assert.Equal(2, numbers.Length);
        Play.Run("wait 1.1");
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<SetDisabled>());
        manager.SendDamage(new Vector2(), 1, false, 1);
        Assert.Same(numbers[0], Play.One<SetDisabled>());
    }

    [Fact]
    public void HealthIsCappedByRegenerationAndKeepsTheDamageThroughAnUpgrade()
    {
        Play.Level(() => ES2.Save(1000f, "appConquerorG"));
        Play.Run("wait 1");
        Assert.Equal("185/185", Play.Text("HeroHealth"));

        Play.One<Manager>().SendDamage(new Vector2(), 100, true, 0);
        Assert.Equal("85/185", Play.Text("HeroHealth"));
        Play.Run("click Buy3");
        // Buy3 raises maximum health to 555 and keeps the 100 points of damage: 555 - 100 = 455.
        Assert.Equal("455/555", Play.Text("HeroHealth"));
        Play.Run("wait 1");
        // One more second of regeneration adds 2 or 3 points.
        Assert.InRange(Health(), 457, 458);
    }
}
