// The example's scenes, as Unity's build settings list them: 0 "Main" and 1 "Level". Each builds
// one object per thing the scripts look up or point at, with blank placeholder art: named
// materials and clips, no meshes. Places are in world units along x; the hero runs to the right.
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The menu scene: the Main script with a hero preview, its gear and materials, a ground
    /// scroller that starts disabled, the Ads object and the Play, Rate and Exit buttons.
    /// </summary>
    public static void BuildMain()
    {
        var canvas = Make("Canvas").transform;
        // A null parent makes a root object, which a later scene load destroys unless it is kept.
        var main = Add<Main>("Main", null);
        main.gameObject.AddComponent<AudioSource>();
        var hero = Make("Hero");
        main.playerRenderer = hero.AddComponent<SkinnedMeshRenderer>();
        main.anim = hero.AddComponent<Animator>();
        main.weapons = Objects("Weapon", 10, hero.transform);
        // Objects builds every piece hidden; only the first weapon is shown here, before any
        // script runs.
        main.weapons[0].SetActive(true);
        main.armors = Objects("Armor", 8, hero.transform);
        main.shieldRenderer = Add<MeshRenderer>("Shield", hero.transform);
        main.playerMaterial = new Material { name = "HeroArmored" };
        main.shiledMaterial = new Material { name = "ShieldArmored" };
        main.tileManager = Add<MainTileManager>("Scroller", null);
        // Disabled, so the engine calls neither its Start nor its Update until a script enables
        // it.
        main.tileManager.enabled = false;
        main.tileManager.floor = Add<MeshRenderer>("Floor", null);
        main.tileManager.wall = Add<MeshRenderer>("Wall", null);
        // Floor and wall share one Material, so a texture offset set on it shows on both, and look
        // prints it for each.
        main.tileManager.floor.sharedMaterial = main.tileManager.wall.sharedMaterial = new Material { name = "Ground" };

        // Created after Main, as a script execution order would set it: Main.Start seeds the save
        // that Ads.Start loads.
        var ads = Add<Ads>("Ads", null);
        ads.gameObject.AddComponent<AudioSource>();
        ads.backSounds = Clips("Music", 4);
        ads.caPub = "interstitial-ad-unit";
        ads.playingSound = -1;

        // The button names are the ones the click command takes, for example click Play.
        Button("Play", canvas, main.GoLevel);
        Button("Rate", canvas, main.RateGame);
        Button("Exit", canvas, main.ExitGame);
    }

    /// <summary>
    /// The level scene: the hero with sword and three skills, the GameController that follows the
    /// hero, the HUD, shop tabs and settings, the wave sensor with the enemy prefabs, and three
    /// ground tiles.
    /// </summary>
    public static void BuildLevel()
    {
        var canvas = Make("Canvas").transform;
        var hero = Make("Player");
        hero.tag = "Player";
        var player = hero.AddComponent<Player>();
        player.speed = 3;
        hero.AddComponent<Rigidbody>();
        hero.AddComponent<Animator>();
        hero.AddComponent<AudioSource>();
        // One unit wide and two tall, standing on the hero's origin.
        Box(hero, 0, 1, 2);
        player.sounds = Clips("HeroSound", 4);
        // The sword starts half a unit ahead at height 1, the place HeroAnimation puts it back to
        // after each swing out to 2.2.
        var sword = Make("Sword", hero.transform, 0.5f, 1);
        sword.AddComponent<SphereCollider>().radius = 0.3f;
        sword.AddComponent<PlayerWeapon>();
        hero.AddComponent<HeroAnimation>().sword = sword.transform;
        player.skills = new ParticleSystem[3];
        player.skillColliders = new GameObject[3];
        player.skillButtons = new Button[3];
        player.skillCooldowns = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            // A copy per pass: the lambda would otherwise capture the loop variable itself, and
            // every skill button would call PerformSkill(3).
            int skill = i;
            player.skills[i] = Add<ParticleSystem>("SkillEffect" + i, null);
            // Made inactive under its effect, so its box takes no part in physics until something
            // activates it.
            player.skillColliders[i] = Make("SkillArea" + i, player.skills[i].transform, active: false);
            Box(player.skillColliders[i], 0, 3, 3);
            player.skillColliders[i].AddComponent<PlayerWeapon>().magic = i + 1;
            player.skillButtons[i] = Button("Skill" + i, canvas, () => player.PerformSkill(skill));
            player.skillCooldowns[i] = Bar("SkillCooldown" + i, canvas, 0);
        }

        // The GameController follows the hero; enemies entering its collider start the fight.
        var control = Make("GameController", hero.transform);
        control.tag = "GameController";
        var m = control.AddComponent<Manager>();
        control.AddComponent<AudioSource>();
        Box(control, 1.5f, 1, 2);
        m.playerScript = player;
        m.canvas = canvas;
        m.cam = Add<Camera>("Camera", hero.transform);
        m.bloodEffect = Add<ParticleSystem>("HeroBlood", hero.transform);
        // Ten units behind the hero, moving with it.
        var disabler = Make("EnemyDisabler", hero.transform, -10);
        disabler.AddComponent<EnemyDisabler>();
        Box(disabler, 0, 1, 2);

        // The hero's weapon pieces hang under the sword, so they follow its swing.
        m.weapons = Objects("HeroWeapon", 10, sword.transform);
        m.boots = Objects("Boots", 3, hero.transform);
        m.shoulders = Objects("Shoulder", 8, hero.transform);
        m.heads = Objects("Head", 6, hero.transform);
        m.arms = Objects("Arm", 4, hero.transform);
        m.knees = Objects("Knee", 4, hero.transform);
        m.shieldRenderer = Add<MeshRenderer>("HeroShield", hero.transform);
        m.playerRenderer = Add<SkinnedMeshRenderer>("HeroSkin", hero.transform);
        m.shieldNewMaterial = new Material { name = "ShieldArmored" };
        m.playerMaterials = Materials("HeroArmored", 2);
        m.heroHits = Clips("HeroHit", 3);
        m.enemyHits = Clips("EnemyHit", 3);
        m.hudSounds = Clips("Hud", 2);

        m.attackTimerSlider = Bar("AttackTimer", canvas, 0);
        m.healthSlider = Bar("Health", canvas, 1);
        m.damageSlider = Bar("TapPower", canvas, 0);
        m.damageText = Text("Damage", canvas);
        m.damagePlusText = Text("DamagePlus", canvas);
        m.heroHealthText = Text("HeroHealth", canvas);
        m.goldText = Text("Gold", canvas);
        Button("Tap", canvas, m.SetDamageSlider);
        m.pausedScreen = Text("Paused", canvas, "PAUSED", false).gameObject;
        m.blockObject = Make("Block", canvas, active: false);
        m.doubleDamageObject = Make("DoubleDamage", canvas, active: false);
        // A root template made inactive, so SetDisabled and NumberAnimation do not wake while it
        // sits here; NumberAnimation's OnEnable starts a one-second clip that ends in SetDisable.
        m.damageEffect = Make("DamageNumber", active: false);
        m.damageEffect.AddComponent<SetDisabled>();
        m.damageEffect.AddComponent<NumberAnimation>();
        Text("Number", m.damageEffect.transform);

        // Tab 0 holds stats 0 to 5, tab 1 stats 6 to 11, tab 2 the quests, tab 3 the settings.
        m.tabAnims = new Animator[4];
        m.tabObjects = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            int tab = i;
            // Each tab button also carries an Animator, kept in tabAnims; tab copies the index for
            // the same reason as skill above.
            m.tabAnims[i] = Button("Tab" + i, canvas, () => m.SetTabActive(tab)).gameObject.AddComponent<Animator>();
            // Only page 0 starts active, so the stats on page 1, the quests and the settings start
            // hidden.
            m.tabObjects[i] = Make("Page" + i, canvas, active: i == 0);
        }
        m.statTexts = new Text[12];
        m.statPriceText = new Text[12];
        m.statSliders = new Image[12];
        m.statButtons = new Button[12];
        for (int i = 0; i < 12; i++)
        {
            int stat = i;
            var page = m.tabObjects[i / 6].transform;
            m.statTexts[i] = Text("Stat" + i, page);
            m.statPriceText[i] = Text("Price" + i, page);
            m.statSliders[i] = Bar("StatBar" + i, page, 0);
            m.statButtons[i] = Button("Buy" + i, page, () => m.BuyStat(stat));
        }
        var quests = m.tabObjects[2].transform;
        // A Select lambda gets a fresh i for each element, so no copy is needed as in the for
        // loops.
        m.questsButtons = Enumerable.Range(0, 6).Select(i => Button("Quest" + i, quests, () => m.TakeQuests(i))).ToArray();
        m.questTexts = Enumerable.Range(0, 6).Select(i => Text("QuestText" + i, quests, "+200")).ToArray();
        var settings = m.tabObjects[3].transform;
        m.backSoundButtons = Enumerable.Range(0, 4).Select(i => Button("Music" + i, settings, () => m.SetBackSound(i))).ToArray();
        m.soundSlider = Add<Slider>("Volume", settings);
        // The listener ignores the value it is passed.
        m.soundSlider.onValueChanged.AddListener(value => m.SetSoundVolume());
        Button("Menu", settings, () => m.LoadLevel(1));
        Button("MoreGames", settings, m.MoreGames);

        // A root object 5 units ahead of the start; its one-unit-wide box is 10 tall.
        var sensor = Make("WaveSensor", null, 5);
        var waves = sensor.AddComponent<ManagerWave>();
        sensor.AddComponent<WaveSender>();
        sensor.AddComponent<AudioSource>();
        Box(sensor, 0, 1, 10);
        waves.waveBefore = Text("WaveLabel", canvas, "WAVE");
        waves.waveText = Text("Wave", canvas);
        waves.tutorial = Text("Tutorial", canvas, "TUTORIAL", false).gameObject;
        waves.last = Text("FinalScreen", canvas, "CONGRATULATIONS", false).gameObject;
        waves.enemyNames = Enumerable.Range(0, 11).Select(i => "Enemy" + i).ToArray();
        // Built in the same order as the names, so enemies[k] is the prefab named enemyNames[k],
        // Enemy0 to Enemy10.
        waves.enemies = waves.enemyNames.Select(Enemy).ToArray();

        for (int i = 0; i < 3; i++)
        {
            // Tiles at x 0, 20 and 40, each box centred 20 ahead of its tile; range 60 is three
            // tiles at this spacing.
            var tile = Make("Ground" + i, null, 20 * i);
            tile.AddComponent<TileManager>().range = 60;
            Box(tile, 20, 1, 10);
        }
    }

    /// <summary>An enemy prefab: inactive, so that SetStats runs before OnEnable copies the health.</summary>
    static GameObject Enemy(string name)
    {
        var g = Make(name, active: false);
        g.tag = "Enemy";
        var enemy = g.AddComponent<Enemy>();
        g.AddComponent<Rigidbody>();
        g.AddComponent<Animator>();
        g.AddComponent<AudioSource>();
        Box(g, 0, 1, 2);
        enemy.boy = 2.5f;
        enemy.dieSounds = Clips("EnemyDie", 2);
        enemy.bootsArray = Objects("Boots", 2, g.transform);
        enemy.headArray = Objects("Head", 2, g.transform);
        enemy.armorsArray = Objects("Armor", 2, g.transform);
        // The same place EnemyAnimation.Rest puts it back to; its attack swings it out to -2.2,
        // toward a hero coming from the left.
        var hand = Make("Hand", g.transform, -0.6f, 1);
        enemy.weaponArray = Objects("Weapon", 2, hand.transform);
        foreach (var weapon in enemy.weaponArray)
        {
            // Every weapon gets a collider, but Objects builds them inactive, so only a weapon a
            // script shows takes part in physics.
            weapon.AddComponent<EnemyWeapon>();
            weapon.AddComponent<SphereCollider>().radius = 0.3f;
        }
        enemy.slider = Make("HealthSlider", g.transform);
        enemy.healthBar = Make("HealthBar", enemy.slider.transform).transform;
        enemy.bloodEffect = Add<ParticleSystem>("Blood", g.transform);
        Box(Make("Disabler", g.transform), 0, 0.5f, 2);
        var skin = Make("Skin", g.transform);
        skin.AddComponent<SkinnedMeshRenderer>();
        // Materials named after the prefab, for example Enemy3Skin0 to Enemy3Skin3.
        skin.AddComponent<SetRandomRenderer>().zombieMaterials = Materials(name + "Skin", 4);
        g.AddComponent<EnemyAnimation>().hand = hand.transform;
        return g;
    }

    /// <summary>
    /// Parents first, then sets the position relative to that parent, then the active state; with
    /// the defaults it makes an active root at the origin.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
    {
        var g = new GameObject(name);
        g.transform.SetParent(parent);
        g.transform.localPosition = new Vector3(x, y, 0);
        // Objects made while a scene builds are woken by Load only after the whole builder has
        // run, so fields set after Make are in place before Awake and OnEnable.
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// Makes a named object and puts a new T on it; active false builds it hidden.
    /// </summary>
    static T Add<T>(string name, Transform parent, bool active = true) where T : Component, new() =>
        Make(name, parent, active: active).AddComponent<T>();

    /// <summary>Hidden pieces of gear, each a renderer with blank art.</summary>
    static GameObject[] Objects(string name, int count, Transform parent) =>
        Enumerable.Range(0, count).Select(i => Add<MeshRenderer>(name + i, parent, false).gameObject).ToArray();

    static Material[] Materials(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new Material { name = name + i }).ToArray();

    static AudioClip[] Clips(string name, int count) =>
        Enumerable.Range(0, count).Select(i => new AudioClip { name = name + i }).ToArray();

    static Button Button(string name, Transform parent, UnityAction click)
    {
        var button = Add<Button>(name, parent);
        button.onClick.AddListener(click);
        return button;
    }

    /// <summary>
    /// The active argument lets screens such as Paused and FinalScreen start hidden.
    /// </summary>
    static Text Text(string name, Transform parent, string text = "", bool active = true)
    {
        var t = Add<Text>(name, parent, active);
        t.text = text;
        return t;
    }

    /// <summary>
    /// The fillAmount starts at fill: 0 for empty bars, 1 for the full health bar.
    /// </summary>
    static Image Bar(string name, Transform parent, float fill)
    {
        var image = Add<Image>(name, parent);
        image.fillAmount = fill;
        return image;
    }

    /// <summary>A box collider from the ground up, its middle x ahead of the object.</summary>
    static void Box(GameObject g, float x, float width, float height)
    {
        var box = g.AddComponent<BoxCollider>();
        box.center = new Vector3(x, height / 2, 0);
        box.size = new Vector3(width, height, 1);
    }
}
