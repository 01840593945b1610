// Stand-in for the Unity engine's player loop: the scene's root objects, the messages (Awake,
// OnEnable, Start, Update, OnDisable, OnDestroy, OnTriggerEnter2D, OnApplicationPause), Invoke and
// coroutines, deferred Destroy and the scene loads. The host calls Frame or Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        class Invocation { public MonoBehaviour mb; public string name; public float due, rate; }
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float due)> destroys = new List<(Object, float)>();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
        static int building;

        /// <summary>Objects created inside build get their Awake and OnEnable once it has run, as a loaded scene's do.</summary>
        public static void Build(Action build)
        {
            building++;
            try { build(); }
            finally { building--; }
            if (building == 0)
                foreach (var t in roots.ToArray()) Activate(t);
        }

        /// <summary>The scene's root objects.</summary>
        public static Transform[] Roots() { return roots.ToArray(); }

        /// <summary>A prefab: an object outside the scene that Instantiate copies; it is never awakened.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, false); }

        public static void Run(float seconds)
        {
            for (float end = Time.time + seconds - Time.deltaTime / 2; Time.time < end;) Frame();
        }

        public static void Frame()
        {
            Time.time += Time.deltaTime;
            Time.frameCount++;
            var all = Behaviours();
            foreach (var mb in all)
                if (mb.isActiveAndEnabled && !mb.started && mb.awoken) { mb.started = true; Call(mb, "Start"); }
            foreach (var mb in all)
                if (mb.isActiveAndEnabled && mb.started) Call(mb, "Update");
            RunInvokes();
            RunCoroutines();
            // Triggers are checked once a frame, after Update, Invoke and the coroutines, and
            // there is no FixedUpdate or LateUpdate, whereas Unity reports triggers from its
            // fixed-step physics, which runs before Update.
            Triggers();
            foreach (var d in destroys.ToArray())
                if (d.due <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
            // Preferences are written every frame and on pause here, while Unity writes them when
            // Save is called or when the application quits.
            PlayerPrefs.Save();
            SceneManager.LoadPending();
        }

        /// <summary>Sends OnApplicationPause(paused) to every active script, as leaving or returning to the app does.</summary>
        public static void Pause(bool paused)
        {
            foreach (var mb in Behaviours()) if (mb.isActiveAndEnabled) Call(mb, "OnApplicationPause", paused);
            PlayerPrefs.Save();
        }

        /// <summary>Destroys everything and forgets the scene and the loaded data, as a new start of the program.</summary>
        public static void Reset()
        {
            foreach (var t in roots.ToArray()) DestroyNow(t.gameObject);
            roots.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); touching.Clear();
            Time.time = 0;
            Time.frameCount = 0;
            SceneManager.Clear();
            Resources.UnloadAll();
        }

        static List<MonoBehaviour> Behaviours()
        {
            var l = new List<MonoBehaviour>();
            foreach (var t in roots.ToArray()) Collect(t, l);
            return l;
        }
        static void Collect(Transform t, List<MonoBehaviour> l)
        {
            if (!t.gameObject.activeSelf) return;
            foreach (var c in t.gameObject.components) if (c is MonoBehaviour) l.Add((MonoBehaviour)c);
            foreach (var c in t.children) Collect(c, l);
        }

        /// <summary>Calls the script's method of that name: taking arg, or none; without arg (Invoke, the messages) only a parameterless one.</summary>
        internal static object Call(MonoBehaviour mb, string name, object arg = null)
        {
            if (mb.destroyed) return null;
            var key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = mb.GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (var c in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (c.Name == name && c.GetParameters().Length <= (arg == null ? 0 : 1)) { m = c; break; }
                methods[key] = m;
            }
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Activate(Transform t)
        {
            if (building > 0 || !t.gameObject.activeInHierarchy) return;
            Wake(t);
        }
        static void Wake(Transform t)
        {
            if (!t.gameObject.activeSelf) return;
            foreach (var c in t.gameObject.components.ToArray()) Awaken(c);
            foreach (var c in t.children.ToArray()) Wake(c);
        }

        internal static void Awaken(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || building > 0 || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.enabled && !mb.enabledCalled && mb.gameObject.activeInHierarchy) { mb.enabledCalled = true; Call(mb, "OnEnable"); }
        }

        internal static void Deactivate(Transform t)
        {
            foreach (var c in t.gameObject.components.ToArray())
                if (c is MonoBehaviour && ((MonoBehaviour)c).enabledCalled) SetEnabled((MonoBehaviour)c, false);
            foreach (var c in t.children.ToArray()) Deactivate(c);
            coroutines.RemoveAll(r => r.owner.gameObject == t.gameObject);
        }

        internal static void SetEnabled(MonoBehaviour mb, bool value)
        {
            if (!mb.awoken) { Awaken(mb); return; }
            if (value == mb.enabledCalled) return;
            mb.enabledCalled = value;
            Call(mb, value ? "OnEnable" : "OnDisable");
        }

        internal static void ScheduleDestroy(Object obj, float t) { destroys.Add((obj, Time.time + t)); }

        static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject)
            {
                var go = (GameObject)obj;
                Deactivate(go.transform);
                DestroyTree(go.transform);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                roots.Remove(go.transform);
            }
            else if (obj is Component)
            {
                var c = (Component)obj;
                var mb = c as MonoBehaviour;
                if (mb != null && mb.enabledCalled) SetEnabled(mb, false);
                if (mb != null && mb.awoken) Call(mb, "OnDestroy");
                c.gameObject.components.Remove(c);
                Forget(c);
            }
            obj.destroyed = true;
        }
        static void DestroyTree(Transform t)
        {
            foreach (var c in t.children.ToArray()) DestroyTree(c);
            foreach (var c in t.gameObject.components.ToArray())
            {
                if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Call((MonoBehaviour)c, "OnDestroy");
                Forget(c);
                c.destroyed = true;
            }
            t.gameObject.destroyed = true;
        }
        static void Forget(Component c)
        {
            invokes.RemoveAll(i => i.mb == c);
            coroutines.RemoveAll(r => r.owner == c);
        }

        internal static void DestroyScene()
        {
            foreach (var t in roots.ToArray())
                if (!t.gameObject.keepOnLoad) DestroyNow(t.gameObject);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            invokes.Add(new Invocation { mb = mb, name = name, due = Time.time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            invokes.RemoveAll(i => i.mb == mb && (name == null || i.name == name));
        }
        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                for (int n = 0; n < 100 && i.due <= Time.time + 1e-4f && invokes.Contains(i); n++)
                {
                    if (i.rate < 0) invokes.Remove(i);
                    i.due += i.rate > 0 ? i.rate : Time.deltaTime;
                    Call(i.mb, i.name);
                }
            }
        }

        // ---- Coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var co = new Coroutine { owner = mb, routine = routine };
            coroutines.Add(co);
            Step(co);
            return co;
        }
        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
                if (coroutines.Contains(co) && co.Ready()) Step(co);
        }
        static void Step(Coroutine co)
        {
            if (!co.routine.MoveNext()) { coroutines.Remove(co); return; }
            var op = co.routine.Current as AsyncOperation;
            int frame = Time.frameCount;
            // Only an AsyncOperation is waited on; any other yielded value, including
            // WaitForSeconds or another coroutine, resumes the routine on the next frame, whereas
            // Unity waits out the seconds or until that coroutine finishes.
            co.wait = op != null ? () => op.isDone : () => Time.frameCount > frame;
        }

        // ---- 2D triggers ----
        static void Triggers()
        {
            var boxes = new List<BoxCollider2D>();
            foreach (var mb in roots.ToArray()) boxes.AddRange(mb.GetComponentsInChildren<BoxCollider2D>());
            boxes.RemoveAll(b => !b.enabled);
            var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            // Any two enabled boxes on different objects that start to overlap send
            // OnTriggerEnter2D both ways, with no Rigidbody2D or isTrigger needed and no exit or
            // stay message, unlike Unity.
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                    if (boxes[i].gameObject != boxes[j].gameObject && boxes[i].Overlaps(boxes[j])) now.Add((boxes[i], boxes[j]));
            var before = touching;
            touching = now;
            foreach (var p in now)
            {
                if (before.Contains(p)) continue;
                Send(p.Item1, p.Item2);
                Send(p.Item2, p.Item1);
            }
        }
        static void Send(BoxCollider2D self, BoxCollider2D other)
        {
            if (!self || !other || !self.enabled || !other.enabled) return;
            foreach (var mb in self.gameObject.GetComponents<MonoBehaviour>())
                if (mb.awoken) Call(mb, "OnTriggerEnter2D", other);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal Func<bool> wait;
        internal bool Ready() { return wait == null || wait(); }
    }

    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
