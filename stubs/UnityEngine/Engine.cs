// Stand-in for the Unity engine's player loop. Unity is not rebuilt: the host (the start program or a test)
// builds a scene's objects as the scene would hold them and drives this loop frame by frame with a fixed step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        sealed class Routine
        {
            public MonoBehaviour owner;
            public string methodName;
            public IEnumerator root;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public object wait;
            public float waitUntil;
            public Coroutine handle = new Coroutine();
        }
        sealed class Invocation { public MonoBehaviour owner; public string method; public float time, rate; }

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static readonly Dictionary<(Type, string), MethodInfo> lifecycle = new Dictionary<(Type, string), MethodInfo>();
        static readonly Dictionary<string, Func<string, byte[], string>> servers = new Dictionary<string, Func<string, byte[], string>>();
        static object pendingLevel;

        /// <summary>Seconds one frame lasts (the fixed step).</summary>
        public static float FrameTime = 0.02f;
        /// <summary>True while the engine runs the scripts of a frame.</summary>
        public static bool InFrame { get; private set; }
        /// <summary>The scenes in build order: LoadLevel by index reads this list, by name adds to it.</summary>
        public static List<string> Levels = new List<string>();
        /// <summary>Builds a level's objects when it is loaded (name, index), as the scene file would.</summary>
        public static Action<string, int> LevelBuilder;
        /// <summary>The URLs the game asked to open, and whether it asked to quit.</summary>
        public static readonly List<string> OpenedUrls = new List<string>();
        public static bool QuitRequested;
        /// <summary>Every error and exception logged, for the host to read.</summary>
        public static readonly List<string> Errors = new List<string>();
        public static bool Quiet;

        /// <summary>Clears the whole scene and the clock, as a fresh start of the player.</summary>
        public static void Reset()
        {
            objects.Clear(); pendingAwake.Clear(); routines.Clear(); invokes.Clear(); destroys.Clear();
            servers.Clear(); OpenedUrls.Clear(); Errors.Clear();
            pendingLevel = null; QuitRequested = false; LevelBuilder = null; Levels = new List<string>();
            Time.Reset(); Input.Reset(); GUI.Reset(); PlayerPrefs.Open(null);
            Application.loadedLevel = 0; Application.loadedLevelName = ""; Application.isLoadingLevel = false;
            Application.platform = Application.HostPlatform; Physics.Reset(); AudioListener.volume = 1; AudioListener.pause = false;
            Random.seed = 1; FrameTime = 0.02f;
        }

        /// <summary>Marks an object as a prefab asset: it is not in the scene, runs nothing, and is only copied by Instantiate.</summary>
        public static T Prefab<T>(T obj) where T : Object
        {
            GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
            go.isPrefab = true;
            foreach (var t in go.transform.SelfAndDescendants()) { objects.Remove(t.gameObject); t.gameObject.isPrefab = true; }
            pendingAwake.RemoveAll(b => b.gameObject.isPrefab);
            return obj;
        }

        /// <summary>Answers WWW requests to this URL (a stand-in of a server); the handler gets the URL and the posted body.</summary>
        public static void Serve(string url, Func<string, byte[], string> handler) => servers[url] = handler;
        internal static Func<string, byte[], string> ServerFor(string url) =>
            servers.TryGetValue(url, out var h) ? h : servers.FirstOrDefault(s => url.StartsWith(s.Key + "?")).Value;

        public static void RunFrames(int count) { for (int i = 0; i < count; i++) Frame(); }
        public static void RunSeconds(float seconds) { RunFrames(Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 1e-4))); }
        /// <summary>Runs frames until the condition holds; false when it never did within the frame limit.</summary>
        public static bool RunUntil(Func<bool> condition, int maxFrames = 5000)
        {
            for (int i = 0; i < maxFrames; i++) { if (condition()) return true; Frame(); }
            return condition();
        }

        public static void Frame()
        {
            InFrame = true;
            try
            {
                AwakePending();
                // Every frame moves the clock by exactly FrameTime, unlike Unity, which measures
                // the real time since the last frame.
                Time.Advance(FrameTime);
                foreach (var b in Behaviours().Where(b => !b.started && b.awakened && b.isActiveAndEnabled).ToList())
                {
                    if (!Runs(b) || b.started) continue;
                    b.started = true;
                    CallLifecycle(b, "Start");
                }
                // FixedUpdate and the rigidbody step run exactly once per frame with the frame's
                // deltaTime, unlike Unity, which runs them zero or more times a frame on its own
                // fixed timestep.
                if (Time.timeScale > 0)
                {
                    Time.inFixedStep = true;
                    ForEachRunning("FixedUpdate");
                    foreach (var body in objects.ToList().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null).ToList())
                        body.Step(Time.deltaTime);
                    Time.inFixedStep = false;
                }
                RunInvokes();
                ForEachRunning("Update");
                RunRoutines();
                ForEachRunning("LateUpdate");
                // Animations advance after LateUpdate here, unlike Unity, which updates them
                // between Update and LateUpdate.
                foreach (var anim in objects.ToList().SelectMany(g => g.components).OfType<IAnimated>().ToList()) anim.Advance(Time.deltaTime);
                GUI.BeginFrame();
                // OnGUI is called once per frame here, unlike Unity, which calls it once per GUI
                // event, so at least twice a frame for layout and repaint.
                ForEachRunning("OnGUI");
                GUI.EndFrame();
                EndOfFrame();
            }
            finally { InFrame = false; Input.EndFrame(); }
        }

        internal static IEnumerable<GameObject> SceneObjects() => objects.Where(g => !g.destroyed).ToList();
        static IEnumerable<MonoBehaviour> Behaviours() => objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        static bool Runs(MonoBehaviour b) => !b.destroyed && b.isActiveAndEnabled;

        static void ForEachRunning(string method)
        {
            foreach (var b in Behaviours().ToList())
                if (b.started && Runs(b)) CallLifecycle(b, method);
        }

        internal static void Register(GameObject go) => objects.Add(go);

        internal static void ComponentAdded(Component c)
        {
            if (!(c is MonoBehaviour b)) return;
            if (InFrame && c.gameObject.activeInHierarchy) AwakeNow(b);
            else pendingAwake.Add(b);
        }

        static void AwakePending()
        {
            foreach (var b in pendingAwake.ToList())
                if (!b.destroyed && b.gameObject.activeInHierarchy) { pendingAwake.Remove(b); AwakeNow(b); }
        }

        static void AwakeNow(MonoBehaviour b)
        {
            if (b.awakened) return;
            pendingAwake.Remove(b);
            b.awakened = true;
            CallLifecycle(b, "Awake");
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) { b.enableCalled = true; CallLifecycle(b, "OnEnable"); }
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (var b in go.transform.SelfAndDescendants().SelectMany(t => t.gameObject.components.OfType<MonoBehaviour>()).ToList())
            {
                if (active && b.gameObject.activeInHierarchy)
                {
                    if (!b.awakened) { if (InFrame || !pendingAwake.Contains(b)) AwakeNow(b); }
                    else if (b.enabled && !b.enableCalled) { b.enableCalled = true; CallLifecycle(b, "OnEnable"); }
                }
                else if (!active && b.enableCalled)
                {
                    b.enableCalled = false;
                    CallLifecycle(b, "OnDisable");
                    routines.RemoveAll(r => r.owner == b);
                }
            }
        }

        internal static void EnabledChanged(Behaviour c, bool enabled)
        {
            if (!(c is MonoBehaviour b) || !b.awakened || !b.gameObject.activeInHierarchy) return;
            if (enabled && !b.enableCalled) { b.enableCalled = true; CallLifecycle(b, "OnEnable"); }
            else if (!enabled && b.enableCalled) { b.enableCalled = false; CallLifecycle(b, "OnDisable"); }
        }

        // ---- messages ----

        internal static bool IsNamed(Type t, string name)
        {
            for (; t != null; t = t.BaseType) if (t.Name == name || t.FullName == name) return true;
            return false;
        }

        static IEnumerable<MethodInfo> MethodsNamed(Type type, string name)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name) yield return m;
        }

        internal static MethodInfo FindMethod(Type type, string name, object value, bool hasValue)
        {
            MethodInfo none = null;
            foreach (var m in MethodsNamed(type, name))
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) none ??= m;
                else if (ps.Length == 1 && hasValue && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
                    return m;
            }
            return none;
        }

        /// <summary>Unity's SendMessage: every behaviour of the object with a method of that name that takes the value.</summary>
        internal static bool Send(GameObject go, string method, object value, bool hasValue, SendMessageOptions options)
        {
            bool received = false;
            if (go != null && !go.destroyed && go.activeInHierarchy)
                foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.destroyed) continue;
                    var m = FindMethod(b.GetType(), method, value, hasValue);
                    if (m == null) continue;
                    received = true;
                    Call(b, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver!" + (hasValue && value != null ? " (argument " + value.GetType().Name + ")" : ""));
            return received;
        }

        static void CallLifecycle(MonoBehaviour b, string name)
        {
            if (!lifecycle.TryGetValue((b.GetType(), name), out var m))
                lifecycle[(b.GetType(), name)] = m = MethodsNamed(b.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m != null) Call(b, m, null);
        }

        static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(b, args);
                if (result is IEnumerator e && typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) StartRoutine(b, e, m.Name);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
        }

        // ---- coroutines ----

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator e, string name)
        {
            var r = new Routine { owner = owner, methodName = name, root = e };
            r.stack.Push(e);
            if (!owner.gameObject.activeInHierarchy) { Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!"); r.handle.done = true; return r.handle; }
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        internal static void StopRoutines(MonoBehaviour owner, object which)
        {
            foreach (var r in routines.Where(r => r.owner == owner && (which == null || Equals(r.methodName, which) || r.root == which)).ToList())
            { r.handle.done = true; routines.Remove(r); }
        }

        static bool Ready(Routine r)
        {
            switch (r.wait)
            {
                case WaitForSeconds _: return Time.time >= r.waitUntil - 1e-5f;
                case WWW w: return w.isDone;
                case Coroutine c: return c.done;
                // Any other yielded value, such as WaitForEndOfFrame or WaitForFixedUpdate,
                // resumes at the next frame's coroutine step after Update, unlike Unity, which
                // resumes them at the end of the same frame or after a fixed step.
                default: return true;
            }
        }

        static void RunRoutines()
        {
            foreach (var r in routines.ToList())
            {
                if (!routines.Contains(r)) continue;
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); r.handle.done = true; continue; }
                if (Ready(r)) Step(r);
            }
        }

        static void Step(Routine r)
        {
            while (true)
            {
                if (r.stack.Count == 0) { routines.Remove(r); r.handle.done = true; return; }
                IEnumerator top = r.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); routines.Remove(r); r.handle.done = true; return; }
                if (!routines.Contains(r)) return;
                if (!more) { r.stack.Pop(); r.wait = null; continue; }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.wait = y;
                if (y is WaitForSeconds s) r.waitUntil = Time.time + s.seconds;
                return;
            }
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate) =>
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + delay, rate = rate });
        internal static void CancelInvokes(MonoBehaviour owner, string method) => invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        internal static bool IsInvoking(MonoBehaviour owner, string method) => invokes.Any(i => i.owner == owner && (method == null || i.method == method));

        static void RunInvokes()
        {
            foreach (var i in invokes.ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (Time.time < i.time - 1e-5f || !i.owner.gameObject.activeInHierarchy) continue;
                if (i.rate > 0) i.time += i.rate; else invokes.Remove(i);
                var m = MethodsNamed(i.owner.GetType(), i.method).FirstOrDefault(x => x.GetParameters().Length == 0);
                if (m == null) { Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called."); invokes.Remove(i); }
                else Call(i.owner, m, null);
            }
        }

        // ---- destroy, instantiate, levels ----

        internal static void ScheduleDestroy(Object obj, float delay) => destroys.Add((obj, Time.time + delay));

        static void EndOfFrame()
        {
            foreach (var d in destroys.ToList())
                if (Time.time >= d.time - 1e-5f) { destroys.Remove(d); DestroyNow(d.obj); }
            if (pendingLevel != null) LoadNow();
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject go)
            {
                foreach (var t in go.transform.SelfAndDescendants().Reverse().ToList())
                {
                    foreach (var c in t.gameObject.components.ToList()) DestroyComponent(c);
                    t.gameObject.destroyed = true;
                    objects.Remove(t.gameObject);
                }
                go.transform.parentT?.children.Remove(go.transform);
            }
            else if (obj is Transform tr) DestroyNow(tr.gameObject);
            else if (obj is Component c) { DestroyComponent(c); c.gameObject.components.Remove(c); }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour b)
            {
                if (b.enableCalled) { b.enableCalled = false; CallLifecycle(b, "OnDisable"); }
                if (b.awakened) CallLifecycle(b, "OnDestroy");
                routines.RemoveAll(r => r.owner == b);
                invokes.RemoveAll(i => i.owner == b);
                pendingAwake.Remove(b);
            }
            c.destroyed = true;
        }

        internal static void RequestLevel(object level) { pendingLevel = level; Application.isLoadingLevel = true; }

        static void LoadNow()
        {
            object level = pendingLevel;
            pendingLevel = null;
            string name; int index;
            // An index outside Levels loads a level named "Level" plus the index, and an unknown
            // name is appended to Levels and loaded, unlike Unity, which logs an error and loads
            // nothing for a scene not in the build.
            if (level is int i) { index = i; name = i >= 0 && i < Levels.Count ? Levels[i] : "Level" + i; }
            else { name = (string)level; index = Levels.IndexOf(name); if (index < 0) { Levels.Add(name); index = Levels.Count - 1; } }
            foreach (var go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(go);
            destroys.RemoveAll(d => d.obj.destroyed);
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            Time.LevelLoaded();
            LevelBuilder?.Invoke(name, index);
            Application.isLoadingLevel = false;
            foreach (var go in objects.ToList()) Send(go, "OnLevelWasLoaded", index, true, SendMessageOptions.DontRequireReceiver);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            if (original is Component comp)
            {
                var copy = (GameObject)Clone(comp.gameObject, position, rotation);
                return copy.components[comp.gameObject.components.IndexOf(comp)];
            }
            if (!(original is GameObject source)) return original;

            var map = new Dictionary<object, object>();
            GameObject result = CopyTree(source, map);
            result.name = source.name + "(Clone)";
            result.isPrefab = false;
            if (position.HasValue) result.transform.localPosition = position.Value;
            if (rotation.HasValue) result.transform.localRotation = rotation.Value;
            foreach (var pair in map)
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            foreach (var pair in map)
                if (pair.Value is Component c) c.AfterClone();
            foreach (var c in map.Values.OfType<MonoBehaviour>().ToList()) ComponentAdded(c);
            return result;
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeSelfFlag = source.activeSelfFlag;
            map[source] = go;
            map[source.transform] = go.transform;
            Transform st = source.transform, dt = go.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            foreach (var c in source.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.owner = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in st.children)
            {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentT = dt;
                dt.children.Add(cc.transform);
            }
            return go;
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            if (from is Transform) return;
            bool engine = from.GetType().Assembly == typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = engine || (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly;
                    if (serialized) f.SetValue(to, CopyValue(f.GetValue(from), map, engine));
                }
            if (from is Behaviour fb) ((Behaviour)to).enabled = fb.enabled;
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool shallow)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            if (shallow || v is string || v.GetType().IsPrimitive || v.GetType().IsEnum) return v;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(CopyValue(a.GetValue(i), map, false), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (var e in list) copy.Add(CopyValue(e, map, false));
                return copy;
            }
            Type type = v.GetType();
            // A value of a class not marked serializable is shared by reference with the clone,
            // unlike Unity, whose Instantiate does not copy such a field and leaves the clone's
            // own value.
            if (type.IsValueType || !type.IsSerializable) return v;
            object clone = Activator.CreateInstance(type, true);
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsNotSerialized) f.SetValue(clone, CopyValue(f.GetValue(v), map, false));
            return clone;
        }
    }

    internal interface IAnimated { void Advance(float dt); }
}
