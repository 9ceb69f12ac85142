// Stand-in for the Unity engine's own part: the scene, the player loop, level loading, the
// serializer's defaults and Instantiate. Host is not Unity API; it is the hook the start (example/)
// and the tests drive the engine through: levels are registered as builders, frames are run, keys
// pressed and what the game prints goes to Output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity, FixedUpdate runs exactly once in every frame, even while Time.timeScale is 0,
    /// when Unity does not call it at all. Game time still advances by FrameTime times the time
    /// scale, so at a time scale of 0 it stands still.
    /// </summary>
    public static class Host
    {
        public const float FrameTime = 0.02f;

        /// <summary>Where Debug.Log, sounds, ads, the store and sign-in print their lines.</summary>
        public static Action<string> Output = Console.WriteLine;
        /// <summary>Exceptions thrown by the scripts' messages, logged and passed over as Unity does.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        public static bool QuitRequested { get; internal set; }

        static readonly Dictionary<int, (string name, Action build)> levels = new Dictionary<int, (string, Action)>();
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly HashSet<string> reported = new HashSet<string>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static List<GameObject> built;
        static int? pendingLevel;
        static long frameCount;
        internal static double time, levelLoadTime;

        /// <summary>A fresh world: every object, level, routine and service state is dropped.</summary>
        public static void Reset()
        {
            foreach (var o in objects) Kill(o);
            objects.Clear(); kept.Clear(); routines.Clear(); toDestroy.Clear(); levels.Clear(); reported.Clear();
            Errors.Clear(); keysDown.Clear();
            pendingLevel = null; built = null; QuitRequested = false; frameCount = 0;
            time = levelLoadTime = 0;
            Time.timeScale = 1f;
            Screen.orientation = ScreenOrientation.Portrait;
            AudioListener.volume = 1f;
            Application.loadedLevel = 0;
            Advertisements.Advertisement.Reset();
            Soomla.Store.StoreInventory.Reset();
            Soomla.Profile.ProfileEvents.cancel = Soomla.Profile.ProfileEvents.loginComplete = false;
        }

        public static void RegisterLevel(int index, string name, Action build) => levels[index] = (name, build);

        /// <summary>Loads a level at once (the engine's first load); scripts ask through Application.LoadLevel.</summary>
        public static void LoadLevel(int index)
        {
            foreach (var o in objects.ToList())
                if (!kept.Contains(Root(o))) { Kill(o); objects.Remove(o); }
            routines.RemoveAll(r => r.owner.destroyed);
            Application.loadedLevel = index;
            levelLoadTime = time;
            built = new List<GameObject>();
            levels[index].build();
            var fresh = built;
            built = null;
            foreach (var o in fresh.Where(o => !o.prefab))
                foreach (var c in o.components.ToList()) Serializer.Fill(c, 0);
            foreach (var o in fresh.Where(o => !o.prefab && o.transform.parent == null)) Wake(o);
            foreach (var b in Behaviours().ToList())
            {
                var m = Message(b.GetType(), "OnLevelWasLoaded");
                if (m != null) Call(b, m, m.GetParameters().Length == 1 ? new object[] { index } : null);
            }
        }

        internal static void RequestLevel(int index) => pendingLevel = index;

        /// <summary>
        /// An unknown level name makes First throw here. Unity instead logs an error and loads
        /// nothing.
        /// </summary>
        internal static int LevelIndex(string name) => levels.First(l => l.Value.name == name).Key;

        /// <summary>One frame: FixedUpdate, Update, the coroutines and Invokes that are due, then the animators.</summary>
        public static void Frame()
        {
            frameCount++;
            time += FrameTime * Time.timeScale;
            foreach (var name in new[] { "FixedUpdate", "Update" })
                foreach (var b in Behaviours().ToList())
                {
                    if (!Live(b)) continue;
                    if (!b.started)
                    {
                        b.started = true;
                        var start = Message(b.GetType(), "Start");
                        if (start != null) Call(b, start, null);
                        if (!Live(b)) continue;
                    }
                    var m = Message(b.GetType(), name);
                    if (m != null) Call(b, m, null);
                }
            foreach (var r in routines.ToList())
                if (!r.done && frameCount >= r.dueFrame && time >= r.dueAt - 1e-6) Step(r);
            routines.RemoveAll(r => r.done);
            foreach (var a in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Animator>()).ToList())
                if (a.enabled) a.Step();
            keysDown.Clear();
            foreach (var o in toDestroy.ToList()) DestroyNow(o);
            toDestroy.Clear();
            if (pendingLevel is int level) { pendingLevel = null; LoadLevel(level); }
        }

        /// <summary>Runs the game for that much game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !QuitRequested; i--) Frame();
        }

        /// <summary>The key is down during the next frame.</summary>
        public static void PressKey(KeyCode key) => keysDown.Add(key);

        /// <summary>Takes an object and its children out of the scene: a prefab, never updated or found.</summary>
        public static void MakePrefab(GameObject o)
        {
            foreach (var t in Tree(o)) { t.prefab = true; objects.Remove(t); }
        }

        /// <summary>Every object in the scene, parents before their children, in the order they were made.</summary>
        public static IEnumerable<GameObject> SceneObjects() =>
            objects.Where(o => o.transform.parent == null).ToList().SelectMany(Tree).Where(o => !o.destroyed);

        internal static IEnumerable<GameObject> Tree(GameObject o) =>
            new[] { o }.Concat(o.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        internal static void Print(string line) => Output?.Invoke(line);

        internal static void Register(GameObject o)
        {
            objects.Add(o);
            built?.Add(o);
        }

        internal static void Added(Component c)
        {
            Serializer.Fill(c, 0);
            if (built == null && !c.owner.prefab && c.owner.activeInHierarchy) Wake(c);
        }

        internal static GameObject Find(Func<GameObject, bool> match) =>
            objects.FirstOrDefault(o => !o.destroyed && o.activeInHierarchy && match(o));

        static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

        static IEnumerable<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());

        static bool Live(MonoBehaviour b) => !b.destroyed && !b.dying && b.enabled && !b.owner.prefab && b.owner.activeInHierarchy;

        // Awake (once) then OnEnable for every component of the object and its active children.
        static void Wake(GameObject o)
        {
            if (!o.activeInHierarchy || o.prefab) return;
            foreach (var c in o.components.ToList()) Wake(c);
            foreach (var child in o.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Wake(Component c)
        {
            if (!(c is MonoBehaviour b) || b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                var awake = Message(b.GetType(), "Awake");
                if (awake != null) Call(b, awake, null);
            }
            if (b.enabled && !b.destroyed && b.owner.activeInHierarchy) Send(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject o, bool nowActive)
        {
            if (built != null || o.prefab) return;
            if (nowActive) { Wake(o); return; }
            foreach (var t in Tree(o))
                foreach (var b in t.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.awoken && b.enabled) Send(b, "OnDisable");
                    StopRoutines(r => r.owner == b && r.iterator != null);
                }
        }

        internal static void EnabledChanged(MonoBehaviour b, bool enabled)
        {
            if (built != null || b.owner.prefab) return;
            if (enabled) Wake(b);
            else if (b.awoken) Send(b, "OnDisable");
        }

        internal static void KeepOnLoad(Object target)
        {
            var o = target as GameObject ?? (target as Component)?.gameObject;
            if (o != null) kept.Add(Root(o));
        }

        internal static void Destroy(Object target)
        {
            if (ReferenceEquals(target, null) || target.destroyed) return;
            target.dying = true;
            if (target is GameObject g) foreach (var t in Tree(g)) foreach (var c in t.components) c.dying = true;
            toDestroy.Add(target);
        }

        static void DestroyNow(Object target)
        {
            if (target.destroyed) return;
            if (target is Component c)
            {
                if (c is MonoBehaviour b && b.awoken && b.enabled && c.owner.activeInHierarchy) Send(b, "OnDisable");
                c.owner.components.Remove(c);
                c.destroyed = true;
                StopRoutines(r => r.owner == c);
                return;
            }
            var o = (GameObject)target;
            if (o.activeInHierarchy)
                foreach (var b in Tree(o).SelectMany(t => t.components.OfType<MonoBehaviour>()).ToList())
                    if (b.awoken && b.enabled) Send(b, "OnDisable");
            o.transform.SetParent(null);
            // Neither path sends OnDestroy, which Unity calls on each MonoBehaviour it destroys.
            foreach (var t in Tree(o).ToList()) { Kill(t); objects.Remove(t); }
        }

        static void Kill(GameObject o)
        {
            o.destroyed = true;
            kept.Remove(o);
            foreach (var c in o.components) c.destroyed = true;
            routines.RemoveAll(r => r.owner.owner == o);
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator iterator, string invoke, float delay)
        {
            var r = new Coroutine { owner = owner, iterator = iterator, invoke = invoke, dueAt = time + delay, dueFrame = frameCount + 1 };
            routines.Add(r);
            if (iterator != null) Step(r);
            return r;
        }

        internal static void StopRoutines(Predicate<Coroutine> match)
        {
            foreach (var r in routines.Where(r => match(r))) r.done = true;
        }

        static void Step(Coroutine r)
        {
            if (r.owner.destroyed) { r.done = true; return; }
            if (r.invoke != null)
            {
                r.done = true;
                // A method that is missing or takes parameters is passed over silently here,
                // whereas Unity logs an error for an Invoke it can't call.
                var m = r.owner.GetType().GetMethod(r.invoke, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                if (m != null) Call(r.owner, m, null);
                return;
            }
            bool more;
            try { more = r.iterator.MoveNext(); }
            catch (Exception e) { Report(r.owner, "coroutine", e); more = false; }
            if (!more) { r.done = true; return; }
            r.dueFrame = frameCount + 1;
            // Any yielded value other than WaitForSeconds resumes on the next frame. Yielding a
            // started Coroutine therefore does not wait for it to finish, unlike Unity.
            r.dueAt = r.iterator.Current is WaitForSeconds w ? time + w.seconds : 0;
        }

        static void Send(MonoBehaviour b, string name)
        {
            var m = Message(b.GetType(), name);
            if (m != null) Call(b, m, null);
        }

        static MethodInfo Message(Type type, string name)
        {
            if (!messages.TryGetValue((type, name), out var m))
            {
                for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= (name == "OnLevelWasLoaded" ? 1 : 0));
                messages[(type, name)] = m;
            }
            return m;
        }

        static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Report(b, m.Name, e.InnerException); }
        }

        internal static void Report(object b, string where, Exception e)
        {
            Errors.Add(e);
            var line = $"{e.GetType().Name}: {e.Message} ({b?.GetType().Name}.{where})";
            // Each distinct message line is printed only once until Reset, though every exception
            // still goes into Errors. Unity logs each one.
            if (reported.Add(line)) Print(line);
        }

        internal static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>();
            var copy = Copy(source, map);
            foreach (var c in map.Values.OfType<Component>().ToList()) Serializer.Remap(c, map);
            copy.SetActive(source.activeSelf);
            return (T)map[original];
        }

        static GameObject Copy(GameObject source, Dictionary<object, object> map)
        {
            // The copy keeps the source's name, where Unity appends (Clone).
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(false);
            copy.transform.sizeDelta = source.transform.sizeDelta;
            copy.transform.anchoredPosition = source.transform.anchoredPosition;
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, including private and non-serialized ones,
                // and shares [Serializable] class instances with the source. Unity's copy goes
                // through serialization, which resets non-serialized fields and gives the copy its
                // own instances.
                var cc = (Component)c.ShallowCopy();
                cc.owner = copy;
                cc.dying = false;
                if (cc is MonoBehaviour b) b.awoken = b.started = false;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (var child in source.transform.children)
            {
                var childCopy = Copy(child.gameObject, map);
                childCopy.transform.SetParent(copy.transform, false);
                childCopy.SetActive(child.gameObject.activeSelf);
            }
            return copy;
        }
    }
}
