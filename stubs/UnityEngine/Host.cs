// The host side of the engine stand-in: the frame step, scenes, input and Reset. The engine
// itself is not here; this runs the scripts' callbacks in the engine's order so they can work.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static int pendingScene = -1;
        // What is added or instantiated wakes at once, as in the engine; what a scene builds
        // wakes once the whole scene is there.
        internal static bool building;
        // The engine refuses Resources.Load in a component's constructor.
        internal static bool constructing;

        class Invocation { public MonoBehaviour target; public string method; public double due; }
        class Routine
        {
            public MonoBehaviour owner; public Coroutine handle;
            public Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait; public double due; public int frame;
        }
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object target, double due)> destroys = new List<(Object, double)>();

        /// <summary>Everything Debug printed, and the errors among it.</summary>
        public static readonly List<string> Logs = new List<string>(), Errors = new List<string>();
        /// <summary>Texts drawn by GUI.Label, Box and Button in the last OnGUI, and the button rects.</summary>
        public static readonly List<string> GuiTexts = new List<string>();
        public static readonly List<Rect> GuiButtons = new List<Rect>();
        /// <summary>The last URL opened and how often the device vibrated.</summary>
        public static string OpenedUrl;
        public static int Vibrations;
        /// <summary>Where PlayerPrefs.Save writes and the next start reads; null keeps them in memory.</summary>
        public static string PrefsFile { get => PlayerPrefs.file; set { PlayerPrefs.file = value; PlayerPrefs.Load(); } }
        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

        internal static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed).ToArray();

        public static void AddScene(string name, Action build) => scenes.Add((name, build));
        public static string[] SceneNames => scenes.Select(s => s.name).ToArray();
        internal static int levelCount => scenes.Count;

        internal static void LoadLevel(int index)
        {
            if (index < 0 || index >= scenes.Count) Debug.LogError("Scene with build index " + index + " couldn't be loaded because it was not added.");
            else pendingScene = index;
        }
        internal static void LoadLevel(string name)
        {
            int i = scenes.FindIndex(s => string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            else pendingScene = i;
        }

        // ---- input, set by the host before a frame ----
        public static void MouseAt(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);
        public static void MouseDown(int button = 0) { Input.mouseHeld[button] = Input.mouseDown[button] = true; }
        public static void MouseUp(int button = 0) { Input.mouseHeld[button] = false; Input.mouseUp[button] = true; }
        /// <summary>A key pressed this frame; held keys stay down until ReleaseKey.</summary>
        public static void PressKey(KeyCode key, bool hold = false)
        {
            Input.keysDown.Add(key);
            Input.keysHeld.Add(key);
            if (!hold) Input.keysReleasedAfterFrame.Add(key);
        }
        public static void ReleaseKey(KeyCode key) => Input.keysHeld.Remove(key);
        public static void SetTouches(params Touch[] touches) => Input.touchList = touches.ToList();
        public static void SetAcceleration(Vector3 acceleration) => Input.acceleration = acceleration;
        public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
        public static void SetPlatform(RuntimePlatform platform) => Application.platform = platform;
        /// <summary>How fast a wheel turns, as the physics would report it.</summary>
        public static void SetRpm(WheelCollider wheel, float rpm) => wheel.rpm = rpm;

        /// <summary>One frame of the given length, in the engine's order.</summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            if (pendingScene >= 0) SwitchScene();
            Time.frameCount++;
            // The frame's length times timeScale is used as it stands, with no cap, while Unity
            // clamps deltaTime to Time.maximumDeltaTime after a long frame.
            Time.deltaTime = seconds * Time.timeScale;
            Time.now += Time.deltaTime;
            Time.sinceLoad += Time.deltaTime;

            AwakePending();
            foreach (MonoBehaviour b in Behaviours())
                if (!b.started && Runs(b)) { b.started = true; Call(b, "Start", null); }
            // FixedUpdate runs exactly once per frame, before Update, and sees the frame's own
            // deltaTime. Unity instead runs it zero or more times a frame on a fixed timestep, so
            // code that counts fixed steps sees different numbers here.
            foreach (string phase in new[] { "FixedUpdate", "Update" })
                foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, phase, null);
            foreach (NavMeshAgent a in Live().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<NavMeshAgent>()))
                if (a.enabled) a.Step();
            RunInvokes();
            StepRoutines(false);
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "LateUpdate", null);

            GUI.BeginFrame();
            GuiTexts.Clear();
            GuiButtons.Clear();
            foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, "OnGUI", null);
            StepRoutines(true);
            FlushDestroys();

            Array.Clear(Input.mouseDown, 0, 3);
            Array.Clear(Input.mouseUp, 0, 3);
            Input.keysDown.Clear();
            foreach (KeyCode k in Input.keysReleasedAfterFrame) Input.keysHeld.Remove(k);
            Input.keysReleasedAfterFrame.Clear();
        }

        /// <summary>What the engine hands the object whose collider <paramref name="self"/> touched <paramref name="other"/>.</summary>
        public static Collision Collision(Collider self, Collider other) => new Collision
        {
            collider = other,
            contacts = new[] { new ContactPoint { thisCollider = self, otherCollider = other, point = other.transform.position } },
        };

        /// <summary>Frames until the given seconds have passed.</summary>
        public static void Run(float seconds, float step = 1f / 60f)
        {
            for (float t = 0; t < seconds - 1e-5f; t += step) Frame(step);
        }

        public static void Reset()
        {
            foreach (GameObject g in objects) g.destroyed = true;
            foreach (var c in objects.SelectMany(g => g.components)) c.destroyed = true;
            objects.Clear(); scenes.Clear(); invokes.Clear(); routines.Clear(); destroys.Clear();
            pendingScene = -1;
            building = constructing = false;
            Logs.Clear(); Errors.Clear(); GuiTexts.Clear(); GuiButtons.Clear();
            OpenedUrl = null; Vibrations = 0;
            PlayerPrefs.file = null; PlayerPrefs.values.Clear();
            Time.Reset();
            Application.Reset();
            Input.Reset();
            Screen.width = 800; Screen.height = 480;
            GUI.Reset();
            Resources.loaded.Clear();
            RenderSettings.ambientLight = new Color(0.2f, 0.2f, 0.2f);
            // Random restarts from the fixed seed 0, so every run after Reset draws the same
            // numbers, while Unity seeds it differently on each launch.
            Random.rng = new System.Random(0);
        }

        static void SwitchScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (GameObject g in Live().Where(g => !g.transform.root.gameObject.keepOnLoad)) DestroyNow(g);
            objects.RemoveAll(g => g.destroyed);
            Application.loadedLevel = index;
            Application.loadedLevelName = scenes[index].name;
            Time.sinceLoad = 0;
            building = true;
            try { scenes[index].build(); }
            finally { building = false; }
            // Only behaviours that are already awake get OnLevelWasLoaded, which in practice means
            // ones kept from the earlier scene. The scene's new objects wake afterwards in
            // AwakePending and so miss it, whereas Unity also sends it to them, after their Awake
            // and before Start.
            foreach (MonoBehaviour b in Behaviours()) if (b.awoken) Call(b, "OnLevelWasLoaded", index);
        }

        static IEnumerable<MonoBehaviour> Behaviours() =>
            Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => !b.destroyed).ToArray();

        static bool Runs(MonoBehaviour b) => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;

        static void AwakePending()
        {
            foreach (MonoBehaviour b in Behaviours())
                if (!b.awoken && b.gameObject.activeInHierarchy) Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            b.awoken = true;
            Call(b, "Awake", null);
            if (b.enabled && !b.destroyed) Call(b, "OnEnable", null);
        }

        // The first activation runs Awake and OnEnable at once, as the engine does.
        internal static void Activated(GameObject g)
        {
            foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>())
                if (!b.awoken) Wake(b);
                else if (b.enabled) Call(b, "OnEnable", null);
        }

        internal static void Deactivating(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (MonoBehaviour b in g.GetComponentsInChildren<MonoBehaviour>())
            {
                StopCoroutines(b);
                if (b.awoken && b.enabled) Call(b, "OnDisable", null);
            }
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
            return methodCache[(type, name)] = list.ToArray();
        }

        internal static MethodInfo Method(Type type, string name) =>
            Methods(type, name).FirstOrDefault() ?? throw new MissingMethodException(type.Name, name);

        /// <summary>
        /// Calls the method of that name (any access) on the script; false when it has none. Of
        /// overloads, one is called: the one that takes the value, else the one without. An
        /// engine callback's exception is logged and the frame goes on, as in the engine.
        /// </summary>
        internal static bool Call(MonoBehaviour b, string name, object value, bool rethrow = false)
        {
            MethodInfo[] found = Methods(b.GetType(), name);
            if (found.Length > 1)
                found = new[] { found.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                    ?? found.FirstOrDefault(m => m.GetParameters().Length == 0) ?? found[0] };
            foreach (MethodInfo m in found)
            {
                object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
                try
                {
                    if (m.Invoke(b, args) is IEnumerator routine) StartCoroutine(b, routine);
                }
                catch (TargetInvocationException e)
                {
                    if (rethrow) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                    Debug.LogException(e.InnerException);
                }
            }
            return found.Length > 0;
        }

        // ---- invokes and coroutines ----
        internal static void Schedule(MonoBehaviour b, string method, float delay) =>
            invokes.Add(new Invocation { target = b, method = method, due = Time.now + delay });
        internal static void CancelInvokes(MonoBehaviour b) => invokes.RemoveAll(i => i.target == (object)b);

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.Where(i => Time.now + 1e-6 >= i.due).ToArray())
            {
                invokes.Remove(i);
                if (i.target) Call(i.target, i.method, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour b, IEnumerator routine)
        {
            var r = new Routine { owner = b, handle = new Coroutine() };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return r.handle;
        }

        internal static void StopCoroutines(MonoBehaviour b)
        {
            foreach (Routine r in routines.Where(r => r.owner == (object)b).ToArray())
            {
                routines.Remove(r);
                r.handle.done = true;
            }
        }

        // Runs the routine to its next wait; a nested IEnumerator runs inside it.
        static void Advance(Routine r)
        {
            while (r.stack.Count > 0)
            {
                bool more;
                try { more = r.stack.Peek().MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; r.stack.Clear(); }
                if (!more) { r.stack.Pop(); continue; }
                object y = r.stack.Peek().Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                r.frame = Time.frameCount;
                if (y is WaitForSeconds w) r.due = Time.now + w.seconds;
                return;
            }
            routines.Remove(r);
            r.handle.done = true;
        }

        static void StepRoutines(bool endOfFrame)
        {
            foreach (Routine r in routines.ToArray())
            {
                if (!routines.Contains(r) || !r.owner) { routines.Remove(r); continue; }
                bool ready = r.wait switch
                {
                    WaitForEndOfFrame _ => endOfFrame,
                    WaitForSeconds _ => !endOfFrame && Time.now + 1e-6 >= r.due,
                    Coroutine c => !endOfFrame && c.done,
                    _ => !endOfFrame && r.frame < Time.frameCount,
                };
                if (ready) Advance(r);
            }
        }

        // ---- destroying and cloning ----
        internal static void Destroy(Object target, float delay) => destroys.Add((target, Time.now + delay));

        static void FlushDestroys()
        {
            foreach (var d in destroys.Where(d => Time.now + 1e-6 >= d.due).ToArray())
            {
                destroys.Remove(d);
                if (d.target) DestroyNow(d.target);
            }
            objects.RemoveAll(g => g.destroyed);
        }

        static void DestroyNow(Object target)
        {
            if (target is GameObject g)
            {
                foreach (Transform child in g.transform) DestroyNow(child.gameObject);
                foreach (Component c in g.components.Skip(1).ToArray()) DestroyNow(c);
                g.transform.parent?.children.Remove(g.transform);
                g.destroyed = g.transform.destroyed = true;
            }
            else if (target is Component c)
            {
                if (c is Transform) { DestroyNow(c.gameObject); return; }
                if (c is MonoBehaviour b)
                {
                    if (b.awoken) Call(b, "OnDestroy", null);
                    StopCoroutines(b);
                    CancelInvokes(b);
                }
                c.destroyed = true;
                if (!(c.gameObject.destroyed)) c.gameObject.components.Remove(c);
            }
            else target.destroyed = true;
        }

        internal static Object Clone(Object original)
        {
            if (original is Component c) return ((GameObject)Clone(c.gameObject)).GetComponent(c.GetType());
            if (!(original is GameObject source)) throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(source, null, map);
            foreach (var pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                CopyFields(pair.Key, pair.Value, map);
            if (!building && copy.activeInHierarchy) Activated(copy);
            return copy;
        }

        internal static Component Construct(Type type)
        {
            constructing = true;
            try { return (Component)Activator.CreateInstance(type, true); }
            finally { constructing = false; }
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name + (parent == null ? "(Clone)" : "")) { tag = source.tag, layer = source.layer };
            g.activeSelf0 = source.activeSelf0;
            map[source] = g;
            map[source.transform] = g.transform;
            if (parent != null) g.transform.parent = parent;
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localRotation = source.transform.localRotation;
            g.transform.localScale = source.transform.localScale;
            foreach (Component c in source.components.Skip(1))
            {
                var copy = Construct(c.GetType());
                copy.gameObject = g;
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        // Field values are copied; references into the cloned hierarchy point at the copies.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Every instance field below Component is copied, private and unserialized ones
            // included, with references into the cloned tree redirected to the copies. Unity's
            // Instantiate copies only serialized fields, so a copy here can carry state that a
            // Unity clone would lose.
            for (Type t = from.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.DeclaringType == typeof(MonoBehaviour)) continue;
                    object v = f.GetValue(from);
                    if (v is Object o && map.TryGetValue(o, out Object mapped)) v = mapped;
                    f.SetValue(to, v);
                }
        }
    }
}
