/*
 * Tests the example game by loading its scenes and playing lines through Play's helpers. The tests
 * cover the title menu, spheres and the hit zone, key combos, misses and resets, song parts, enemy
 * waves, health loss, game over, pausing and the score text. Each test starts with Load, which
 * rebuilds the scene and resets the frame length and time scale. The tests then check the objects
 * found afterwards and the console lines captured in log, such as played clips and animator
 * triggers.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One test for each job of JOBS.md.
public class Jobs : Play
{
    [Fact]
    public void TitleMenuStartsCreditsReturnsAndExits()
    {
        Load("Title Screen");
        var menu = Find<MenuCode>();
        // Options leaves the buttons unchanged, so it opens no panel of its own.
        Line("Options");
        Assert.Equal(new[] { "Start", "Options", "Credits", "Exit" }, Buttons());
        Line("Credits");
        Assert.True(menu.creditsPanel.activeSelf);
        Assert.False(menu.mainMenuPanel.activeSelf);
        Assert.Equal(new[] { "Menu" }, Buttons());
        Line("Menu");
        // Clicking Menu reloads the title scene, so the old MenuCode is destroyed and converts to
        // false, and the new scene shows the main buttons again.
        Assert.False(menu);
        Assert.Equal(new[] { "Start", "Options", "Credits", "Exit" }, Buttons());
        var quit = false;
        System.Action quitting = () => quit = true;
        Application.quitting += quitting;
        Line("Exit");
        Application.quitting -= quitting;
        Assert.True(quit);
        // timeScale is forced to 0 first, so the check after Start shows it was restored to 1.
        Time.timeScale = 0;
        Line("Start");
        Assert.True(Find<GameManager>());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SpheresComeEverySpawnTimerAndDieAtTheReset()
    {
        Load("Cena teste");
        // This frame runs every Start, after which exactly one sphere exists; 1.1 seconds later
        // there are two.
        Line("");
        var first = Assert.Single(Object.FindObjectsOfType<SphereCode>());
        Line("1.1");
        Assert.Equal(2, Object.FindObjectsOfType<SphereCode>().Length);
        var hitZone = Find<HitZoneCode>();
        var inZone = false;
        var x = 0f;
        // x is read before each frame, so when the sphere dies it holds the sphere's last
        // position, which must lie just before the reset. The 500-frame cap ends the loop after 10
        // seconds if the sphere never dies.
        for (var i = 0; i < 500 && first; i++)
        {
            x = first.transform.position.x;
            Line("");
            inZone |= hitZone.oneShot;
        }
        Assert.False(first);
        Assert.True(inZone);
        Assert.InRange(x, -4f, -3f);
    }

    [Theory]
    [InlineData("W D A", 1)]
    [InlineData("S D W", 2)]
    [InlineData("A D S", 3)]
    [InlineData("A S W", 4)]
    public void EachComboKillsItsEnemyScoresAndSendsASoundwave(string keys, int kind)
    {
        Load("Cena teste");
        // Every kind is placed at spawner1's position, and Hit then waits for a sphere in the zone
        // before each key.
        var enemy = Enemy(kind, Find<SpawnerManager>().spawner1);
        foreach (var key in keys.Split(' ')) Hit(key);
        Assert.False(enemy);
        Assert.Equal(10, Find<GameManager>().playerScore);
        Assert.Contains("Hit Zone plays songPart" + kind, log.ToString());
        Assert.Contains("Player trigger PerformAttack", log.ToString());
        var wave = Assert.Single(Object.FindObjectsOfType<SoundwaveScript>());
        // After 0.5 seconds the wave is ahead of the player in x, and after 1.1 seconds in all it
        // is gone.
        Line("0.5");
        Assert.True(wave.transform.position.x > Find<TheKiller>().transform.position.x);
        Line("0.6");
        Assert.False(wave);
    }

    [Fact]
    public void AKeyOffTheBeatPlaysTheErrorAndStartsTheSequenceAgain()
    {
        Load("Cena teste");
        Enemy(1, Find<SpawnerManager>().spawner1);
        Hit("W");
        // Line presses D at once, without waiting for a sphere, which makes it the off-beat key.
        Line("D");
        Assert.Contains("Hit Zone plays erro", log.ToString());
        Assert.True(Find<HitZoneCode>().erroCombo);
        Hit("W");
        Hit("D");
        Hit("A");
        Assert.Equal(10, Find<GameManager>().playerScore);
    }

    [Fact]
    public void ASequenceWithNoKeyFor1Point5SecondsStartsAgain()
    {
        Load("Cena teste");
        Hit("W");
        // 1.6 seconds without a key passes the 1.5-second limit, and the full combo that follows
        // still scores.
        Line("1.6");
        Assert.Contains("RESET", log.ToString());
        Enemy(1, Find<SpawnerManager>().spawner1);
        Hit("W");
        Hit("D");
        Hit("A");
        Assert.Equal(10, Find<GameManager>().playerScore);
    }

    [Theory]
    [InlineData("W", 1)]
    [InlineData("A", 2)]
    [InlineData("S", 3)]
    [InlineData("D", 4)]
    public void EachKeyPlaysItsSongPartUntilTheFirstMiss(string key, int part)
    {
        Load("Cena teste");
        // Load sets the frame length back to 0.02, so this 10 ms setting lasts only for this test.
        Time.unscaledDeltaTime = 0.01f;
        Line(key);
        Line(key);
        // Exactly one Music Player line must appear over the two presses. TrimEnd drops a trailing
        // carriage return, which .* would otherwise keep on Windows line ends.
        Assert.Equal("Music Player plays songPart" + part, Assert.Single(Regex.Matches(log.ToString(), "Music Player plays .*")).Value.TrimEnd());
    }

    [Fact]
    public void EverySpawnTimerOneSpawnerSendsItsEnemyLeft()
    {
        Load("Cena teste");
        // 3.1 seconds is 155 frames, just past the first spawn; actualSpawner counts from 1.
        Line("3.1");
        var enemy = Assert.Single(Object.FindObjectsOfType<EnemyMovement>());
        var waves = Find<SpawnerManager>();
        var spawner = new[] { waves.spawner1, waves.spawner2, waves.spawner3, waves.spawner4 }[waves.actualSpawner - 1];
        Assert.Equal("enemy" + waves.actualSpawner, enemy.gameObject.tag);
        Assert.Equal(spawner.transform.position.y, enemy.transform.position.y);
        var x = enemy.transform.position.x;
        Line("3");
        // In 3 more seconds the enemy has moved more than 5 units left, and the next one has
        // spawned.
        Assert.True(enemy.transform.position.x < x - 5);
        Assert.Equal(2, Object.FindObjectsOfType<EnemyMovement>().Length);
    }

    [Fact]
    public void AnEnemyThatReachesThePlayerCostsOneHealthAndFlashesThePlayer()
    {
        Load("Cena teste");
        var manager = Find<GameManager>();
        var killer = Find<TheKiller>();
        Line("3.1");
        var enemy = Find<EnemyMovement>();
        // Up to 500 frames, 10 seconds, wait for the first enemy to reach the player.
        for (var i = 0; i < 500 && manager.playerHealth == 4; i++) Line("");
        Assert.Equal(3, manager.playerHealth);
        Assert.False(enemy);
        Assert.False(killer.playerSprite.enabled);
        Assert.Equal("hp3", Find<ChangeHPImage>().GetComponent<Image>().sprite.name);
        Assert.Equal(3, manager.playerAnim.GetInteger("PlayerHealth"));
        // The sprite is on again after 1.1 seconds and stays on 0.5 seconds later.
        Line("1.1");
        Assert.True(killer.playerSprite.enabled);
        Line("0.5");
        Assert.True(killer.playerSprite.enabled);
    }

    [Fact]
    public void AtZeroHealthTheGameIsOverAfterTheDeathAnimation()
    {
        Load("Cena teste");
        var manager = Find<GameManager>();
        Line("");
        // Up to 2000 frames, 40 seconds, let enemies wear health down to zero.
        for (var i = 0; i < 2000 && manager.playerHealth > 0; i++) Line("");
        Assert.Equal("hp1", Find<ChangeHPImage>().GetComponent<Image>().sprite.name);
        // The death clip lasts 1 second: the player is still there after 0.9 seconds and gone
        // after 1.1.
        Line("0.9");
        Assert.True(manager.thePlayer);
        Line("0.2");
        Assert.False(manager.thePlayer);
        Assert.Equal(0, Time.timeScale);
        Assert.False(manager.bgmPlayer.activeSelf);
        Assert.True(manager.gameOverPanel.activeSelf);
        Assert.Equal(new[] { "Retry", "Menu" }, Buttons());
        Line("Retry");
        // The extra frame lets the new scene start before timeScale and health are checked, and
        // Find then returns the new GameManager.
        Line("");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(4, Find<GameManager>().playerHealth);
    }

    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        Load("Cena teste");
        Line("1");
        var manager = Find<GameManager>();
        var sphere = Find<SphereCode>();
        Line("Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.False(manager.bgmPlayer.activeSelf);
        Assert.Equal(new[] { "Resume", "Menu" }, Buttons());
        var x = sphere.transform.position.x;
        // With timeScale 0, a second of frames adds no game time, so the sphere stays where it
        // was.
        Line("1");
        Assert.Equal(x, sphere.transform.position.x);
        Line("Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(manager.bgmPlayer.activeSelf);
        Assert.False(manager.pausePanel.activeSelf);
        Line("");
        Assert.True(sphere.transform.position.x < x);
    }

    [Fact]
    public void TheScoreTextReadsTheScore()
    {
        Load("Cena teste");
        Line("");
        var text = Find<TextScript>().GetComponent<Text>();
        Assert.Equal("Score: 0", text.text);
        Find<GameManager>().playerScore = 30;
        // The text follows the changed score on the next frame.
        Line("");
        Assert.Equal("Score: 30", text.text);
    }
}
