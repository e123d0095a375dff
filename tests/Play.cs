using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads one of the example's scenes and plays typed lines through the example's host.
public abstract class Play
{
    protected readonly StringWriter log = new();

    protected void Load(string scene)
    {
        // Console output is kept so tests can search for played clips and triggers.
        Console.SetOut(log);
        // The frame length and timeScale are static, so a previous test may have changed them.
        Time.unscaledDeltaTime = 0.02f;
        Scenes.Register();
        SceneManager.LoadScene(scene);
        // The load takes effect at the end of this frame.
        Line("");
        Time.timeScale = 1;
    }

    protected static void Line(string line) => Program.Line(line);

    protected static T Find<T>() where T : Object => Object.FindObjectsOfType<T>().FirstOrDefault();

    protected static string[] Buttons() => Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name).ToArray();

    // presses the key once the next sphere is in the hit zone
    protected static void Hit(string key)
    {
        // The wait is capped at 200 frames, 4 s.
        for (var i = 0; i < 200 && !Find<HitZoneCode>().oneShot; i++) Line("");
        Line(key);
    }

    // an enemy of the scene's own kind, placed at the given object
    protected static EnemyMovement Enemy(int kind, GameObject at)
    {
        var waves = Find<SpawnerManager>();
        var prefab = new[] { waves.enemyCode, waves.enemyCode2, waves.enemyCode3, waves.enemyCode4 }[kind - 1];
        // The copy takes the given object's position, not a spawner's timing.
        return Object.Instantiate(prefab, at.transform.position, at.transform.rotation);
    }
}
