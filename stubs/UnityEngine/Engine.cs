// Stand-in for the Unity engine: time, input, the log, saved values, resources and the old level loader.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode
    {
        Space,
        Z
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Debug
    {
        static StreamWriter log;

        // As a player writes it: Player.log in the working folder, new for each run.
        public static void Log(object message)
        {
            log ??= new StreamWriter("Player.log") { AutoFlush = true };
            log.WriteLine(message);
        }
    }

    public class HideInInspector : System.Attribute
    {
    }

    // Saved values, kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out object value) && value is int i ? i : defaultValue;
        public static float GetFloat(string key) => values.TryGetValue(key, out object value) && value is float f ? f : 0;
        public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string s ? s : "";
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Resources
    {
        static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        // The prefab that the host registered for the path, else a sprite for Resources/<path>.png beside the program, else null.
        public static Object Load(string path, System.Type systemTypeInstance = null)
        {
            if (Host.prefabs.TryGetValue(path, out GameObject prefab))
                return prefab;
            if (!sprites.TryGetValue(path, out Sprite sprite) && File.Exists(Path.Combine(System.AppContext.BaseDirectory, "Resources", path + ".png")))
                sprites[path] = sprite = new Sprite { name = Path.GetFileName(path) };
            return sprite;
        }
    }

    public static class Application
    {
        public static AsyncOperation LoadLevelAsync(int index) => new AsyncOperation { index = index };
    }

    public class AsyncOperation
    {
        internal int index;
        bool activation = true;

        public float progress => 0.9f;

        public bool allowSceneActivation
        {
            get => activation;
            set
            {
                activation = value;
                if (value)
                    SceneManagement.SceneManager.LoadScene(index);
            }
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
