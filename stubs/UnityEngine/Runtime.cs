// Stand-in for Unity: time, input, logging, saved prefs, resources, the native bridge, colliders,
// animation, audio and materials, written from what the game's scripts call. It renders and plays
// nothing: the art is missing, so a clip is a placeholder that plays for a set length.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        static double _time;
        static double _realtime;
        public static float timeScale = 1;
        public static float time => (float)_time;
        public static float deltaTime { get; private set; }
        public static float realtimeSinceStartup => (float)_realtime;
        public static int frameCount { get; private set; }

        // Each frame lasts 1 / targetFrameRate, so runs repeat exactly.
        internal static void Advance()
        {
            frameCount++;
            deltaTime = timeScale / Application.targetFrameRate;
            _time += deltaTime;
            _realtime += 1.0 / Application.targetFrameRate;
        }

        internal static void Reset()
        {
            _time = 0;
            _realtime = 0;
            timeScale = 1;
            deltaTime = 0;
            frameCount = 0;
        }
    }

    public static class Application
    {
        public static int targetFrameRate = 60;
    }

    public enum KeyCode
    {
        None,
        Escape,
    }

    public static class Input
    {
        static HashSet<KeyCode> down = new HashSet<KeyCode>();

        /// <summary>
        /// Set by the host; it holds until the host changes it.
        /// </summary>
        public static Vector3 acceleration { get; set; }

        /// <summary>
        /// The host presses a key for the next frame.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            down.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return down.Contains(key);
        }

        internal static void Clear()
        {
            down.Clear();
        }
    }

    public static class Handheld
    {
        // A device is not rebuilt: a vibration is counted.
        public static int vibrations;

        public static void Vibrate()
        {
            vibrations++;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random(0);

        public static void InitState(int seed)
        {
            random = new System.Random(seed);
        }

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }

    /// <summary>
    /// Saved in a file beside the program, so that saved progress outlives a restart.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(file))
                    {
                        foreach (var line in File.ReadAllLines(file))
                        {
                            var cells = line.Split('\t', 2);
                            values[cells[0]] = cells[1];
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out var v) ? v : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            var lines = new List<string>();
            foreach (var pair in Values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(file, lines);
        }
    }

    public class TextAsset : Object
    {
        public string text { get; }

        public TextAsset(string text)
        {
            this.text = text;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/path.* beside the program.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
            string[] found = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
            if (found.Length == 0 || typeof(T) != typeof(TextAsset))
            {
                return null;
            }
            return (T)(Object)new TextAsset(File.ReadAllText(found[0])) { name = Path.GetFileName(path) };
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    /// <summary>
    /// The bridge to the game's native side. There is no native side here: each call is recorded,
    /// so a run can show what the game asked for, and a call for a value answers default.
    /// </summary>
    public class AndroidJavaObject
    {
        public static List<string> calls = new List<string>();
        protected string className;

        public void CallStatic(string methodName, params object[] args)
        {
            calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
        {
            this.className = className;
        }
    }

    /// <summary>
    /// A sphere about its object's position: two colliders touch when their centres are within the
    /// sum of their radii.
    /// </summary>
    public class Collider : Component
    {
        public float radius = 0.5f;
    }

    public class Animation : Behaviour
    {
        // Every placeholder clip plays for this many seconds of game time.
        public const float clipLength = 0.5f;
        private string playing;
        private float startTime;

        public bool isPlaying => playing != null && Time.time < startTime + clipLength;

        public bool Play(string animation)
        {
            playing = animation;
            startTime = Time.time;
            return true;
        }

        public void Stop(string name)
        {
            if (playing == name)
            {
                playing = null;
            }
        }

        public bool IsPlaying(string name)
        {
            return playing == name && isPlaying;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float pitch = 1;
        public float volume = 1;
        public bool loop;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        private bool paused;

        // A disabled source does not play, as in Unity.
        public void Play()
        {
            isPlaying = isActiveAndEnabled;
            paused = false;
        }

        public void Stop()
        {
            isPlaying = false;
            paused = false;
        }

        public void Pause()
        {
            paused = isPlaying;
            isPlaying = false;
        }

        public void UnPause()
        {
            isPlaying |= paused;
            paused = false;
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Vector2 mainTextureOffset;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            mainTextureOffset = source.mainTextureOffset;
        }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial;
        private Material instance;

        // The first read gives this renderer its own copy of the shared material, as in Unity.
        public Material material
        {
            get { return instance ??= sharedMaterial == null ? new Material() : new Material(sharedMaterial); }
        }
    }

    public class MeshRenderer : Renderer
    {
    }
}
