// Stand-in for Unity's UnityEngine.Resources: JSON assets under the Resources folder and the host's prefabs (plain C#; Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        /// <summary>
        /// Reads a JSON file under the folder, unless the host registered a prefab at that path. A
        /// malformed file, or one whose class or fields cannot be found, throws here, where Unity's
        /// Resources.Load returns null for what it cannot load.
        /// </summary>
        public static T Load<T>(string path) where T : Object => AssetStore.Load(path, typeof(T)) as T;

        /// <summary>
        /// Lists folders only: a path that names one asset gives an empty array here, where Unity's
        /// LoadAll returns that asset. Prefabs the host registered are never included.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var found = new List<T>();
            foreach (string asset in AssetStore.AssetPaths(path))
                if (AssetStore.LoadAsset(asset) is T t) found.Add(t);
            return found.ToArray();
        }
    }

    // One JSON object per asset: "type" (the class) and its fields by name. Each asset is read once.
    internal static class AssetStore
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal static string folder = "Resources";
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        private static readonly Dictionary<(Type, string), Object> placeholders = new Dictionary<(Type, string), Object>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static void Clear()
        {
            prefabs.Clear();
            cache.Clear();
            placeholders.Clear();
        }

        internal static string Normalize(string path)
        {
            path = path.Replace('\\', '/').Trim('/');
            return path.EndsWith(".json", StringComparison.OrdinalIgnoreCase) ? path.Substring(0, path.Length - 5) : path;
        }

        internal static Object Load(string path, Type type)
        {
            path = Normalize(path);
            if (prefabs.TryGetValue(path, out GameObject prefab))
            {
                if (type == typeof(GameObject) || type == typeof(Object)) return prefab;
                if (typeof(Component).IsAssignableFrom(type)) return prefab.components.FirstOrDefault(type.IsInstanceOfType);
            }
            Object asset = LoadAsset(path);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        // Every asset under the folder, at any depth, in path order.
        internal static IEnumerable<string> AssetPaths(string folderPath)
        {
            string root = Path.GetFullPath(folder);
            string dir = Path.Combine(root, Normalize(folderPath));
            if (!Directory.Exists(dir)) return Enumerable.Empty<string>();
            return Directory.GetFiles(dir, "*.json", SearchOption.AllDirectories)
                .Select(f => Normalize(Path.GetRelativePath(root, f)))
                .OrderBy(p => p, StringComparer.Ordinal);
        }

        internal static Object LoadAsset(string path)
        {
            path = Normalize(path);
            if (cache.TryGetValue(path, out Object cached)) return cached;
            string file = Path.Combine(folder, path + ".json");
            if (!File.Exists(file)) return null;
            using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file),
                new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip });
            if (!doc.RootElement.TryGetProperty("type", out _)) throw new InvalidDataException("Asset " + file + " has no \"type\".");
            return ReadAsset(doc.RootElement, typeof(Object), Path.GetFileName(path), path);
        }

        private static Object ReadAsset(JsonElement e, Type fieldType, string name, string cacheKey)
        {
            Type t = fieldType;
            if (e.TryGetProperty("type", out JsonElement typeName))
            {
                t = FindType(typeName.GetString());
                if (t == null || !fieldType.IsAssignableFrom(t))
                    throw new InvalidDataException("Asset " + (cacheKey ?? name) + ": \"" + typeName.GetString() + "\" is not a " + fieldType.Name + " class.");
            }
            var asset = (Object)Activator.CreateInstance(t, true);
            asset.name = name;
            if (cacheKey != null) cache[cacheKey] = asset;
            Fill(asset, e);
            return asset;
        }

        private static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            var matches = new List<Type>();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); }
                catch (ReflectionTypeLoadException ex) { all = ex.Types.Where(x => x != null).ToArray(); }
                matches.AddRange(all.Where(x => (x.Name == name || x.FullName == name) && typeof(Object).IsAssignableFrom(x) && !x.IsAbstract));
            }
            found = matches.FirstOrDefault(x => x.Assembly != typeof(Object).Assembly) ?? matches.FirstOrDefault();
            if (found != null) types[name] = found;
            return found;
        }

        // Fields by name (public or not, base classes too), else properties with a setter of any visibility.
        private static void Fill(object target, JsonElement e)
        {
            foreach (JsonProperty p in e.EnumerateObject())
            {
                if (p.Name == "type" && target is Object) continue;
                FieldInfo field = null;
                PropertyInfo property = null;
                for (Type t = target.GetType(); t != null && field == null && property == null; t = t.BaseType)
                {
                    field = t.GetField(p.Name, Members);
                    if (field == null)
                    {
                        property = t.GetProperty(p.Name, Members);
                        if (property != null && property.GetSetMethod(true) == null) property = null;
                    }
                }
                if (field != null) field.SetValue(target, Convert(p.Value, field.FieldType));
                else if (property != null) property.SetValue(target, Convert(p.Value, property.PropertyType));
                else throw new InvalidDataException(target.GetType().Name + " has no field \"" + p.Name + "\".");
            }
        }

        private static object Convert(JsonElement v, Type t)
        {
            if (v.ValueKind == JsonValueKind.Null) return t.IsValueType ? Activator.CreateInstance(t) : null;
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string)) return v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt64());
            if (t == typeof(bool)) return v.ValueKind == JsonValueKind.String ? bool.Parse(v.GetString()) : v.GetBoolean();
            if (t.IsPrimitive || t == typeof(decimal))
            {
                if (v.ValueKind == JsonValueKind.String) return System.Convert.ChangeType(v.GetString(), t, CultureInfo.InvariantCulture);
                return v.TryGetInt64(out long l) ? System.Convert.ChangeType(l, t) : System.Convert.ChangeType(v.GetDouble(), t);
            }
            if (t.IsArray)
            {
                Type et = t.GetElementType();
                var items = v.EnumerateArray().Select(x => Convert(x, et)).ToList();
                Array a = Array.CreateInstance(et, items.Count);
                for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                var list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement x in v.EnumerateArray()) list.Add(Convert(x, et));
                return list;
            }
            if (typeof(Object).IsAssignableFrom(t)) return ReadReference(v, t);
            object o = t.IsValueType ? Activator.CreateInstance(t) : Activator.CreateInstance(t, true);
            if (v.ValueKind == JsonValueKind.Array)
            {
                // A struct as a list of its fields in order: [x, y, z] for a Vector3, [r, g, b, a] for a Color.
                FieldInfo[] fields = t.GetFields(BindingFlags.Instance | BindingFlags.Public);
                int i = 0;
                foreach (JsonElement x in v.EnumerateArray()) { fields[i].SetValue(o, Convert(x, fields[i].FieldType)); i++; }
            }
            else Fill(o, v);
            return o;
        }

        // A path string: the asset at that path, the prefab registered there, or else a blank placeholder
        // of the field's type named by the string. An object: an inline asset.
        private static Object ReadReference(JsonElement v, Type t)
        {
            if (v.ValueKind != JsonValueKind.String) return ReadAsset(v, t, "", null);
            string s = v.GetString();
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                Object prefab = Load(s, t);
                if (prefab is null) throw new InvalidDataException("No prefab of type " + t.Name + " registered at \"" + s + "\".");
                return prefab;
            }
            Object asset = LoadAsset(s);
            if (asset != null)
            {
                if (!t.IsInstanceOfType(asset)) throw new InvalidDataException("Asset \"" + s + "\" is a " + asset.GetType().Name + ", not a " + t.Name + ".");
                return asset;
            }
            if (placeholders.TryGetValue((t, s), out Object known)) return known;
            var placeholder = (Object)Activator.CreateInstance(t, true);
            placeholder.name = s;
            return placeholders[(t, s)] = placeholder;
        }
    }
}
