/*
 * Builds the example's two scenes in code and registers each builder under its scene name, so
 * SceneManager can run it when that scene is loaded. A builder creates the objects, adds their
 * components and fills the components' fields with references to one another. Objects passed
 * through Prefab leave the scene and serve only as templates to be copied. Panels that start
 * hidden are switched off after their buttons are made, and a child counts as active only under an
 * active parent, so those buttons cannot be found or clicked until the panel is shown.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The game's two scenes, laid out from its scripts as the Unity editor would hold them; art and sound are blank named placeholders.
public static class Scenes
{
    /// <summary>
    /// Used both for the sphere template's layer and for the hit zone's mask: 1 &lt;&lt; 8 is 256,
    /// which matches only colliders on layer 8.
    /// </summary>
    const int SphereLayer = 8;

    public static void Register()
    {
        SceneManager.Register("Title Screen", TitleScreen);
        SceneManager.Register("Cena teste", CenaTeste);
    }

    /// <summary>
    /// The new object joins the scene at once. A null parent leaves it at the top level, while a
    /// parent makes it inactive whenever the parent is off.
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        var obj = new GameObject(name);
        obj.transform.position = new Vector3(x, y);
        obj.transform.parent = parent?.transform;
        return obj;
    }

    /// <summary>
    /// The object's name is the word typed to click the button; y only spreads the buttons apart in
    /// the printout.
    /// </summary>
    static void AddButton(string name, float y, GameObject panel, UnityAction click)
    {
        Make(name, 0, y, panel).AddComponent<Button>().onClick.AddListener(click);
    }

    static void TitleScreen()
    {
        var menu = Make("Menu Code", 0, 0).AddComponent<MenuCode>();
        menu.mainMenuPanel = Make("Main Menu Panel", 0, 0);
        AddButton("Start", 1, menu.mainMenuPanel, menu.ClickedStart);
        AddButton("Options", 0, menu.mainMenuPanel, menu.ClickOptions);
        AddButton("Credits", -1, menu.mainMenuPanel, menu.ClickCredits);
        AddButton("Exit", -2, menu.mainMenuPanel, menu.ClickExit);
        menu.creditsPanel = Make("Credits Panel", 0, 0);
        AddButton("Menu", -2, menu.creditsPanel, menu.ClickedMenu);
        // Credits starts hidden, so at first only Start, Options, Credits and Exit are clickable.
        menu.creditsPanel.SetActive(false);
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };

    static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>
    /// The constructor adds the object to the scene and Engine.Prefab takes it out again, so it
    /// gets no frames, triggers or lookups. Components added afterwards still go into the template
    /// and its copies.
    /// </summary>
    static GameObject Prefab(string name, string tag, int layer, float size)
    {
        var obj = Engine.Prefab(new GameObject(name) { tag = tag, layer = layer });
        obj.AddComponent<Rigidbody2D>();
        obj.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return obj;
    }

    static EnemyMovement Enemy(int kind)
    {
        // Kinds 1 to 4 give the tags enemy1 to enemy4, which the tests compare with the index of
        // the spawner that sent the enemy.
        var enemy = Prefab("Enemy" + kind, "enemy" + kind, 0, 0.8f).AddComponent<EnemyMovement>();
        enemy.enemySpeed = 2;
        return enemy;
    }

    static SoundwaveScript Soundwave(int kind)
    {
        // Unlike the other templates this one has no collider, so its copies never take part in
        // triggers. The tests find a wave still present after 0.5 seconds and gone after 1.1.
        var wave = Engine.Prefab(new GameObject("Soundwave" + kind));
        wave.AddComponent<Rigidbody2D>();
        var code = wave.AddComponent<SoundwaveScript>();
        code.soundwaveLifeTime = 1;
        code.soundwaveSpeed = 5;
        return code;
    }

    static void CenaTeste()
    {
        var manager = Make("Game Manager", 0, 0).AddComponent<GameManager>();
        manager.playerMaxHealth = 4;
        manager.deathAnim = new AnimationClip { name = "death", length = 1 };

        // The 1 by 4 box centred at y -2.5 spans y -4.5 to -0.5. An enemy of size 0.8 from any
        // spawner row (y -1 to -4) therefore overlaps it once the two centres are within 0.9 in x,
        // i.e. below x -5.1.
        manager.thePlayer = Make("Player", -6, -2.5f);
        manager.thePlayer.AddComponent<BoxCollider2D>().size = new Vector2(1, 4);
        var killer = manager.thePlayer.AddComponent<TheKiller>();
        killer.gameManager = manager;
        killer.playerSprite = manager.thePlayer.AddComponent<SpriteRenderer>();
        killer.spriteTimerAux = 1;
        manager.playerAnim = manager.thePlayer.AddComponent<Animator>();

        var songParts = new[] { Clip("songPart1"), Clip("songPart2"), Clip("songPart3"), Clip("songPart4") };
        // made before the hit zone, so that a key plays its part before the hit zone counts it as a miss
        manager.musicPlayer = Make("Music Player", 0, -6);
        manager.musicPlayer.AddComponent<AudioSource>();
        var song = manager.musicPlayer.AddComponent<PlaySong>();
        (song.songPart1, song.songPart2, song.songPart3, song.songPart4) = (songParts[0], songParts[1], songParts[2], songParts[3]);
        // The hit zone keeps the default 1 by 1 box at (0, 3), so a 0.5 sphere on that row
        // overlaps it while its x is between -0.75 and 0.75. It is given the same four clip
        // objects as the song player, not copies.
        var hitZone = Make("Hit Zone", 0, 3).AddComponent<HitZoneCode>();
        hitZone.gameObject.AddComponent<AudioSource>();
        hitZone.gameObject.AddComponent<BoxCollider2D>();
        hitZone.sphereLayer = 1 << SphereLayer;
        hitZone.beepKey = Clip("beep");
        hitZone.erroSong = Clip("erro");
        (hitZone.songPart1, hitZone.songPart2, hitZone.songPart3, hitZone.songPart4) = (songParts[0], songParts[1], songParts[2], songParts[3]);
        hitZone.playerAnim = manager.playerAnim;
        hitZone.gameManager = manager;
        hitZone.playerPos = manager.thePlayer.transform;
        (hitZone.soundwaveSpawn1, hitZone.soundwaveSpawn2, hitZone.soundwaveSpawn3, hitZone.soundwaveSpawn4) = (Soundwave(1), Soundwave(2), Soundwave(3), Soundwave(4));

        // Spheres start at (8, 3), on the row of the hit zone and the reset, and with
        // spawnTimerAux 1 the tests see a second sphere after 1.1 seconds.
        var spheres = Make("Sphere Spawner", 8, 3).AddComponent<SphereSpawner>();
        spheres.spawnTimerAux = 1;
        spheres.myPos = spheres.transform;
        spheres.theSphere = Prefab("Sphere", "Untagged", SphereLayer, 0.5f).AddComponent<SphereCode>();
        spheres.theSphere.sphereSpeed = 4;
        // The reset box is 0.5 wide at x -4, so a 0.5 sphere on the same row starts to touch it
        // once its x falls below -3.5.
        var reset = Make("Reset", -4, 3);
        reset.tag = "reset";
        reset.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 1);

        song.myRhytCode = hitZone;
        // The BGM player has no components; only its active flag changes, and the tests read it
        // while paused and after game over.
        manager.bgmPlayer = Make("BGM Player", 1, -6);

        var waves = Make("Spawner Manager", 9, 0).AddComponent<SpawnerManager>();
        // With spawnTimerAux 3 the tests find one enemy after 3.1 seconds and two after 6.1. The
        // spawners sit at x 9, one per row from y -1 to -4. The enemy GameObject fields hold the
        // same templates as the EnemyMovement fields, not separate ones.
        waves.spawnTimerAux = 3;
        (waves.spawner1, waves.spawner2, waves.spawner3, waves.spawner4) = (Make("Spawner1", 9, -1), Make("Spawner2", 9, -2), Make("Spawner3", 9, -3), Make("Spawner4", 9, -4));
        (waves.enemyCode, waves.enemyCode2, waves.enemyCode3, waves.enemyCode4) = (Enemy(1), Enemy(2), Enemy(3), Enemy(4));
        (waves.enemy1, waves.enemy2, waves.enemy3, waves.enemy4) = (waves.enemyCode.gameObject, waves.enemyCode2.gameObject, waves.enemyCode3.gameObject, waves.enemyCode4.gameObject);

        var hp = Make("HP Image", -7, 4);
        // The image starts at hp4, matching playerMaxHealth 4, and sprite1 to sprite3 hold hp3
        // down to hp1; the tests see hp3 at health 3.
        hp.AddComponent<Image>().sprite = Art("hp4");
        var hpCode = hp.AddComponent<ChangeHPImage>();
        hpCode.managerCode = manager;
        (hpCode.sprite1, hpCode.sprite2, hpCode.sprite3) = (Art("hp3"), Art("hp2"), Art("hp1"));
        var score = Make("Score Text", 7, 4);
        score.AddComponent<Text>();
        score.AddComponent<TextScript>().managerCode = manager;

        // This second MenuCode serves only as the target of the pause and game-over buttons; its
        // panels stay null here.
        var menu = Make("Menu Code", 0, 0).AddComponent<MenuCode>();
        manager.pausePanel = Make("Pause Panel", 0, 0);
        AddButton("Resume", 0, manager.pausePanel, manager.UnpauseGame);
        AddButton("Menu", -1, manager.pausePanel, menu.ClickedMenu);
        // Both panels start hidden, so the playing scene begins with no clickable buttons.
        manager.pausePanel.SetActive(false);
        manager.gameOverPanel = Make("Game Over Panel", 0, 0);
        AddButton("Retry", 0, manager.gameOverPanel, menu.ClickedStart);
        AddButton("Menu", -1, manager.gameOverPanel, menu.ClickedMenu);
        manager.gameOverPanel.SetActive(false);
    }
}
