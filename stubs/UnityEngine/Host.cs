// Unity engine stand-in: the host's side of the engine (player loop, scenes, pointer input, texts on screen),
// plus Time and Input that the loop drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class Host
    {
        public static float FrameTime = 0.05f;
        public static string PersistentDataPath = System.IO.Path.Combine(AppContext.BaseDirectory, "persistent");

        internal static List<GameObject> roots = new();
        internal static List<MonoBehaviour> behaviours = new();
        internal static List<(Object obj, double due)> destroyQueue = new();
        internal static List<Coroutine> coroutines = new();
        internal static List<Inv> invokes = new();
        static List<Action> posted = new();
        static readonly Dictionary<string, Action> scenes = new();
        internal static string pendingScene;
        internal static bool loading;
        internal static HashSet<UI.Graphic> dirty = new();
        internal static double now;
        internal static int frame;

        internal class Inv { public MonoBehaviour owner; public string name; public double due; public float rate; public bool cancelled; }

        public static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); destroyQueue.Clear(); coroutines.Clear(); invokes.Clear(); posted.Clear(); dirty.Clear();
            pendingScene = null; loading = false; now = 0; frame = 0;
            Input.Clear();
            Resources.cache.Clear();
        }

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        public static void LoadScene(string name)
        {
            pendingScene = null;
            if (!scenes.TryGetValue(name, out var build)) { Debug.LogError("Scene '" + name + "' couldn't be loaded."); return; }
            foreach (var r in roots.ToArray()) if (!r.keep) DestroyNow(r);
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var r in roots.ToArray()) Wake(r);
        }

        public static void Post(Action action) => posted.Add(action);

        public static void Frame()
        {
            frame++;
            now += (double)(decimal)FrameTime;
            var acts = posted.ToArray(); posted.Clear();
            foreach (var a in acts) Guard(a);
            var list = behaviours.ToArray();
            foreach (var mb in list) TryStart(mb);
            // FixedUpdate runs exactly once per Frame here, in step with Update, whereas Unity
            // runs it on its own fixed timestep, so zero or several times within one rendered
            // frame.
            foreach (var mb in list) Tick(mb, "FixedUpdate");
            foreach (var mb in list) { TryStart(mb); Tick(mb, "Update"); }
            RunCoroutines();
            RunInvokes();
            foreach (var mb in behaviours.ToArray()) Tick(mb, "LateUpdate");
            var dl = dirty.ToArray(); dirty.Clear();
            foreach (var g in dl) if (!g.destroyed && g.isActiveAndEnabled) Guard(g.Rebuild);
            foreach (var d in destroyQueue.ToArray())
                if (d.due <= now + 1e-6) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            behaviours.RemoveAll(b => b.destroyed);
            if (pendingScene != null) LoadScene(pendingScene);
        }

        public static void Wait(float seconds)
        {
            double end = now + seconds - 1e-4;
            while (now < end) Frame();
        }

        public static GameObject Find(string path)
        {
            var all = AllObjects().ToList();
            return all.FirstOrDefault(g => g.transform.Path() == path)
                ?? all.FirstOrDefault(g => g.name == path || g.transform.Path().EndsWith("/" + path));
        }

        public static bool Tap(string path) => Press(path, 0);
        public static bool Hold(string path, float seconds) => Press(path, seconds);

        static bool Press(string path, float seconds)
        {
            var g = Find(path);
            if (g != null && !g.activeInHierarchy) g = AllObjects().FirstOrDefault(o => o.activeInHierarchy && (o.transform.Path() == path || o.name == path || o.transform.Path().EndsWith("/" + path))) ?? g; // a tap reaches active objects only
            if (g == null || !g.activeInHierarchy) return false;
            var es = EventSystem.current;
            var ev = new PointerEventData(es);
            var sel = Handler<UI.Selectable>(g);
            es.SetSelectedGameObject(sel != null && sel.interactable ? sel.gameObject : null);
            Input.Press(true);
            // Mouse messages go straight to the found object, and pointer events to the first
            // handler up its parents, with no raycast, so unlike Unity no collider, graphic or
            // raycaster is needed for them to arrive.
            Message(g, "OnMouseEnter", null);
            Send<IPointerDownHandler>(g, h => h.OnPointerDown(ev));
            Message(g, "OnMouseDown", null);
            double end = now + Math.Max(seconds, FrameTime) - 1e-4;
            while (now < end) Frame();
            Input.Press(false);
            Send<IPointerUpHandler>(g, h => h.OnPointerUp(ev));
            Message(g, "OnMouseUp", null);
            if (g.activeInHierarchy)
            {
                Message(g, "OnMouseUpAsButton", null);
                Send<IPointerClickHandler>(g, h => h.OnPointerClick(ev));
            }
            Send<IPointerExitHandler>(g, h => h.OnPointerExit(ev));
            Message(g, "OnMouseExit", null);
            Frame();
            Input.Clear();
            return true;
        }

        static T Handler<T>(GameObject g) where T : class
        {
            for (Transform t = g.transform; t != null; t = t.parentT)
                foreach (var c in t.gameObject.components)
                    if (c is T h && !c.destroyed && (c is not Behaviour b || b.enabled)) return h;
            return null;
        }

        static void Send<T>(GameObject g, Action<T> call) where T : class
        {
            var first = Handler<T>(g) as Component;
            if (first == null || !first.gameObject.activeInHierarchy) return;
            foreach (var c in first.gameObject.components.ToArray())
                if (c is T h && !c.destroyed && (c is not Behaviour b || b.enabled)) Guard(() => call(h));
        }

        public static List<string> Show(string path = null)
        {
            var res = new List<string>();
            IEnumerable<GameObject> objs;
            if (path == null) objs = roots.ToArray().SelectMany(r => r.Tree(false));
            else { var g = Find(path); objs = g == null ? Enumerable.Empty<GameObject>() : g.Tree(false); }
            foreach (var g in objs)
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.components)
                {
                    if (c.destroyed || c is Behaviour b && !b.enabled) continue;
                    string text = c is UI.Text t ? t.text : c is TextMesh tm ? tm.text : null;
                    if (text == null && c is not UI.Text && c is not TextMesh)
                    {
                        var p = c.GetType().GetProperty("text", BindingFlags.Public | BindingFlags.Instance);
                        if (p == null || p.PropertyType != typeof(string) || !p.CanRead) continue;
                        text = (string)p.GetValue(c);
                    }
                    res.Add(g.transform.Path() + ": " + text);
                }
            }
            return res;
        }

        public static void Quit()
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && !mb.go.prefab) Tick(mb, "OnApplicationQuit", false);
        }

        // ---- life cycle ----
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();

        internal static MethodInfo Method(Type t, string name, object arg = null, bool withArg = false)
        {
            if (!withArg && methods.TryGetValue((t, name), out var m)) return m;
            MethodInfo zero = null, one = null;
            for (Type b = t; b != null && zero == null && one == null; b = b.BaseType)
                foreach (var mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    var ps = mi.GetParameters();
                    if (ps.Length == 0) zero ??= mi;
                    else if (ps.Length == 1 && withArg && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg))) one ??= mi;
                }
            m = arg != null ? one ?? zero : zero ?? one;
            if (!withArg) methods[(t, name)] = m;
            return m;
        }

        internal static object Call(object target, MethodInfo m, object arg = null)
        {
            try { return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        static void Guard(Action a)
        {
            try { a(); } catch (Exception e) { Debug.LogException(e); }
        }

        internal static bool Message(GameObject g, string name, object arg)
        {
            if (g == null || !g.activeInHierarchy) return false;
            bool any = false;
            foreach (var c in g.components.ToArray())
            {
                if (c is not MonoBehaviour mb || c.destroyed) continue;
                var m = Method(c.GetType(), name, arg, true);
                if (m == null) continue;
                any = true;
                Call(mb, m, arg);
            }
            return any;
        }

        static void Tick(MonoBehaviour mb, string name, bool needLive = true)
        {
            if (needLive && (mb.destroyed || !mb.started || !mb.enabled || mb.go.prefab || !mb.go.activeInHierarchy)) return;
            var m = Method(mb.GetType(), name);
            if (m != null) Call(mb, m);
        }

        static void TryStart(MonoBehaviour mb)
        {
            if (mb.started || !mb.awoken || mb.destroyed || !mb.enabled || mb.go.prefab || !mb.go.activeInHierarchy) return;
            mb.started = true;
            var m = Method(mb.GetType(), "Start");
            if (m != null && Call(mb, m) is IEnumerator e) mb.StartCoroutine(e);
        }

        internal static void WakeOne(MonoBehaviour mb)
        {
            if (loading || mb.destroyed || mb.go.prefab || !mb.go.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                var m = Method(mb.GetType(), "Awake");
                if (m != null) Call(mb, m);
            }
            if (mb.enabled && !mb.onEnable && !mb.destroyed && mb.go.activeInHierarchy)
            {
                mb.onEnable = true;
                var m = Method(mb.GetType(), "OnEnable");
                if (m != null) Call(mb, m);
            }
        }

        internal static void Wake(GameObject g)
        {
            if (loading || g.prefab || !g.activeInHierarchy) return;
            foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb) WakeOne(mb);
            foreach (var ch in g.transform.children.ToArray()) Wake(ch.gameObject);
        }

        internal static void Sleep(GameObject g)
        {
            foreach (var c in g.components.ToArray())
                if (c is MonoBehaviour mb)
                {
                    StopCo(co => co.owner == mb);
                    if (mb.onEnable) Disable(mb);
                }
            foreach (var ch in g.transform.children.ToArray()) if (ch.gameObject.activeSelf) Sleep(ch.gameObject);
        }

        static void Disable(MonoBehaviour mb)
        {
            mb.onEnable = false;
            var m = Method(mb.GetType(), "OnDisable");
            if (m != null) Call(mb, m);
        }

        internal static void EnableChanged(MonoBehaviour mb)
        {
            if (!mb.go.activeInHierarchy) return;
            if (mb.enabled) WakeOne(mb);
            else if (mb.onEnable) Disable(mb);
        }

        internal static void MarkScene(GameObject g) { foreach (var x in g.Tree(true)) x.prefab = false; }
        internal static void MarkPrefab(GameObject g) { foreach (var x in g.Tree(true)) x.prefab = true; }

        internal static IEnumerable<GameObject> AllObjects() => roots.ToArray().SelectMany(r => r.Tree(true));

        internal static GameObject FindActive(string path)
        {
            // Stripping leading slashes means '/Name' matches an active Name at any depth here,
            // while in Unity's GameObject.Find a leading slash limits the match to root objects.
            path = path.TrimStart('/');
            string last = path.Substring(path.LastIndexOf('/') + 1);
            GameObject ph = null;
            foreach (var g in AllObjects())
                if (g.name == last && g.activeInHierarchy && (last == path || ("/" + g.transform.Path()).EndsWith("/" + path)))
                {
                    if (!g.placeholder) return g;
                    ph ??= g;
                }
            return ph;
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject g)
            {
                if (g.prefab && g.transform.parentT == null && Resources.cache.ContainsValue(g)) { Debug.LogError("Destroying assets is not permitted."); return; }
                var tree = g.Tree(true).ToList();
                var mbs = tree.SelectMany(x => x.components).OfType<MonoBehaviour>().ToList();
                foreach (var mb in mbs) if (mb.onEnable && !mb.destroyed) Disable(mb);
                foreach (var mb in mbs) Kill(mb);
                foreach (var x in tree) { x.destroyed = true; foreach (var c in x.components) c.destroyed = true; }
                var t = g.transform;
                if (t.parentT != null) t.parentT.children.Remove(t); else roots.Remove(g);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c)
            {
                if (c is MonoBehaviour mb) { if (mb.onEnable) Disable(mb); Kill(mb); }
                c.destroyed = true;
                c.go.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void Kill(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            StopCo(co => co.owner == mb);
            if (mb.awoken) { var m = Method(mb.GetType(), "OnDestroy"); if (m != null) Call(mb, m); }
            mb.destroyed = true;
            foreach (var i in invokes) if (i.owner == mb) i.cancelled = true;
        }

        // ---- coroutines and invokes ----
        internal static Coroutine StartCo(MonoBehaviour owner, IEnumerator e, string method)
        {
            if (e == null) return null;
            if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, method = method };
            c.stack.Push(e);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCo(Predicate<Coroutine> which)
        {
            foreach (var c in coroutines) if (which(c)) c.done = true;
        }

        static void Step(Coroutine c)
        {
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) c.done = true;
                    continue;
                }
                object y = top.Current;
                c.frame = frame; c.wait = y;
                switch (y)
                {
                    case IEnumerator ie: c.stack.Push(ie); continue;
                    case Coroutine co: if (co.done) continue; c.kind = 2; return;
                    case WaitForSeconds w: c.kind = 1; c.until = now + w.seconds - 1e-6; return;
                    // Any other yielded value, null included, resumes the coroutine on the next
                    // Frame, so waits that Unity times to the end of the frame or to the next
                    // FixedUpdate all behave like yield return null here.
                    default: c.kind = 0; return;
                }
            }
        }

        static void RunCoroutines()
        {
            foreach (var c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                bool ready = c.frame < frame && c.kind switch
                {
                    0 => true,
                    1 => now >= c.until,
                    _ => ((Coroutine)c.wait).done
                };
                if (ready) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                for (int n = 0; n < 1000 && !i.cancelled && i.due <= now + 1e-6; n++)
                {
                    if (i.owner.destroyed) { i.cancelled = true; break; }
                    var m = Method(i.owner.GetType(), i.name);
                    if (m == null) { Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.name + " couldn't be called."); i.cancelled = true; break; }
                    if (i.rate > 0) i.due += i.rate; else i.cancelled = true;
                    Call(i.owner, m);
                }
            }
            invokes.RemoveAll(i => i.cancelled);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts exactly Host.FrameTime here (0.05 s unless changed), whereas Unity's
        /// deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => Host.FrameTime;
        public static float time => (float)Host.now;
    }

    public static class Input
    {
        static bool held;
        static int upFrame = -1;
        internal static void Press(bool down)
        {
            held = down;
            if (!down) upFrame = Host.frame + 1;
        }
        internal static void Clear() { held = false; upFrame = -1; }
        /// <summary>
        /// Always the middle of the screen in this stub, while Unity reports where the pointer
        /// really is.
        /// </summary>
        public static Vector3 mousePosition => new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        public static bool GetMouseButton(int button) => button == 0 && held;
        /// <summary>
        /// A Host press counts as one touch while held and for the single Frame after release
        /// (upFrame is the next frame number), which Press runs before clearing input, whereas
        /// Unity reports touches from the device.
        /// </summary>
        public static int touchCount => held || Host.frame == upFrame ? 1 : 0;
    }
}
