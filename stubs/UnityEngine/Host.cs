// working replacement of the Unity engine: the player loop (Host, NOT Unity API), MonoBehaviour messages, coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Stand-in only, not Unity API: the start program and tests drive the engine through this.</summary>
    public static class Host
    {
        public static string ResourcesPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");
        static string dataPath = "playdata";
        public static string PersistentDataPath { get { return Path.GetFullPath(dataPath); } set { dataPath = value; } }
        public static Vector3 MousePosition { get; set; }

        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();

        public static void PressKeys(params KeyCode[] keys) { foreach (var k in keys) Input.pending.Add(k); }

        public static void Frame(float deltaTime = 1f / 60f)
        {
            // Time moves by the given step, not by the wall clock, so each Frame call stands for
            // one frame of exactly deltaTime seconds.
            Time.Advance(deltaTime);
            Input.NextFrame();
            // Start pass; behaviours created by a Start (list grows) get their Start in this same pass.
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (!b.destroyed && !b.started && b.onEnabled) { b.started = true; Send(b, Msg.Start); }
            }
            int n = behaviours.Count;
            for (int i = 0; i < n; i++) if (Live(behaviours[i])) Send(behaviours[i], Msg.Update);
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (Object.Dead(c.owner) || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (!c.Ready) continue;
                c.waitFrame = 0; c.waitUntil = float.MinValue; c.waitFor = null;
                Step(c);
            }
            coroutines.RemoveAll(c => c.done);
            n = behaviours.Count;
            for (int i = 0; i < n; i++) if (Live(behaviours[i])) Send(behaviours[i], Msg.LateUpdate);
            while (pendingDestroy.Count > 0)
            {
                var list = pendingDestroy.ToArray();
                pendingDestroy.Clear();
                foreach (var o in list) DestroyNow(o);
            }
            behaviours.RemoveAll(b => b.destroyed);
        }
        static bool Live(MonoBehaviour b) { return !b.destroyed && b.started && b.onEnabled; }

        public static void Quit()
        {
            foreach (var b in behaviours.ToArray())
                if (!b.destroyed && b.awoken && b.go.activeInHierarchy) Send(b, Msg.OnApplicationQuit);
            DestroyAll();
            PlayerPrefs.Save();
        }

        public static void Reset()
        {
            DestroyAll();
            GameObject.all.Clear();
            behaviours.Clear();
            coroutines.Clear();
            pendingDestroy.Clear();
            Time.Reset();
            Input.Reset();
            MousePosition = Vector3.zero;
            PlayerPrefs.Unload();
            Resources.ClearCache();
        }

        static void DestroyAll()
        {
            foreach (var g in GameObject.all.ToArray())
                if (g.tr.parentT == null) DestroyNow(g);
        }

        // ---- lifecycle ----
        internal static void Register(Component c)
        {
            var b = c as MonoBehaviour;
            if (b != null) behaviours.Add(b);
        }

        // Brings one behaviour's Awake/OnEnable/OnDisable up to date with its object's state.
        internal static void Sync(Component c)
        {
            var b = c as MonoBehaviour;
            if (b == null || b.destroyed || !b.go.inScene) return;
            if (!b.awoken)
            {
                if (!b.go.activeInHierarchy) return;
                b.awoken = true;
                Send(b, Msg.Awake);
                if (b.destroyed) return;
            }
            bool active = b.go.activeInHierarchy, want = b.enabledField && active;
            if (want == b.onEnabled) return;
            b.onEnabled = want;
            if (!active) StopCoroutines(b);
            Send(b, want ? Msg.OnEnable : Msg.OnDisable);
        }

        internal static void SyncTree(GameObject g)
        {
            foreach (var c in g.components.ToArray()) Sync(c);
            foreach (var child in g.tr.children.ToArray()) if (!child.go.destroyed) SyncTree(child.go);
        }

        internal static void DestroyNow(Object o)
        {
            if (Object.Dead(o)) return;
            var g = o as GameObject;
            if (g != null) { DestroyObject(g); return; }
            if (o is Transform) { Debug.LogError("Can't destroy Transform component of '" + o.name + "'. Destroy the GameObject instead."); return; }
            var b = o as MonoBehaviour;
            if (b != null)
            {
                if (b.onEnabled) { b.onEnabled = false; Send(b, Msg.OnDisable); }
                if (b.awoken) Send(b, Msg.OnDestroy);
                StopCoroutines(b);
            }
            var c = o as Component;
            if (c != null) c.go.components.Remove(c);
            o.destroyed = true;
        }

        static void DestroyObject(GameObject root)
        {
            var gos = new List<GameObject>();
            Subtree(root, gos);
            foreach (var g in gos)
                foreach (var c in g.components.ToArray())
                {
                    var b = c as MonoBehaviour;
                    if (b != null && !b.destroyed && b.onEnabled) { b.onEnabled = false; Send(b, Msg.OnDisable); }
                }
            foreach (var g in gos)
                foreach (var c in g.components.ToArray())
                {
                    var b = c as MonoBehaviour;
                    if (b != null && !b.destroyed && b.awoken) Send(b, Msg.OnDestroy);
                }
            foreach (var g in gos)
            {
                foreach (var c in g.components) { c.destroyed = true; var b = c as MonoBehaviour; if (b != null) StopCoroutines(b); }
                g.destroyed = true;
                if (g.inScene) GameObject.all.Remove(g);
            }
            var p = root.tr.parentT;
            if (p != null) { p.children.Remove(root.tr); root.tr.parentT = null; }
        }
        static void Subtree(GameObject g, List<GameObject> into)
        {
            into.Add(g);
            foreach (var c in g.tr.children) Subtree(c.go, into);
        }

        // ---- messages, found by reflection on public or private methods ----
        internal enum Msg { Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy, OnApplicationQuit }
        static readonly Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();
        static readonly string[] names = Enum.GetNames(typeof(Msg));

        static MethodInfo[] Messages(Type type)
        {
            MethodInfo[] m;
            if (messages.TryGetValue(type, out m)) return m;
            m = new MethodInfo[names.Length];
            for (int i = 0; i < names.Length; i++)
                for (var t = type; t != null && t != typeof(MonoBehaviour) && m[i] == null; t = t.BaseType)
                    m[i] = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .FirstOrDefault(x => x.Name == names[i] && !x.IsGenericMethodDefinition && x.GetParameters().Length == 0);
            return messages[type] = m;
        }

        internal static void Send(MonoBehaviour b, Msg msg)
        {
            var mi = Messages(b.GetType())[(int)msg];
            if (mi == null) return;
            try
            {
                var r = mi.Invoke(b, null);
                if (msg == Msg.Start && r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
            }
            catch (TargetInvocationException e) { Report(e.InnerException); }
        }

        internal static void Report(Exception e)
        {
            Debug.LogException(e);
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        // Runs the coroutine until its next wait: null = next frame, WaitForSeconds = scaled time,
        // Coroutine = until it ends, IEnumerator = runs nested.
        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Report(ex); c.done = true; break; }
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                var y = e.Current;
                if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
                c.waitFrame = Time.frameCount + 1;
                if (y is WaitForSeconds) c.waitUntil = Time.time + ((WaitForSeconds)y).seconds;
                else if (y is Coroutine) c.waitFor = (Coroutine)y;
                break;
            }
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (var c in coroutines) if (c.owner == b) c.done = true;
        }
    }

    public static class Time
    {
        static double t;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get { return (float)t; } }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            t += deltaTime;
            frameCount++;
        }
        internal static void Reset() { t = 0; deltaTime = unscaledDeltaTime = 0f; timeScale = 1f; frameCount = 0; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1080 by 1920 pixels and 320 dpi, whatever the display; Unity reports the real
        /// screen or window.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static float dpi { get { return 320f; } }
    }

    public static class Application
    {
        /// <summary>
        /// Always 1.0; Unity returns the version set in the player settings.
        /// </summary>
        public static string version { get { return "1.0"; } }
        public static string persistentDataPath { get { return Host.PersistentDataPath; } }
        public static int targetFrameRate { get; set; } = -1;
        public static void OpenURL(string url)
        {
            // Only writes the URL to standard error; Unity opens it in the browser or app
            // registered for it.
            Console.Error.WriteLine("[open-url] " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Write("log", message); }
        public static void LogWarning(object message) { Write("warning", message); }
        public static void LogError(object message) { Write("error", message); }
        public static void LogFormat(string format, params object[] args) { Write("log", string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write("warning", string.Format(format, args)); }
        public static void LogErrorFormat(string format, params object[] args) { Write("error", string.Format(format, args)); }
        public static void LogException(Exception exception) { Write("exception", exception); }
        /// <summary>
        /// Every level goes to standard error with a bracketed prefix, instead of Unity's console
        /// and player log.
        /// </summary>
        static void Write(string level, object message) { Console.Error.WriteLine("[" + level + "] " + (message == null ? "Null" : message.ToString())); }
    }

    public static class Random
    {
        /// <summary>
        /// Backed by System.Random, so a seed given to InitState yields a different sequence than
        /// Unity's generator.
        /// </summary>
        static System.Random rng = new System.Random();
        public static void InitState(int seed) { rng = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }
        /// <summary>
        /// NextDouble never reaches 1, so max itself is never returned, while Unity's float Range
        /// can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)rng.NextDouble() * (max - min); }
        /// <summary>
        /// Lies in [0, 1); Unity's value can also be 1.0.
        /// </summary>
        public static float value { get { return (float)rng.NextDouble(); } }
    }

    public static class Input
    {
        internal static HashSet<KeyCode> pending = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>();
        public static bool multiTouchEnabled { get; set; } = true;
        public static Vector3 mousePosition { get { return Host.MousePosition; } }
        /// <summary>
        /// No touch input exists here; mouse and keys come only from Host.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static bool GetKey(KeyCode key) { return held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !previous.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return previous.Contains(key) && !held.Contains(key); }
        public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
        /// <summary>
        /// Keys exist only through Host.PressKeys and are held for exactly one frame:
        /// PressKeys(KeyCode.A) then Frame() puts A in held, so GetKeyDown(A) is true; the next
        /// Frame() moves A to previous with held empty, so GetKeyUp(A) is true. In Unity a key
        /// stays held while it is physically down.
        /// </summary>
        internal static void NextFrame() { previous = held; held = pending; pending = new HashSet<KeyCode>(); }
        internal static void Reset() { pending.Clear(); held.Clear(); previous.Clear(); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
        Delete = 127, UpArrow = 273, DownArrow, RightArrow, LeftArrow,
        F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
        RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt, RightCommand = 309, LeftCommand = 310,
        Mouse0 = 323, Mouse1, Mouse2
    }
}
