// The start: does the Unity host's part for the scripts in src/. It builds the three scenes (Scenes.cs),
// runs frames and takes the player's touches and button presses as typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "usage: wait S | hold S | key Escape|Return | click METHOD [OBJECT] | quit";

    public static void Main()
    {
        PlayerPrefs.Load("PlayerPrefs.txt");
        Debug.logFile = new StreamWriter("Player.log");
        Start();
        Console.WriteLine(Screen());
        string line;
        // Ends when a script calls Application.Quit, when input runs out, or on the quit command.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine(Do(line));
        }
        Debug.logFile.Close();
    }

    // Registers the scenes, as the build settings number them, and loads the opening.
    public static void Start()
    {
        Engine.sceneBuilders = new Action[] { Scenes.Opening, Scenes.MainMenu, Scenes.InGame };
        Engine.Load(0);
    }

    // Runs one typed command and answers with the screen, or with the usage line when the command is wrong.
    public static string Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A hold keeps the touch down for the given seconds; a wait runs the same frames with
        // nothing pressed.
        if (words.Length == 2 && words[0] is "wait" or "hold" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Engine.held = words[0] == "hold";
            Frames(seconds);
            Engine.held = false;
            // After a hold, one more frame with the touch up, so scripts see the release through
            // GetMouseButtonUp; after a wait this runs no frame.
            Frames(words[0] == "hold" ? Engine.frameTime : 0);
        }
        else if (words.Length == 2 && words[0] == "key" && words[1] is "Escape" or "Return")
        {
            Engine.key = Enum.Parse<KeyCode>(words[1]);
            // The key counts as pressed for this one frame only; each frame clears it.
            Frames(Engine.frameTime);
        }
        else if (words.Length is 2 or 3 && words[0] == "click" && Click(words[1], words.ElementAtOrDefault(2)))
        {
            Frames(Engine.frameTime);
        }
        else
        {
            return Usage;
        }
        return Screen();
    }

    static void Frames(float seconds)
    {
        // Rounds to whole frames, halves to even: 1 s at 0.02 is 50 frames, 0.01 s is none.
        for (int i = 0; i < Math.Round(seconds / Engine.frameTime) && !Engine.quit; i++)
        {
            Engine.Frame();
        }
    }

    // A UI button: calls the public method on each active script that has it (only on the object of that name, when given).
    static bool Click(string method, string objectName)
    {
        var buttons = Engine.scene.Where(o => o.activeInHierarchy && (objectName == null || o.name == objectName))
            .SelectMany(o => o.components.OfType<MonoBehaviour>().Where(s => s.enabled))
            .Select(s => (script: s, method: s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes)))
            .Where(b => b.method != null).ToList();
        buttons.ForEach(b => b.method.Invoke(b.script, null));
        return buttons.Count > 0;
    }

    // The screen, short: the scene, in game the x of the rider and of what comes, each active Text and Image, the active blank objects.
    public static string Screen()
    {
        List<GameObject> shown = Engine.scene.Where(o => o.activeInHierarchy).ToList();
        List<string> lines = new List<string> { "scene " + Engine.loadedScene };
        if (Engine.loadedScene == 2)
        {
            // The rider is looked up in the whole scene, so its x still shows after the end of the
            // run hides it.
            lines.Add(string.Join(" | ", Engine.scene.Where(o => o.name == "playerControllerObj").Concat(shown.Where(o => o.GetComponent<Objects_ObstructionsManager>() != null || o.GetComponent<Objects_CoinManager>() != null))
                .Select(o => (o.name == "playerControllerObj" ? "rider" : o.GetComponent<Objects_CoinManager>() != null ? "coin" : "obstruction") + " x " + Math.Round(o.transform.position.x))));
        }
        lines.AddRange(shown.Select(o => o.GetComponent<Text>() is Text text ? o.name + ": " + text.text : o.GetComponent<Image>() is Image image ? o.name + ": " + image.sprite?.name : null).Where(l => l != null));
        lines.Add("shown: " + string.Join(", ", shown.Where(o => o.components.Count == 0).Select(o => o.name)));
        return string.Join(Environment.NewLine, lines);
    }
}
