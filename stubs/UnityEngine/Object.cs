// Unity engine stand-in: Object, GameObject, Component, Behaviour, Transform and RectTransform with the
// object life cycle (Awake/OnEnable on activation, OnDisable, OnDestroy), Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        [NonSerialized] internal int id = ++nextId;
        [NonSerialized] internal bool destroyed;
        [NonSerialized] string objName;
        public virtual string name { get => objName; set => objName = value; }
        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => id;
        public static bool operator ==(Object a, Object b)
        {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t)
        {
            if (obj is null || obj.destroyed) return;
            Host.destroyQueue.Add((obj, Host.now + t));
        }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? (target as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type t)
        {
            foreach (var g in Host.AllObjects())
                if (g.activeInHierarchy)
                    foreach (var c in g.components) if (t.IsInstanceOfType(c) && !c.destroyed && (c is not Behaviour b || b.enabled)) return c;
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, false, (position, rotation));
        public static Object Instantiate(Object original) => Clone(original, null, false, null);

        static Object Clone(Object original, Transform parent, bool stay, (Vector3, Quaternion)? pose)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null)
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                Copier.CopyFields(original, copy, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CloneTree(src, map);
            foreach (var kv in map) if (kv.Key is Component sc) Copier.CopyFields(sc, kv.Value, map);
            root.name = src.name + "(Clone)";
            root.transform.SetLocal(src.transform);
            if (pose.HasValue) { root.transform.localPosition = pose.Value.Item1; root.transform.localRotation = pose.Value.Item2; stay = true; }
            if (parent != null) root.transform.SetParent(parent, stay);
            if (root.prefab)
            {
                Host.MarkScene(root);
                if (root.transform.parentT == null) Host.roots.Add(root);
                Host.Wake(root);
            }
            return map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, src.transform is RectTransform, true);
            g.activeSelf = src.activeSelf; g.tag = src.tag; g.placeholder = src.placeholder;
            map[src] = g; map[src.transform] = g.transform;
            foreach (var c in src.components)
                if (c is not Transform)
                {
                    var nc = (Component)Activator.CreateInstance(c.GetType(), true);
                    g.Attach(nc);
                    map[c] = nc;
                }
            foreach (var child in src.transform.children)
            {
                var cg = CloneTree(child.gameObject, map);
                cg.transform.SetLocal(child);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
            }
            return g;
        }
    }

    static class Copier
    {
        static readonly Assembly engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> cache = new();

        internal static bool IsEngine(Type t) => t.Assembly == engine || t.Assembly.GetName().Name == "Assembly-CSharp-firstpass";

        static FieldInfo[] Fields(Type t)
        {
            if (cache.TryGetValue(t, out var f)) return f;
            var list = new List<FieldInfo>();
            for (Type b = t; b != null && b != typeof(Object); b = b.BaseType)
                foreach (var fi in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (fi.IsDefined(typeof(NonSerializedAttribute)) || fi.IsInitOnly) continue;
                    bool engineType = IsEngine(b) && b != typeof(MonoBehaviour);
                    if (engineType || fi.IsPublic || fi.IsDefined(typeof(SerializeField))) list.Add(fi);
                }
            return cache[t] = list.ToArray();
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            bool eng = IsEngine(src.GetType());
            foreach (var f in Fields(src.GetType()))
                if (eng || Serializable(f.FieldType)) f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, eng));
        }

        static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(Events.UnityEvent).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (t.Namespace == "UnityEngine" && t.IsValueType) return true;
            return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t) && t.Namespace?.StartsWith("System") != true;
        }

        internal static object CopyValue(object v, Type t, Dictionary<Object, Object> map, bool shallow)
        {
            if (v == null) return null;
            if (v is Object o) return map != null && map.TryGetValue(o, out var m) ? m : o;
            Type vt = v.GetType();
            if (vt.IsValueType || v is string) return v;
            if (v is Events.UnityEvent ev) return ev.CopyWith(map);
            if (v is Array a)
            {
                var na = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), vt.GetElementType(), map, shallow), i);
                return na;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(vt);
                foreach (var e in (IList)v) nl.Add(CopyValue(e, vt.GetGenericArguments()[0], map, shallow));
                return nl;
            }
            if (shallow || !vt.IsDefined(typeof(SerializableAttribute), false)) return v;
            var copy = Activator.CreateInstance(vt, true);
            CopyFields(v, copy, map);
            return copy;
        }
    }

    public class GameObject : Object
    {
        [NonSerialized] internal List<Component> components = new();
        [NonSerialized] internal bool prefab, placeholder, keep;
        [NonSerialized] internal bool activeSelfField = true;
        /// <summary>
        /// Any string is accepted as a tag; Unity throws for a tag not defined in the Tag Manager.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, false) { Register(); }
        public GameObject(string name, params Type[] types) : this(name, types.Contains(typeof(RectTransform)), false)
        {
            Register();
            foreach (var t in types) if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }
        internal GameObject(string name, bool rect, bool prefab)
        {
            this.name = name; this.prefab = prefab;
            Attach(rect ? new RectTransform() : new Transform());
        }
        void Register() => Host.roots.Add(this);

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf { get => activeSelfField; internal set => activeSelfField = value; }
        public bool activeInHierarchy
        {
            get { for (Transform t = transform; t != null; t = t.parentT) if (!t.gameObject.activeSelfField) return false; return !destroyed; }
        }
        public void SetActive(bool value)
        {
            if (activeSelfField == value || destroyed) return;
            bool was = activeInHierarchy;
            activeSelfField = value;
            if (prefab) return;
            if (!was && activeInHierarchy) Host.Wake(this);
            else if (was && !activeInHierarchy) Host.Sleep(this);
        }

        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour mb) Host.behaviours.Add(mb);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (t == typeof(RectTransform)) { MakeRect(); return transform; }
            if (typeof(EventSystems.UIBehaviour).IsAssignableFrom(t)) MakeRect();
            // RequireComponent is not read here, so required components are not added first as
            // Unity adds them.
            var c = (Component)Activator.CreateInstance(t, true);
            Attach(c);
            if (c is MonoBehaviour mb && !prefab && activeInHierarchy) Host.WakeOne(mb);
            return c;
        }

        internal void MakeRect()
        {
            if (transform is RectTransform) return;
            Transform old = transform; var r = new RectTransform { go = this };
            r.SetLocal(old);
            r.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = r;
            r.children = old.children;
            foreach (var ch in r.children) ch.parentT = r;
            components[0] = r;
            old.destroyed = true;
        }

        static bool AutoAdd(Type t) => Copier.IsEngine(t) && !t.IsAbstract && t.IsSubclassOf(typeof(Component)) && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(EventSystems.UIBehaviour);

        public Component GetComponent(Type t)
        {
            foreach (var c in components) if (t.IsInstanceOfType(c) && !c.destroyed) return c;
            // A placeholder object adds a missing concrete engine component on request instead of
            // failing; Unity returns null.
            if (placeholder && AutoAdd(t)) return AddComponent(t);
            return null;
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() => components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            foreach (var g in Tree(includeInactive))
                foreach (var c in g.components) if (c is T t && !c.destroyed) return t;
            // Falls back to the auto-adding lookup on placeholder objects; Unity returns null when
            // nothing matches.
            return placeholder ? GetComponent<T>() : default;
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) =>
            Tree(includeInactive).SelectMany(g => g.components).Where(c => c is T && !c.destroyed).Cast<T>().ToArray();
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parentT)
                if (t.gameObject.activeInHierarchy) foreach (var c in t.gameObject.components) if (c is T r && !c.destroyed) return r;
            return default;
        }
        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeSelfField) yield break;
            yield return this;
            foreach (var ch in transform.children.ToArray())
                foreach (var g in ch.gameObject.Tree(includeInactive)) yield return g;
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Host.Message(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            var found = Host.FindActive(name);
            if (found != null) return found;
            string[] parts = name.TrimStart('/').Split('/');
            // When no active object matches, a placeholder root and placeholder children for the
            // rest of the path are made and returned; Unity returns null.
            var g = new GameObject(parts[0]) { placeholder = true };
            return parts.Length == 1 ? g : g.transform.Find(string.Join("/", parts.Skip(1))).gameObject;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go?.name; set { if (go != null) go.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (this is MonoBehaviour mb && go != null && !go.prefab && !destroyed) Host.EnableChanged(mb);
            }
        }
        public bool isActiveAndEnabled => m_Enabled && go != null && go.activeInHierarchy;
    }

    public class Transform : Component, IEnumerable
    {
        [NonSerialized] internal Transform parentT;
        [NonSerialized] internal List<Transform> children = new();
        Vector3 lp, ls = Vector3.one;
        Quaternion lr = Quaternion.identity;

        internal void SetLocal(Transform o) { lp = o.lp; lr = o.lr; ls = o.ls; }
        public Vector3 localPosition { get => lp; set => lp = value; }
        public Quaternion localRotation { get => lr; set => lr = value; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 position
        {
            get => parentT == null ? lp : parentT.TransformPoint(lp);
            set => lp = parentT == null ? value : parentT.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentT == null ? lr : parentT.rotation * lr;
            set => lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls);
        public Vector3 forward => rotation * Vector3.forward;

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 r = lp + lr * Vector3.Scale(ls, p);
            return parentT == null ? r : parentT.TransformPoint(r);
        }
        public Vector3 InverseTransformPoint(Vector3 w)
        {
            Vector3 l = parentT == null ? w : parentT.InverseTransformPoint(w);
            Vector3 d = Quaternion.Inverse(lr) * (l - lp);
            return new Vector3(ls.x == 0 ? 0 : d.x / ls.x, ls.y == 0 ? 0 : d.y / ls.y, ls.z == 0 ? 0 : d.z / ls.z);
        }
        public void Translate(Vector3 d, Space space) => position += space == Space.World ? d : rotation * d;
        public void Rotate(float x, float y, float z) => lr = lr * Quaternion.Euler(x, y, z);

        public Transform parent { get => parentT; set => SetParent(value, true); }
        public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int i) => children[i];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        public void SetSiblingIndex(int i)
        {
            var list = parentT?.children;
            if (list == null) return;
            list.Remove(this); list.Insert(Math.Clamp(i, 0, list.Count), this);
        }

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p is not null && p.destroyed) p = null;
            if (p == parentT) return;
            for (Transform t = p; t != null; t = t.parentT)
                if (t == this) { Debug.LogError("Cannot make " + name + " a child of itself."); return; }
            Vector3 wp = position, wsc = lossyScale; Quaternion wr = rotation;
            bool was = !go.prefab && go.activeInHierarchy;
            if (parentT != null) parentT.children.Remove(this); else Host.roots.Remove(go);
            parentT = p;
            if (p != null) p.children.Add(this);
            bool prefab = p != null ? p.go.prefab : go.prefab;
            if (p == null && !prefab) Host.roots.Add(go);
            if (prefab != go.prefab) { if (prefab) Host.MarkPrefab(go); else Host.MarkScene(go); }
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                ls = new Vector3(ps.x == 0 ? 0 : wsc.x / ps.x, ps.y == 0 ? 0 : wsc.y / ps.y, ps.z == 0 ? 0 : wsc.z / ps.z);
            }
            if (go.prefab) return;
            bool now = go.activeInHierarchy;
            if (!was && now) Host.Wake(go); else if (was && !now) Host.Sleep(go);
        }

        public Transform Find(string path)
        {
            Transform t = this;
            foreach (var part in path.Split('/'))
            {
                if (part.Length == 0) continue;
                Transform next = t.children.FirstOrDefault(c => c.go.name == part && !c.destroyed);
                if (next == null)
                {
                    // Under a placeholder, each missing path segment becomes a new placeholder
                    // child, woken unless it is in a prefab; Unity returns null for a missing
                    // child.
                    if (!go.placeholder) return null;
                    var g = new GameObject(part, t is RectTransform, go.prefab) { placeholder = true };
                    g.transform.parentT = t; t.children.Add(g.transform);
                    if (!go.prefab) Host.Wake(g);
                    next = g.transform;
                }
                t = next;
            }
            return t;
        }

        internal string Path() => parentT == null ? go.name : parentT.Path() + "/" + go.name;
    }

    public enum Space { World, Self }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100), anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
        /// <summary>
        /// Built from sizeDelta and pivot only; Unity also adds the anchor spread times the
        /// parent's size, so stretched anchors give a different rect here.
        /// </summary>
        public Rect rect => new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y);
    }
}
