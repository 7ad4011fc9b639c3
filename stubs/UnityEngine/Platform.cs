// Stand-in for Unity's device and platform classes: PlayerPrefs, Input, Touch, Gyroscope, Screen, Application, SystemLanguage (plain C#; Unity is not here).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private sealed class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        private static Store _store = new Store();
        private static string _file;

        // The host's file (null: memory only); what it holds is read at once.
        internal static void UseFile(string file)
        {
            _file = file;
            _store = file != null && File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) ?? new Store() : new Store();
        }

        public static int GetInt(string key, int defaultValue = 0) => _store.ints.TryGetValue(key, out int v) ? v : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => _store.floats.TryGetValue(key, out float v) ? v : defaultValue;
        public static string GetString(string key, string defaultValue = "") => _store.strings.TryGetValue(key, out string v) ? v : defaultValue;

        public static void SetInt(string key, int value) { Remove(key); _store.ints[key] = value; Write(); }
        public static void SetFloat(string key, float value) { Remove(key); _store.floats[key] = value; Write(); }
        public static void SetString(string key, string value) { Remove(key); _store.strings[key] = value ?? ""; Write(); }

        private static void Remove(string key)
        {
            _store.ints.Remove(key);
            _store.floats.Remove(key);
            _store.strings.Remove(key);
        }

        // Written through on every change, so progress outlives the process.
        private static void Write()
        {
            if (_file == null) return;
            string dir = Path.GetDirectoryName(Path.GetFullPath(_file));
            Directory.CreateDirectory(dir);
            File.WriteAllText(_file, JsonSerializer.Serialize(_store, new JsonSerializerOptions { WriteIndented = true }));
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    // The host tilts the device only through its acceleration: the gyroscope's attitude stays upright.
    public sealed class Gyroscope
    {
        public bool enabled { get; set; }
        public Quaternion attitude => Quaternion.identity;
    }

    public static class Input
    {
        internal static readonly List<Touch> touchList = new List<Touch>();

        public static Touch[] touches => touchList.ToArray();
        public static int touchCount => touchList.Count;
        public static Touch GetTouch(int index) => touchList[index];
        public static Vector3 acceleration { get; internal set; }
        public static Gyroscope gyro { get; } = new Gyroscope();

        internal static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            int i = touchList.FindIndex(t => t.fingerId == fingerId);
            var touch = new Touch { fingerId = fingerId, position = position, phase = phase };
            if (i >= 0) touchList[i] = touch; else touchList.Add(touch);
        }

        // After a frame: a Began or Moved touch is Stationary, an Ended or Canceled one is gone.
        internal static void AdvanceTouches()
        {
            touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
            for (int i = 0; i < touchList.Count; i++)
            {
                Touch t = touchList[i];
                if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved)
                    touchList[i] = new Touch { fingerId = t.fingerId, position = t.position, phase = TouchPhase.Stationary };
            }
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920 by 1080 unless the host sets them; Unity reports the real window or
        /// display size.
        /// </summary>
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public static class Application
    {
        private static string _persistentDataPath;

        public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;

        // No browser here: the address goes to the log.
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath == null)
                {
                    // A folder under the system temp path, made on first read; Unity's is chosen
                    // per platform from the project's company and product names.
                    _persistentDataPath = Path.Combine(Path.GetTempPath(), "UnityPersistentData");
                    Directory.CreateDirectory(_persistentDataPath);
                }
                return _persistentDataPath;
            }
        }
    }

    /// <summary>
    /// Only two languages here; Unity's enum has one value for each language it knows, plus
    /// Unknown.
    /// </summary>
    public enum SystemLanguage { Arabic, English }
}
