/*
 * Runs the game as a console program. It registers the scene builders, asks for the title scene
 * and plays one empty frame, during which that scene is built, then prints the screen. Line turns
 * each input line into one or more engine frames carrying the line's keys and button clicks. Show
 * prints every active object with its position, text and sprite, then the clickable buttons. The
 * loop stops at end of input or once Application.quitting has set the shared quit flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The host's part: loads the title, plays each typed line as a frame and prints what the screen shows.
public static class Program
{
    public static void Main()
    {
        // Show formats numbers with the current culture, so setting it to invariant keeps a dot as
        // the decimal separator on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        var quit = false;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene("Title Screen");
        // LoadScene only records the name; the scene's objects are built at the end of this frame,
        // and their Start methods run in the next one.
        Line("");
        Show();
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Line(line);
            // A click on Exit raises quitting inside the frame, so the screen is not printed after
            // it.
            if (!quit) Show();
        }
    }

    // keys and buttons named in the line are pressed in one frame; a number N runs N seconds of frames instead
    public static void Line(string line)
    {
        var keys = new List<KeyCode>();
        var clicks = new List<Button>();
        var seconds = 0f;
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            var button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => string.Equals(b.gameObject.name, word, StringComparison.OrdinalIgnoreCase));
            // A word is tried as a number first, then as a KeyCode, then as a button, so a KeyCode
            // name wins over a button of the same name. The button match ignores case and finds
            // only buttons on active objects, so a hidden panel's button is reported as missing.
            // Several numbers add up, e.g. "0.5 0.6" gives 1.1 seconds.
            if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out var number)) seconds += number;
            else if (Enum.TryParse<KeyCode>(word, true, out var key)) keys.Add(key);
            else if (button) clicks.Add(button);
            else Console.WriteLine($"nothing named {word} here");
        }
        // The count uses the unscaled frame length, so frames still run while timeScale is 0. For
        // example, 1.1 seconds at 0.02 gives 55 frames, and no number, zero or a negative total
        // still gives one frame.
        var frames = Math.Max(1, (int)Math.Round(seconds / Time.unscaledDeltaTime));
        for (var i = 0; i < frames; i++)
        {
            // Keys and clicks go only into the first frame and the rest get empty lists, so a key
            // is down for one frame however long the line runs.
            Engine.Frame(i == 0 ? keys : new List<KeyCode>(), i == 0 ? clicks : new List<Button>());
        }
    }

    static void Show()
    {
        foreach (var obj in Object.FindObjectsOfType<GameObject>())
        {
            var at = obj.transform.position;
            var text = obj.GetComponent<Text>();
            var image = obj.GetComponent<Image>();
            // Coordinates print with at most two decimals, e.g. (-6, -2.5).
            Console.WriteLine($"  {obj.name} ({at.x:0.##}, {at.y:0.##})" + (text ? $" \"{text.text}\"" : "") + (image ? $" [{image.sprite.name}]" : ""));
        }
        Console.WriteLine("buttons: " + string.Join(" ", Object.FindObjectsOfType<Button>().Select(b => b.gameObject.name)));
    }
}
