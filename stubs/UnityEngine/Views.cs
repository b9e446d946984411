// Unity engine stand-in: Resources.Load. A view file Resources/<path>.json becomes a prefab; anything else is a
// blank placeholder asset of the asked type.
// A view is one JSON object whose keys are object paths under the prefab root ("" is the root, named after the
// file; parents are made as needed, children in order of first mention). A value is a list of components, or
// {"active": false, "tag": "X", "components": [...]}. A component is a type name, or {"type": "T", "member": value, ...}
// setting fields/properties: plain values as JSON, vectors and colours as arrays, GameObject/Transform/Component
// members as a path inside the view, "res:<path>" as Resources.Load of the member's type, assets (Sprite, AudioClip,
// ...) by name, arrays and lists as JSON arrays. UnityEvent members (Button.onClick, ...) take
// [{"target": "<path>", "call": "<Component>.<Method>", "arg": value}].
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Untyped Load here always loads a GameObject, while Unity's untyped Resources.Load
        /// returns whatever asset is at the path.
        /// </summary>
        public static Object Load(string path) => Load(path, typeof(GameObject));
        public static Object Load(string path, Type type)
        {
            bool isGo = type == typeof(Object) || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type);
            string key = (isGo ? "" : type.FullName) + ":" + path, name = path.Substring(path.LastIndexOf('/') + 1);
            if (!cache.TryGetValue(key, out var o))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
                // A path with no view file gives a placeholder GameObject in this stub, unlike
                // Unity, which returns null when no asset is found.
                if (isGo) o = File.Exists(file) ? Views.Build(name, file) : new GameObject(name, false, true) { placeholder = true };
                else { o = (Object)Activator.CreateInstance(type, true); o.name = name; }
                cache[key] = o;
            }
            return typeof(Component).IsAssignableFrom(type) ? ((GameObject)o).GetComponent(type) : o;
        }
    }

    static class Views
    {
        static readonly Dictionary<string, Type> types = new();

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            foreach (var an in new[] { "Assembly-CSharp", "Assembly-CSharp-firstpass" })
                try { AppDomain.CurrentDomain.Load(an); } catch { }
            foreach (var a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                foreach (var x in all)
                    if ((x.Name == name || x.FullName == name) && (t == null || typeof(Component).IsAssignableFrom(x))) t = x;
            }
            if (t == null) throw new Exception("View: unknown type " + name);
            return types[name] = t;
        }

        internal static GameObject Build(string rootName, string file)
        {
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            var entries = doc.RootElement.EnumerateObject().ToList();
            bool ui = entries.Any(e => Components(e.Value).Any(c => IsUI(TypeName(c))));
            var root = new GameObject(rootName, ui, true);
            var pending = new List<(Component, JsonElement)>();
            var inactive = new List<GameObject>();
            foreach (var e in entries)
            {
                GameObject g = root;
                foreach (var part in e.Name.Split('/', StringSplitOptions.RemoveEmptyEntries))
                {
                    var next = g.transform.children.FirstOrDefault(c => c.gameObject.name == part);
                    if (next == null)
                    {
                        var ng = new GameObject(part, ui, true);
                        ng.transform.parentT = g.transform; g.transform.children.Add(ng.transform);
                        next = ng.transform;
                    }
                    g = next.gameObject;
                }
                if (e.Value.ValueKind == JsonValueKind.Object)
                {
                    if (e.Value.TryGetProperty("active", out var a) && !a.GetBoolean()) inactive.Add(g);
                    if (e.Value.TryGetProperty("tag", out var tg)) g.tag = tg.GetString();
                }
                foreach (var c in Components(e.Value))
                {
                    var type = FindType(TypeName(c));
                    if (type == typeof(RectTransform)) g.MakeRect();
                    Component comp = typeof(Transform).IsAssignableFrom(type) ? g.transform : g.AddComponent(type);
                    if (c.ValueKind == JsonValueKind.Object) pending.Add((comp, c));
                }
            }
            foreach (var (comp, c) in pending)
                foreach (var p in c.EnumerateObject())
                    if (p.Name != "type") Set(comp, p.Name, p.Value, root);
            foreach (var g in inactive) g.activeSelf = false;
            return root;
        }

        static IEnumerable<JsonElement> Components(JsonElement v) =>
            v.ValueKind == JsonValueKind.Array ? v.EnumerateArray() :
            v.ValueKind == JsonValueKind.Object && v.TryGetProperty("components", out var cs) ? cs.EnumerateArray() : Enumerable.Empty<JsonElement>();

        static string TypeName(JsonElement c) => c.ValueKind == JsonValueKind.String ? c.GetString() : c.GetProperty("type").GetString();

        static bool IsUI(string name)
        {
            var t = FindType(name);
            return t == typeof(RectTransform) || typeof(EventSystems.UIBehaviour).IsAssignableFrom(t);
        }

        static void Set(object target, string member, JsonElement v, GameObject root)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags f = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                var fi = t.GetField(member, f);
                if (fi != null) { fi.SetValue(target, Value(fi.FieldType, v, root, fi.GetValue(target))); return; }
                var pi = t.GetProperty(member, f);
                if (pi != null && pi.CanWrite) { pi.SetValue(target, Value(pi.PropertyType, v, root, pi.CanRead ? pi.GetValue(target) : null)); return; }
            }
            throw new Exception("View " + root.name + ": " + target.GetType().Name + " has no member " + member);
        }

        static GameObject At(GameObject root, string path)
        {
            var t = path.Length == 0 ? root.transform : root.transform.Find(path);
            if (t == null) throw new Exception("View " + root.name + ": no object at " + path);
            return t.gameObject;
        }

        static float F(JsonElement a, int i, float d = 0) => a.GetArrayLength() > i ? a[i].GetSingle() : d;

        static object Value(Type type, JsonElement v, GameObject root, object current)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (v.ValueKind == JsonValueKind.String && v.GetString().StartsWith("res:")) return Resources.Load(v.GetString().Substring(4), type);
            if (type == typeof(string)) return v.GetString();
            if (type == typeof(bool)) return v.GetBoolean();
            if (type.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(type, v.GetString()) : Enum.ToObject(type, v.GetInt32());
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(v.GetDecimal(), type);
            if (type == typeof(Vector2)) return new Vector2(F(v, 0), F(v, 1));
            if (type == typeof(Vector3)) return new Vector3(F(v, 0), F(v, 1), F(v, 2));
            if (type == typeof(Vector4)) return new Vector4(F(v, 0), F(v, 1), F(v, 2), F(v, 3));
            if (type == typeof(Quaternion)) return Quaternion.Euler(F(v, 0), F(v, 1), F(v, 2));
            if (type == typeof(Color)) return new Color(F(v, 0), F(v, 1), F(v, 2), F(v, 3, 1));
            if (type == typeof(GameObject)) return At(root, v.GetString());
            if (typeof(Component).IsAssignableFrom(type))
                return At(root, v.GetString()).GetComponent(type) ?? throw new Exception("View " + root.name + ": no " + type.Name + " at " + v.GetString());
            if (typeof(Object).IsAssignableFrom(type))
            {
                var o = (Object)Activator.CreateInstance(type, true);
                o.name = v.GetString();
                return o;
            }
            if (typeof(Events.UnityEvent).IsAssignableFrom(type))
            {
                var ev = (Events.UnityEvent)(current ?? Activator.CreateInstance(type, true));
                foreach (var call in v.EnumerateArray())
                {
                    string c = call.GetProperty("call").GetString();
                    int dot = c.LastIndexOf('.');
                    var target = At(root, call.TryGetProperty("target", out var tp) ? tp.GetString() : "").GetComponent(FindType(c.Substring(0, dot)));
                    if (target == null) throw new Exception("View " + root.name + ": no " + c.Substring(0, dot) + " for " + c);
                    bool hasArg = call.TryGetProperty("arg", out var arg);
                    var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                        .Where(x => x.Name == c.Substring(dot + 1) && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length == (hasArg ? 1 : 0) ? 0 : 1).FirstOrDefault();
                    if (m == null) throw new Exception("View " + root.name + ": no method " + c);
                    var ps = m.GetParameters();
                    object a = ps.Length == 1 && hasArg ? Value(ps[0].ParameterType, arg, root, null) : null;
                    ev.persistent.Add((target, m, a));
                }
                return ev;
            }
            if (type.IsArray)
            {
                var et = type.GetElementType();
                var arr = Array.CreateInstance(et, v.GetArrayLength());
                int i = 0;
                foreach (var e in v.EnumerateArray()) arr.SetValue(Value(et, e, root, null), i++);
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in v.EnumerateArray()) list.Add(Value(type.GetGenericArguments()[0], e, root, null));
                return list;
            }
            var obj = current ?? Activator.CreateInstance(type, true);
            foreach (var p in v.EnumerateObject()) Set(obj, p.Name, p.Value, root);
            return obj;
        }
    }
}
