// Stand-in for Unity's player loop: object registry, messages, activation, coroutines, Invoke, Destroy and scene loads (plain C#; Unity is not here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    internal static class Engine
    {
        internal const float Step = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();      // live objects, creation order
        private static readonly List<Component> components = new List<Component>();    // live components but transforms
        private static readonly List<Component> pending = new List<Component>();        // added while a scene is built
        internal static readonly Dictionary<Type, int> executionOrder = new Dictionary<Type, int>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        private static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<(Object obj, float time)> timedDestroys = new List<(Object, float)>();
        private static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        private static List<Component> sorted;
        private static int serial;

        private static bool deferring = true;   // before the first frame and while a scene's builder runs
        private static int frameCount;
        internal static int pendingScene = -1;
        internal static Scene activeScene = new Scene("", -1);
        internal static readonly List<string> log = new List<string>();
        internal static int exceptionCount;

        internal static void Write(string line)
        {
            Console.WriteLine(line);
            log.Add(line);
        }

        // ---- registry -------------------------------------------------------------------------

        internal static void Attach(GameObject go, Component c)
        {
            c._gameObject = go;
            c.serial = ++serial;
            go.components.Add(c);
            if (c is Transform) return;
            components.Add(c);
            sorted = null;
        }

        internal static bool IsPrefabPart(GameObject go)
        {
            Transform t = go._transform;
            while (t._parent != null) t = t._parent;
            return t.gameObject.isPrefabRoot;
        }

        internal static List<GameObject> Roots(GameObject of)
        {
            bool prefab = IsPrefabPart(of);
            return objects.Where(o => o._transform._parent == null && o.isPrefabRoot == prefab).ToList();
        }

        internal static List<GameObject> SceneRoots() => objects.Where(o => o._transform._parent == null && !o.isPrefabRoot).ToList();

        private static void Subtree(GameObject go, List<GameObject> into)
        {
            into.Add(go);
            foreach (Transform child in go._transform.children) Subtree(child.gameObject, into);
        }

        private static int OrderOf(Type t)
        {
            for (; t != null; t = t.BaseType)
                if (executionOrder.TryGetValue(t, out int order)) return order;
            return 0;
        }

        internal static void OrderChanged() => sorted = null;

        private static List<Component> Sorted(IEnumerable<Component> list) =>
            list.OrderBy(c => OrderOf(c.GetType())).ThenBy(c => c.serial).ToList();

        private static List<Component> Live() => sorted ??= Sorted(components);

        private static bool IsEnabled(Component c) => !(c is Behaviour b) || b.enabled;

        // ---- messages -------------------------------------------------------------------------

        // The most derived declaration of the name only, private ones included, as Unity does.
        private static MethodInfo FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1);
            return messageCache[(type, name)] = found;
        }

        // Calls the message if the object has it; an argument is dropped for a method that takes none.
        internal static void Call(Object target, string name, params object[] args)
        {
            MethodInfo m = FindMessage(target.GetType(), name);
            if (m == null) return;
            int count = m.GetParameters().Length;
            if (count > args.Length) return;
            try
            {
                object result = m.Invoke(target, count == 0 ? null : args);
                if (result is IEnumerator routine && target is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
        }

        internal static void SendMessage(GameObject go, string name, object value)
        {
            foreach (Component c in go.components.ToArray())
                if (!(c is Transform) && !c.destroyed) Call(c, name, new[] { value });
        }

        // ---- components and activation --------------------------------------------------------

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null || !typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent needs a concrete component type, not " + type);
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(go._transform is RectTransform)) UseRectTransform(go);
                return go._transform;
            }
            foreach (RequireComponent require in type.GetCustomAttributes<RequireComponent>(true))
                foreach (Type t in require.types)
                    if (t != null && !t.IsAbstract && go.components.All(c => !t.IsInstanceOfType(c))) AddComponent(go, t);
            if (type.Namespace == "UnityEngine.UI" || type.Namespace == "TMPro" || type.Namespace == "RTLTMPro")
                UseRectTransform(go);
            var component = (Component)Activator.CreateInstance(type, true);
            Attach(go, component);
            WakeOrDefer(new List<Component> { component });
            return component;
        }

        // UI objects carry a RectTransform in place of the plain Transform.
        private static void UseRectTransform(GameObject go)
        {
            Transform old = go._transform;
            if (old is RectTransform) return;
            var rt = new RectTransform { _gameObject = go, serial = old.serial, _parent = old._parent };
            rt.CopyLocal(old);
            if (old._parent != null) old._parent.children[old._parent.children.IndexOf(old)] = rt;
            foreach (Transform child in old.children) { child._parent = rt; rt.children.Add(child); }
            old.children.Clear();
            go.components[go.components.IndexOf(old)] = rt;
            go._transform = rt;
            old.destroyed = true;
        }

        // Awake (once) and OnEnable, in execution order then creation order, on active objects only.
        private static void Wake(List<Component> list)
        {
            foreach (Component c in Sorted(list))
            {
                if (c.destroyed || c._gameObject.destroyed || !c._gameObject.activeInHierarchy || IsPrefabPart(c._gameObject)) continue;
                if (!c.awoken)
                {
                    c.awoken = true;
                    Call(c, "Awake");
                    Call(c, "OnApplicationPause", false);
                }
                if (!c.enabledCalled && IsEnabled(c) && !c.destroyed && c._gameObject.activeInHierarchy)
                {
                    c.enabledCalled = true;
                    Call(c, "OnEnable");
                }
            }
        }

        private static void Sleep(List<Component> list)
        {
            foreach (Component c in Sorted(list))
                if (c.enabledCalled)
                {
                    c.enabledCalled = false;
                    Call(c, "OnDisable");
                }
        }

        // Components that arrive while a scene is built wake after it; at run time at once.
        internal static void WakeOrDefer(List<Component> list)
        {
            if (deferring) pending.AddRange(list);
            else Wake(list);
        }

        private static void FlushPending()
        {
            if (pending.Count == 0) return;
            var list = new List<Component>(pending);
            pending.Clear();
            Wake(list);
        }

        // Runs a change of activity or parent and sends OnEnable/OnDisable to the objects it turned on or off.
        internal static void ChangeHierarchy(GameObject go, Action change)
        {
            var before = new List<GameObject>();
            Subtree(go, before);
            var wasActive = new HashSet<GameObject>(before.Where(o => o.activeInHierarchy));
            change();
            var after = new List<GameObject>();
            Subtree(go, after);
            var turnedOff = after.Where(o => wasActive.Contains(o) && !o.activeInHierarchy).ToList();
            var turnedOn = after.Where(o => !wasActive.Contains(o) && o.activeInHierarchy).ToList();
            if (turnedOff.Count > 0)
            {
                List<Component> comps = ComponentsOf(turnedOff);
                Sleep(comps);
                foreach (Component c in comps) StopCoroutines(c);
            }
            if (turnedOn.Count > 0) WakeOrDefer(ComponentsOf(turnedOn));
        }

        private static List<Component> ComponentsOf(IEnumerable<GameObject> gos) =>
            gos.SelectMany(o => o.components).Where(c => !(c is Transform)).ToList();

        internal static void EnabledChanged(Behaviour b)
        {
            if (b._gameObject == null || !b.awoken || b.destroyed || !b._gameObject.activeInHierarchy) return;
            if (b.enabled && !b.enabledCalled) { b.enabledCalled = true; Call(b, "OnEnable"); }
            else if (!b.enabled && b.enabledCalled) { b.enabledCalled = false; Call(b, "OnDisable"); }
        }

        // ---- the frame ------------------------------------------------------------------------

        internal static void Frame()
        {
            deferring = false;
            FlushPending();
            frameCount++;
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            Physics.Step();
            StartPhase();
            foreach (Component c in Live()) if (c.started && c.enabledCalled && !c.destroyed) Call(c, "Update");
            StepRoutines(false);
            RunInvokes();
            foreach (Component c in Live()) if (c.started && c.enabledCalled && !c.destroyed) Call(c, "LateUpdate");
            StepRoutines(true);
            Debug.lines.Clear();
            Gizmos.spheres.Clear();
            EndOfFrame();
            Input.AdvanceTouches();
        }

        // Start once, before the first Update, for every component that is on; those it brings about too.
        private static void StartPhase()
        {
            bool again = true;
            while (again)
            {
                again = false;
                foreach (Component c in Live())
                    if (!c.started && c.enabledCalled && !c.destroyed)
                    {
                        c.started = true;
                        again = true;
                        Call(c, "Start");
                    }
            }
        }

        private static void EndOfFrame()
        {
            foreach (var d in timedDestroys.Where(d => d.time <= Time.time).ToList())
            {
                timedDestroys.Remove(d);
                destroyQueue.Add(d.obj);
            }
            DestroyQueued();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadSceneNow(index);
            }
        }

        private static void DestroyQueued()
        {
            while (destroyQueue.Count > 0)
            {
                var batch = new List<Object>(destroyQueue);
                destroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }

        // ---- coroutines and Invoke ------------------------------------------------------------

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new ArgumentNullException(nameof(routine));
            if (owner._gameObject == null || !owner._gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(owner, routine);
            routines.Add(co);
            Advance(co);
            return co;
        }

        internal static void StopCoroutine(Coroutine co)
        {
            if (co == null) return;
            co.done = true;
            routines.Remove(co);
        }

        private static void StopCoroutines(Component owner)
        {
            foreach (Coroutine co in routines.Where(r => r.owner == (object)owner).ToList()) StopCoroutine(co);
        }

        // Runs the coroutine until it waits for something or ends; nested enumerators run at once.
        private static void Advance(Coroutine co)
        {
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    StopCoroutine(co);
                    return;
                }
                if (co.done) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { StopCoroutine(co); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = y;
                co.waitFrame = frameCount;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                return;
            }
        }

        private static void StepRoutines(bool endOfFrame)
        {
            foreach (Coroutine co in routines.ToList())
            {
                if (co.done) continue;
                if (endOfFrame != (co.wait is WaitForEndOfFrame)) continue;
                if (!endOfFrame && co.waitFrame >= frameCount) continue;
                bool ready;
                switch (co.wait)
                {
                    case WaitForSeconds _: ready = Time.time >= co.resumeTime; break;
                    case Coroutine other: ready = other.done; break;
                    case WaitUntil until:
                        try { ready = until.predicate(); }
                        catch (Exception e) { Debug.LogException(e); StopCoroutine(co); continue; }
                        break;
                    default: ready = true; break;
                }
                if (ready) Advance(co);
            }
        }

        internal static void Invoke(MonoBehaviour target, string method, float delay) => invokes.Add((target, method, Time.time + delay));

        private static void RunInvokes()
        {
            foreach (var call in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (call.target.destroyed) continue;
                MethodInfo m = FindMessage(call.target.GetType(), call.method);
                if (m == null || m.GetParameters().Length > 0) { Debug.LogError("Trying to Invoke method: " + call.target.GetType().Name + "." + call.method + " couldn't be called."); continue; }
                try { m.Invoke(call.target, null); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            }
        }

        // ---- destroy ---------------------------------------------------------------------------

        internal static void Destroy(Object obj, float delay)
        {
            if (obj is null || obj.destroyed) return;
            if (delay > 0f) timedDestroys.Add((obj, Time.time + delay));
            else if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        private static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            switch (o)
            {
                case GameObject go: DestroyGameObject(go); break;
                case Transform _: Debug.LogError("Can't destroy Transform component of '" + o.name + "'. Destroy the GameObject instead."); break;
                case Component c: DestroyComponent(c); break;
                default: o.destroyed = true; break;
            }
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.destroyed) return;
            var nodes = new List<GameObject>();
            Subtree(go, nodes);
            List<Component> comps = ComponentsOf(nodes);
            Sleep(comps);
            foreach (Component c in Sorted(comps)) if (c.awoken && !c.destroyed) Call(c, "OnDestroy");
            go._transform._parent?.children.Remove(go._transform);
            go._transform._parent = null;
            foreach (GameObject n in nodes)
            {
                foreach (Component c in n.components) Forget(c);
                n.destroyed = true;
                objects.Remove(n);
            }
        }

        private static void DestroyComponent(Component c)
        {
            if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
            if (c.awoken) Call(c, "OnDestroy");
            c._gameObject.components.Remove(c);
            Forget(c);
        }

        private static void Forget(Component c)
        {
            c.destroyed = true;
            StopCoroutines(c);
            invokes.RemoveAll(i => i.target == (object)c);
            if (components.Remove(c)) sorted = null;
        }

        // ---- scenes ----------------------------------------------------------------------------

        // Everything but the DontDestroyOnLoad set and the prefabs goes; then the scene's builder runs,
        // and what it made wakes up once it is done.
        internal static void LoadSceneNow(int index)
        {
            if (index < 0 || index >= scenes.Count) { Debug.LogError("Scene with build index " + index + " couldn't be loaded."); return; }
            foreach (GameObject root in SceneRoots().Where(r => !r.keptOnLoad)) DestroyGameObject(root);
            activeScene = new Scene(scenes[index].name, index);
            deferring = true;
            try { scenes[index].build(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { deferring = false; }
            FlushPending();
            // What the new scene's Awakes destroyed is gone before the first frame, so it never starts (as in Unity).
            DestroyQueued();
        }

        // ---- reset -----------------------------------------------------------------------------

        internal static void Reset()
        {
            foreach (GameObject go in objects)
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            components.Clear();
            pending.Clear();
            executionOrder.Clear();
            routines.Clear();
            invokes.Clear();
            destroyQueue.Clear();
            timedDestroys.Clear();
            scenes.Clear();
            sorted = null;
            deferring = true;
            frameCount = 0;
            pendingScene = -1;
            activeScene = new Scene("", -1);
            log.Clear();
            exceptionCount = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Debug.lines.Clear();
            Gizmos.spheres.Clear();
        }
    }
}
