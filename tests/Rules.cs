/*
 * Xunit tests that load the "Cena teste" scene and check three rules: pressing W, D, S and A in
 * that order scores nothing and leaves every enemy alive; Escape does not toggle pause while
 * paused or after game over; and health ends at zero with no enemies left.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// The rules the jobs rest on.
public class Rules : Play
{
    [Fact]
    public void AWrongSequenceScoresNothing()
    {
        Load("Cena teste");
        var waves = Find<SpawnerManager>();
        var enemies = new[] { Enemy(1, waves.spawner1), Enemy(2, waves.spawner2), Enemy(3, waves.spawner3), Enemy(4, waves.spawner4) };
        Hit("W");
        Hit("D");
        Hit("S");
        Hit("A");
        Assert.Equal(0, Find<GameManager>().playerScore);
        // Relies on Unity's bool conversion of Object, which is false once an object is destroyed,
        // so every enemy must survive.
        Assert.All(enemies, enemy => Assert.True(enemy));
        Assert.DoesNotContain("PerformAttack", log.ToString());
    }

    [Fact]
    public void EscapeDoesNothingWhilePausedOrAfterGameOver()
    {
        Load("Cena teste");
        var manager = Find<GameManager>();
        Line("Escape");
        // A second Escape while paused must leave the game paused, as the asserts below check.
        Line("Escape");
        Assert.True(manager.paused);
        Assert.Equal(0, Time.timeScale);
        Assert.True(manager.pausePanel.activeSelf);
        Line("Resume");
        for (var i = 0; i < 4; i++)
        {
            Enemy(1, manager.thePlayer);
            Line("");
        }
        Line("1.1");
        Line("Escape");
        Assert.False(manager.paused);
        Assert.False(manager.pausePanel.activeSelf);
        Assert.True(manager.gameOverPanel.activeSelf);
        Line("Menu");
        Assert.True(Find<MenuCode>().mainMenuPanel);
    }

    [Fact]
    public void HealthStopsAtZero()
    {
        Load("Cena teste");
        var manager = Find<GameManager>();
        Line("");
        for (var i = 0; i < 5; i++)
        {
            Enemy(1, manager.thePlayer);
            Line("");
        }
        Assert.Equal(0, manager.playerHealth);
        // Every EnemyMovement must be gone as well.
        Assert.Empty(Object.FindObjectsOfType<EnemyMovement>());
    }
}
