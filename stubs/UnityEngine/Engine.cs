// Stand-in for the game engine's player loop, which these machines don't have. It is not the
// engine: it runs the scripts' messages by name (Awake, OnEnable, Start, Update, LateUpdate,
// OnDisable), their coroutines on virtual time, a damped rigid-body step and the animators'
// events, and loads the scenes that its driver registers as code. The members of this class are
// the stand-in's own driving surface, used by the host in example/ and by the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Virtual seconds each frame advances.</summary>
        public const float FrameTime = 0.02f;

        public static double Time { get; private set; }
        public static int Frame { get; private set; }
        public static bool QuitRequested { get; internal set; }
        public static int ActiveSceneIndex { get; private set; } = -1;
        public static string ActiveSceneName { get; private set; }
        /// <summary>Told the index and name of each scene as it loads.</summary>
        public static event Action<int, string> SceneLoaded;
        /// <summary>Exceptions the scripts threw, printed as the engine's console does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        internal static readonly List<GameObject> Objects = new List<GameObject>();
        internal static bool Loading;
        internal static HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static readonly Dictionary<int, (string name, Action build)> scenes = new Dictionary<int, (string, Action)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static object pendingScene;

        /// <summary>Every object of the loaded scenes that is not destroyed, active or not.</summary>
        public static IEnumerable<GameObject> AllObjects => Objects.Where(o => !o.destroyed).ToList();

        public static void RegisterScene(int index, string name, Action build) => scenes[index] = (name, build);

        /// <summary>Presses a key: Input.GetKeyDown sees it during the next frame.</summary>
        public static void Press(KeyCode key) => pressed.Add(key);

        /// <summary>Forgets every object, scene, coroutine, stored preference and the clock.</summary>
        public static void Reset()
        {
            Objects.Clear(); scenes.Clear(); coroutines.Clear(); Errors.Clear();
            pressed.Clear(); KeysDown.Clear(); PlayerPrefs.values.Clear();
            Time = 0; Frame = 0; QuitRequested = false; pendingScene = null;
            ActiveSceneIndex = -1; ActiveSceneName = null; SceneLoaded = null;
        }

        /// <summary>Loads a scene now, as the engine does at start-up.</summary>
        public static void Load(object indexOrName)
        {
            pendingScene = indexOrName;
            LoadPending();
        }

        internal static void RequestLoad(object indexOrName) => pendingScene = indexOrName;

        /// <summary>Something still waits or moves: a coroutine, a rolling body, an animator's
        /// trigger, a scene to load or a script not yet started.</summary>
        public static bool Busy =>
            pendingScene != null
            || coroutines.Any(c => !c.stopped && c.owner.gameObject.activeInHierarchy)
            || Components<Rigidbody>().Any(r => r.Moving)
            || Components<Animator>().Any(a => a.Waiting)
            || Components<MonoBehaviour>().Any(b => !b.started && Live(b));

        /// <summary>Runs at least one frame, then frames until nothing waits and nothing moves.</summary>
        public static void RunUntilIdle(int maxFrames = 100000)
        {
            int n = 0;
            do { Step(); } while (Busy && !QuitRequested && ++n < maxFrames);
        }

        /// <summary>Runs frames for this many virtual seconds.</summary>
        public static void Run(double seconds)
        {
            double end = Time + seconds - 1e-6;
            while (Time < end) Step();
        }

        /// <summary>One frame: starts, physics, Update, coroutines, animators, LateUpdate, then a
        /// requested scene load.</summary>
        public static void Step()
        {
            Frame++;
            Time += FrameTime;
            KeysDown = pressed;
            pressed = new HashSet<KeyCode>();
            foreach (var b in Components<MonoBehaviour>().Where(b => !b.started && b.enabled).ToList())
            {
                if (!Live(b)) continue;
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            foreach (var rb in Components<Rigidbody>()) rb.Step(FrameTime);
            foreach (var b in Components<MonoBehaviour>().Where(b => b.started)) if (Live(b)) Send(b, "Update");
            foreach (var c in coroutines.ToList())
            {
                if (c.stopped) continue;
                if (c.owner.gameObject.destroyed || !c.owner.gameObject.activeInHierarchy) c.stopped = true;
                else if (c.frame < Frame && Time + 1e-6 >= c.wakeAt) Advance(c);
            }
            coroutines.RemoveAll(c => c.stopped);
            foreach (var a in Components<Animator>()) if (Live(a)) a.Tick();
            foreach (var b in Components<MonoBehaviour>().Where(b => b.started)) if (Live(b)) Send(b, "LateUpdate");
            KeysDown.Clear();
            LoadPending();
        }

        static void LoadPending()
        {
            if (pendingScene == null) return;
            var target = pendingScene;
            pendingScene = null;
            int index = target is int i ? i : scenes.First(s => s.Value.name == (string)target).Key;
            foreach (var go in Objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Object.Destroy(go);
            int before = Objects.Count;
            ActiveSceneIndex = index;
            ActiveSceneName = scenes[index].name;
            Loading = true;
            try { scenes[index].build(); } finally { Loading = false; }
            SceneLoaded?.Invoke(index, ActiveSceneName);
            foreach (var go in Objects.Skip(before).Where(o => o.transform.parent == null).ToList())
                if (go.activeSelf) Activate(go);
        }

        internal static bool Live(Behaviour b) => b.enabled && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;

        static List<T> Components<T>() where T : Component =>
            Objects.Where(o => !o.destroyed).SelectMany(o => o.components).OfType<T>().ToList();

        /// <summary>Awake and OnEnable for an object that has just become active, then its active
        /// children.</summary>
        internal static void Activate(GameObject go)
        {
            foreach (var c in go.components.ToList())
            {
                if (go.destroyed || !go.activeInHierarchy) return;
                if (c is Behaviour b) Awaken(b);
            }
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf && go.activeInHierarchy) Activate(child.gameObject);
        }

        internal static void Awaken(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.gameObject.destroyed) Send(b, "OnEnable");
        }

        /// <summary>OnDisable for an object that has just become inactive, and its children.</summary>
        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.components.ToList())
                if (c is Behaviour b && b.enabled && b.awoken) Send(b, "OnDisable");
            foreach (var child in go.transform.children.ToList())
                if (child.gameObject.activeSelf) Deactivate(child.gameObject);
        }

        /// <summary>Calls a message by name, public or private, as the engine does.</summary>
        internal static object Send(Component target, string message)
        {
            var m = Method(target.GetType(), message);
            if (m == null) return null;
            try { return m.Invoke(target, null); }
            catch (TargetInvocationException e) { Report(e.InnerException); return null; }
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        internal static void Report(Exception e)
        {
            Errors.Add(e);
            Console.WriteLine("exception: " + e.GetType().Name + ": " + e.Message);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string name)
        {
            var c = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, string name)
        {
            foreach (var c in coroutines) if (c.owner == owner && c.name == name) c.stopped = true;
        }

        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Report(e); more = false; }
            if (!more) { c.stopped = true; return; }
            c.frame = Frame;
            c.wakeAt = c.routine.Current is WaitForSeconds w ? Time + w.seconds : Time;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string name;
        internal int frame;
        internal double wakeAt;
        internal bool stopped;
    }
}
