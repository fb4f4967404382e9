// Stands in for Unity's player loop: the host registers scenes, loads them and runs frames; each
// frame runs the fixed steps (FixedUpdate and physics), Start and Update, due Invokes and
// coroutines, pending destroys, then a pending scene load. Time, SceneManager and the yield
// instructions live here too.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1, fixedDeltaTime = 0.02f;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForSecondsRealtime : YieldInstruction { internal float seconds; public WaitForSecondsRealtime(float time) { seconds = time; } }
    public class AsyncOperation : YieldInstruction { public bool isDone { get; internal set; } }

    /// <summary>The host's side of the stand-in: scenes, frames, prefabs and keys.</summary>
    public static class Engine
    {
        class Pending { public MonoBehaviour owner; public MethodInfo method; public float due; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public Func<bool> ready; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
        static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, float due)> delayed = new List<(Object, float)>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static int activeScene = -1, pendingScene = -1;
        static bool building;
        static float fixedClock;

        /// <summary>Forgets every object, scene, resource and setting, as a fresh start of the program.</summary>
        public static void Reset(string prefsPath)
        {
            foreach (var list in new IList[] { objects, toStart, invokes, routines, delayed, doomed, scenes }) list.Clear();
            activeScene = pendingScene = -1;
            building = false;
            fixedClock = 0;
            Time.timeScale = 1; Time.fixedDeltaTime = 0.02f;
            Time.time = Time.deltaTime = Time.unscaledTime = Time.unscaledDeltaTime = 0;
            Time.frameCount = 0;
            Application.QuitRequested = false;
            Input.acceleration = Vector3.zero;
            Screen.safeArea = new Rect(0, 0, Screen.width, Screen.height);
            Physics2D.Reset();
            InputSystem.InputAction.Reset();
            Resources.Reset();
            PlayerPrefs.Open(prefsPath);
        }

        /// <summary>Adds a scene in build order; its builder creates the objects, which awake after it returns.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        /// <summary>Keeps a built object out of the scene: it never awakes and only serves as a source for Instantiate.</summary>
        public static T Prefab<T>(T go) where T : Object
        {
            var g = go as GameObject ?? (go as Component).gameObject;
            foreach (var t in Tree(g)) { t.prefab = true; objects.Remove(t); }
            return go;
        }

        public static IEnumerable<GameObject> Roots => objects.Where(g => g.transform.parent is null).ToArray();

        public static void PressKey(string key) => InputSystem.InputAction.Press(key, true);
        public static void ReleaseKey(string key) => InputSystem.InputAction.Press(key, false);

        /// <summary>Runs one frame of the given real length.</summary>
        public static void Frame(float seconds = 1 / 60f)
        {
            Time.frameCount++;
            RunStarts();
            Time.unscaledDeltaTime = seconds;
            Time.unscaledTime += seconds;
            float scaled = seconds * Time.timeScale;
            if (Time.timeScale > 0 && Time.fixedDeltaTime > 0)
            {
                fixedClock += scaled;
                for (int steps = 0; fixedClock >= Time.fixedDeltaTime; steps++)
                {
                    // A frame runs at most ten fixed steps and then drops the rest of the backlog,
                    // while Time.time still advances by the full scaled length. Unity instead
                    // clamps the frame's time to Time.maximumDeltaTime.
                    if (steps == 10) { fixedClock = 0; break; }
                    fixedClock -= Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    Broadcast("FixedUpdate");
                    Physics2D.Step(Time.fixedDeltaTime);
                    RunStarts();
                }
            }
            Time.deltaTime = scaled;
            Time.time += scaled;
            RunStarts();
            // Only Update is broadcast here, and LateUpdate is never called, unlike Unity, which
            // calls it after Update every frame.
            Broadcast("Update");
            foreach (var p in invokes.Where(p => p.due <= Time.time).ToArray())
            {
                invokes.Remove(p);
                if (p.owner) Guard(() => p.method.Invoke(p.owner, null));
            }
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && r.ready()) Step(r);
            foreach (var d in delayed.Where(d => d.due <= Time.time).ToArray()) { delayed.Remove(d); doomed.Add(d.target); }
            DestroyPending();
            PlayerPrefs.Flush();
            if (pendingScene >= 0) LoadPending();
        }

        static void LoadPending()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.keep).ToArray()) Kill(g);
            int first = objects.Count;
            activeScene = index;
            building = true;
            try { scenes[index].build(); } finally { building = false; }
            var created = objects.Skip(first).ToArray();
            foreach (var g in created) g.live = true;
            foreach (var g in created)
                if (g.activeInHierarchy) foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
            DestroyPending();
        }

        internal static void Register(GameObject go)
        {
            objects.Add(go);
            go.live = !building;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed).ToArray();

        static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Message(mb, "Awake"); }
            if (mb.enabled && !mb.onEnableCalled && mb.gameObject.activeInHierarchy && !mb.destroyed)
            {
                mb.onEnableCalled = true;
                Message(mb, "OnEnable");
                if (!mb.started && !toStart.Contains(mb)) toStart.Add(mb);
            }
        }

        internal static void Activate(GameObject go)
        {
            if (!go.live) return;
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
            foreach (var c in go.transform.children.ToArray())
                if (c.gameObject.activeInHierarchy) Activate(c.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var mb in go.components.OfType<MonoBehaviour>().ToArray()) Disable(mb);
            foreach (var c in go.transform.children.ToArray())
                if (c.gameObject.active) Deactivate(c.gameObject);
        }

        /// <summary>Stops the script's coroutines and sends OnDisable if it had OnEnable.</summary>
        static void Disable(MonoBehaviour mb)
        {
            routines.RemoveAll(r => r.owner == mb);
            if (mb.onEnableCalled) { mb.onEnableCalled = false; Message(mb, "OnDisable"); }
        }

        static void RunStarts()
        {
            foreach (var mb in toStart.ToArray())
            {
                if (mb.destroyed) { toStart.Remove(mb); continue; }
                if (!mb.enabled || !mb.gameObject.activeInHierarchy) continue;
                toStart.Remove(mb);
                mb.started = true;
                // A Start written as an IEnumerator is invoked, but the enumerator it returns is
                // dropped, so its body never runs. Unity runs such a Start as a coroutine.
                Message(mb, "Start");
            }
        }

        static void Broadcast(string message)
        {
            foreach (var g in Live())
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                    if (mb.started && mb.enabled && !mb.destroyed && g.activeInHierarchy) Message(mb, message);
        }

        internal static void Message(MonoBehaviour mb, string name, params object[] args)
        {
            var m = Find(mb.GetType(), name);
            if (m != null && m.GetParameters().Length == args.Length) Guard(() => m.Invoke(mb, args));
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
            return methods[(type, name)] = found;
        }

        internal static object Call(MonoBehaviour mb, string name) => Find(mb.GetType(), name).Invoke(mb, null);

        /// <summary>Runs a script callback; an exception is logged and the frame goes on, as in Unity.</summary>
        public static void Guard(Action action)
        {
            try { action(); }
            catch (Exception e) { Debug.LogException(e is TargetInvocationException t ? t.InnerException : e); }
        }

        internal static void Schedule(MonoBehaviour mb, string name, float delay) =>
            invokes.Add(new Pending { owner = mb, method = Find(mb.GetType(), name), due = Time.time + delay });

        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator body)
        {
            var r = new Routine { owner = mb, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        static void Step(Routine r)
        {
            bool more = false;
            if (r.owner && r.owner.gameObject.activeInHierarchy) Guard(() => more = r.body.MoveNext());
            if (!more) { routines.Remove(r); return; }
            int frame = Time.frameCount;
            float now = Time.time, real = Time.unscaledTime;
            // Any other yielded value resumes on the next frame. That includes a nested
            // IEnumerator, a Coroutine, WaitForEndOfFrame and WaitForFixedUpdate. Unity waits for
            // a nested coroutine to finish, resumes WaitForEndOfFrame at the end of the same
            // frame, and resumes WaitForFixedUpdate after the next fixed step.
            r.ready = r.body.Current switch
            {
                WaitForSeconds w => () => Time.time >= now + w.seconds,
                WaitForSecondsRealtime w => () => Time.unscaledTime >= real + w.seconds,
                AsyncOperation op => () => op.isDone,
                _ => () => Time.frameCount > frame,
            };
        }

        internal static void Destroy(Object obj, float t)
        {
            if (t > 0) delayed.Add((obj, Time.time + t));
            else doomed.Add(obj);
        }

        static void DestroyPending()
        {
            while (doomed.Count > 0)
            {
                var obj = doomed[0];
                doomed.RemoveAt(0);
                if (obj is GameObject g) Kill(g);
                else if (obj is Component c && !c.destroyed)
                {
                    if (c is MonoBehaviour mb) End(mb);
                    c.gameObject.components.Remove(c);
                    c.destroyed = true;
                }
                else if (obj != null) obj.destroyed = true;
            }
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var c in g.transform.children.ToArray()) Kill(c.gameObject);
            foreach (var c in g.components.ToArray())
            {
                if (c is MonoBehaviour mb) End(mb);
                c.destroyed = true;
            }
            g.transform.parentTransform?.children.Remove(g.transform);
            g.destroyed = true;
            objects.Remove(g);
        }

        static void End(MonoBehaviour mb)
        {
            Disable(mb);
            if (mb.awoken) Message(mb, "OnDestroy");
        }

        internal static T Clone<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            var source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = CopyTree(source, map);
            foreach (var c in Tree(copy).SelectMany(g => g.components).ToArray()) Remap(c, map);
            copy.transform.parentTransform = null;
            if (parent) { copy.transform.parentTransform = parent; parent.children.Add(copy.transform); }
            if (position.HasValue) copy.transform.position = position.Value;
            foreach (var g in Tree(copy)) Register(g);
            if (copy.activeInHierarchy) Activate(copy);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, false) { tag = source.tag, layer = source.layer, active = source.active };
            map[source] = go;
            go.components.Clear();
            foreach (var c in source.components)
            {
                var k = (Component)c.Copy();
                k.gameObject = go;
                if (k is MonoBehaviour mb) mb.awoken = mb.onEnableCalled = mb.started = false;
                if (k is Transform t) { go.transform = t; t.children = new List<Transform>(); }
                go.components.Add(k);
                map[c] = k;
            }
            foreach (var child in source.transform.children)
            {
                var cc = CopyTree(child.gameObject, map);
                cc.transform.parentTransform = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        static void Remap(Component c, Dictionary<Object, Object> map)
        {
            for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var v = f.GetValue(c);
                    if (v is Object o && !ReferenceEquals(o, null) && map.TryGetValue(o, out var m)) f.SetValue(c, m);
                    else if (v is Object[] arr && f.FieldType.IsArray)
                    {
                        var a = (Object[])Array.CreateInstance(f.FieldType.GetElementType(), arr.Length);
                        for (int i = 0; i < arr.Length; i++) a[i] = arr[i] is not null && map.TryGetValue(arr[i], out var e) ? e : arr[i];
                        f.SetValue(c, a);
                    }
                }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        /// <summary>
        /// An unknown scene name gives index -1, which leaves no load pending, so the call is
        /// quietly ignored; Unity logs an error instead.
        /// </summary>
        public static void LoadScene(string sceneName) => Engine.pendingScene = Engine.scenes.FindIndex(s => s.name == sceneName);
        public static Scene GetActiveScene() =>
            new Scene { buildIndex = Engine.activeScene, name = Engine.activeScene < 0 ? null : Engine.scenes[Engine.activeScene].name };
    }
}
