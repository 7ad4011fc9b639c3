// Stand-in for what the Unity editor and player do for a game, with no Unity API of their own: scenes, prefabs, settings, frames, device input, taps and the screen as text (plain C#; Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static string[] LayerNames = new string[32];

        public static List<string> Log => Engine.log;
        public static int ExceptionCount => Engine.exceptionCount;

        // A fresh engine: every object gone (and equal to null), registrations, time, touches, PlayerPrefs
        // (memory only again), loaded assets, layer names and the log cleared. The Resources folder, the
        // screen size and the device's language stay as set.
        public static void Reset()
        {
            Engine.Reset();
            AssetStore.Clear();
            LayerNames = new string[32];
            Input.touchList.Clear();
            Input.acceleration = Vector3.zero;
            Input.gyro.enabled = false;
            PlayerPrefs.UseFile(null);
        }

        public static void SetResourcesFolder(string folder) => AssetStore.folder = folder;
        public static void SetPlayerPrefsFile(string file) => PlayerPrefs.UseFile(file);
        public static void SetScreenSize(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetLayerName(int layer, string name) => LayerNames[layer] = name;
        public static void SetSystemLanguage(SystemLanguage language) => Application.systemLanguage = language;

        // Unity's script execution order: lower orders run first in every phase (a subclass without an
        // order of its own takes its base class's).
        public static void SetExecutionOrder(Type type, int order)
        {
            Engine.executionOrder[type] = order;
            Engine.OrderChanged();
        }

        // Build order is registration order.
        public static void RegisterScene(string name, Action build) => Engine.scenes.Add((name, build));

        public static void LoadFirstScene() => Engine.LoadSceneNow(0);

        // An object outside every scene: never woken or updated, not found, kept across loads.
        public static GameObject CreatePrefab(string name) => new GameObject(name) { isPrefabRoot = true };

        public static void RegisterPrefab(string resourcesPath, GameObject prefab) => AssetStore.prefabs[AssetStore.Normalize(resourcesPath)] = prefab;

        // What deserialising a scene does: a field (any visibility, base classes too) or a settable property.
        public static void SetField(object target, string field, object value)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, all);
                if (f != null) { f.SetValue(target, Fit(value, f.FieldType)); return; }
                PropertyInfo p = t.GetProperty(field, all);
                if (p != null && p.GetSetMethod(true) != null) { p.SetValue(target, Fit(value, p.PropertyType)); return; }
            }
            throw new ArgumentException(target.GetType().Name + " has no field " + field);
        }

        // Numbers to the field's number type, and a sequence to the field's array or List type.
        private static object Fit(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type.IsPrimitive && value is IConvertible) return Convert.ChangeType(value, type);
            if (value is IEnumerable items && !(value is string))
            {
                Type et = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) ? type.GetGenericArguments()[0] : null;
                if (et != null)
                {
                    var list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                    foreach (object o in items) list.Add(Fit(o, et));
                    if (!type.IsArray) return list;
                    Array a = Array.CreateInstance(et, list.Count);
                    list.CopyTo(a, 0);
                    return a;
                }
            }
            return value;
        }

        // One frame of 1/60 s: physics, Start, Update, coroutines and Invoke, LateUpdate, end of frame
        // (WaitForEndOfFrame, Destroy, scene load), then the touches move on.
        public static void Frame() => Engine.Frame();

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / Engine.Step);
            for (int i = 0; i < frames; i++) Engine.Frame();
        }

        public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase) => Input.SetTouch(fingerId, position, phase);
        public static void SetAcceleration(Vector3 acceleration) => Input.acceleration = acceleration;

        // A slash path from a root of the loaded scene or the DontDestroyOnLoad set; inactive objects too.
        // A step NAME#N is the N-th of the siblings named NAME (the first without it).
        public static GameObject Find(string path)
        {
            IEnumerable<GameObject> siblings = Engine.SceneRoots();
            GameObject go = null;
            foreach (string step in path.Trim('/').Split('/'))
            {
                string[] parts = step.Split('#');
                int n = 1;
                if (parts.Length > 1 && !int.TryParse(parts[1], out n)) return null;
                go = siblings.Where(s => s.name == parts[0]).ElementAtOrDefault(n - 1);
                if (go == null) return null;
                siblings = go._transform.children.Select(c => c.gameObject);
            }
            return go;
        }

        public static string Click(string path) => Point(path, true, true, true);
        public static string PointerDown(string path) => Point(path, true, false, false);
        public static string PointerUp(string path) => Point(path, false, true, false);

        // A tap through the event system on the object's enabled handlers; refused (a message) when the
        // object is inactive or not interactable.
        private static string Point(string path, bool down, bool up, bool click)
        {
            GameObject go = Find(path);
            if (go == null) return "no object at " + path;
            if (!go.activeInHierarchy) return path + " is not active";
            Selectable selectable = go.GetComponent<Selectable>();
            if (selectable != null && !selectable.interactable) return path + " is not interactable";
            var data = new PointerEventData { position = new Vector2(Screen.width / 2f, Screen.height / 2f) };
            if (down) Send<IPointerDownHandler>(go, h => h.OnPointerDown(data));
            if (up) Send<IPointerUpHandler>(go, h => h.OnPointerUp(data));
            if (click) Send<IPointerClickHandler>(go, h => h.OnPointerClick(data));
            return null;
        }

        private static void Send<T>(GameObject go, Action<T> handle)
        {
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is T handler) || c.destroyed || c is Behaviour b && !b.enabled) continue;
                try { handle(handler); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        // The screen as text: every active object under the path (or every root), one line each, indented,
        // with what its enabled components show.
        public static string Describe(string path = null)
        {
            var sb = new StringBuilder();
            if (path == null)
            {
                foreach (GameObject root in Engine.SceneRoots()) Describe(root, 0, sb);
                return sb.ToString();
            }
            GameObject go = Find(path);
            if (go == null) return "no object at " + path;
            if (!go.activeInHierarchy) return path + " is not active";
            Describe(go, 0, sb);
            return sb.ToString();
        }

        private static void Describe(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeSelf) return;
            var parts = go.components.Where(c => !(c is Behaviour b) || b.enabled).Select(c => c.Describe()).Where(s => s != null).ToList();
            sb.Append(' ', depth * 2).Append(go.name);
            if (parts.Count > 0) sb.Append("  [").Append(string.Join("; ", parts)).Append(']');
            sb.Append('\n');
            foreach (Transform child in go._transform.children) Describe(child.gameObject, depth + 1, sb);
        }
    }
}
