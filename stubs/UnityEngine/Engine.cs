// A stand-in for the Unity engine: the frame loop, time, input, scenes, saved values and the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // What the start uses to drive the stand-in: the loaded scene, what is pressed, and one frame at a time.
    public static class Engine
    {
        public static List<GameObject> scene = new List<GameObject>();
        public static Action[] sceneBuilders;
        public static int loadedScene;
        public static bool held, quit;
        public static KeyCode key;
        public static float frameTime = 0.02f; // a frame's game time, as this host runs it; a faster device runs shorter frames
        internal static bool wasHeld;
        internal static int sceneToLoad = -1;
        internal static List<GameObject> destroyed = new List<GameObject>();
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        public static void Load(int index)
        {
            scene.Clear();
            touching.Clear();
            loadedScene = index;
            sceneBuilders[index]();
        }

        public static void Frame()
        {
            Time.deltaTime = frameTime * Time.timeScale;
            List<GameObject> objects = scene.Where(o => o.activeInHierarchy).ToList();
            List<MonoBehaviour> scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && s.enabled && s.gameObject.activeInHierarchy))
            {
                script.started = true;
                script.Send("Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && s.enabled && s.gameObject.activeInHierarchy))
            {
                script.Send("Update");
            }
            objects = scene.Where(o => o.activeInHierarchy).ToList();
            foreach (Rigidbody body in objects.SelectMany(o => o.components.OfType<Rigidbody>()))
            {
                body.transform.position += body.velocity * Time.deltaTime;
            }
            List<BoxCollider> colliders = objects.SelectMany(o => o.components.OfType<BoxCollider>()).Where(c => c.enabled).ToList();
            HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    // Unity sends OnTriggerEnter only when one of the colliders is a trigger and a
                    // Rigidbody is involved; this stub sends it for any two enabled, touching
                    // boxes, and does so once until they part.
                    if (colliders[i].Touches(colliders[j]) && now.Add((colliders[i], colliders[j])) && !touching.Contains((colliders[i], colliders[j])))
                    {
                        colliders[i].gameObject.components.ForEach(c => c.Send("OnTriggerEnter", colliders[j]));
                        colliders[j].gameObject.components.ForEach(c => c.Send("OnTriggerEnter", colliders[i]));
                    }
                }
            }
            touching = now;
            foreach (Animator animator in objects.SelectMany(o => o.components.OfType<Animator>()).Where(a => a.enabled))
            {
                animator.Advance(Time.deltaTime);
            }
            scene.RemoveAll(o => destroyed.Any(d => o.transform.IsChildOf(d.transform)));
            destroyed.Clear();
            wasHeld = held;
            key = KeyCode.None;
            if (sceneToLoad >= 0)
            {
                Load(sceneToLoad);
                sceneToLoad = -1;
                Frame(); // the new scene's first frame: its scripts start before anything is pressed or shown
            }
        }
    }

    public enum KeyCode
    {
        None,
        Escape,
        Return
    }

    public static class Input
    {
        /// <summary>
        /// The button argument is ignored here: every mouse button reads the single held flag,
        /// whereas Unity tracks each button separately.
        /// </summary>
        public static bool GetMouseButton(int button) => Engine.held;
        public static bool GetMouseButtonDown(int button) => Engine.held && !Engine.wasHeld;
        public static bool GetMouseButtonUp(int button) => !Engine.held && Engine.wasHeld;
        public static bool GetKeyDown(KeyCode key) => Engine.key == key;
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Debug
    {
        public static TextWriter logFile;

        public static void Log(object message) => logFile?.WriteLine(message);
    }

    // Kept in memory, and in file (when one is named) between runs, as the Unity player does.
    public static class PlayerPrefs
    {
        public static string file;
        public static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void Load(string path)
        {
            file = path;
            values = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(l => l[0], l => l[1]) : new Dictionary<string, string>();
        }

        public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;
        public static string GetString(string key) => values.GetValueOrDefault(key, "");
        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        /// <summary>
        /// Each change is written to the file at once, whereas Unity writes preferences to disk on
        /// quit or on PlayerPrefs.Save.
        /// </summary>
        public static void SetString(string key, string value)
        {
            if (values.GetValueOrDefault(key) != value)
            {
                values[key] = value;
                if (file != null)
                {
                    File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value));
                }
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int Range(int min, int max) => generator.Next(min, max);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
    }
}
