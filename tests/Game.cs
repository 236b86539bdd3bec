using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game anew for each test, as host/ builds it, with nothing saved.
public abstract class Game
{
    /// <summary>
    /// The engine and saved values are static and shared, so each test resets them, and tests never
    /// run in parallel.
    /// </summary>
    protected Game()
    {
        PlayerPrefs.file = null;
        PlayerPrefs.values.Clear();
        Time.timeScale = 1;
        Engine.frameTime = 0.02f;
        Engine.quit = false;
        Program.Start();
    }

    // Types the commands and returns the last screen.
    protected static string Do(params string[] commands) => commands.Select(Program.Do).ToList().Last();

    protected static GameObject Get(string name) => Engine.scene.Find(o => o.name == name);
}
