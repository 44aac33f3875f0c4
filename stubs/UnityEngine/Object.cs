// Stand-in for Unity's Object (engine, not available here): identity, the "destroyed == null" rule, Destroy, Instantiate, Find.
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
        internal int id = ++nextId; // creation order
        internal bool dead;
        string _name = "";
        public virtual string name { get => _name; set => _name = value; }

        static bool IsNull(Object o) => o is null || o.dead;
        public static bool operator ==(Object a, Object b) { bool an = IsNull(a), bn = IsNull(b); return an || bn ? an && bn : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !IsNull(o);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && dead;
        public override int GetHashCode() => id;
        public override string ToString() => dead ? "null" : $"{name} ({GetType().FullName})";

        public static void Destroy(Object obj) { if (!IsNull(obj)) Host.destroys.Add(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // Here a child object marks its whole root as kept; Unity only logs a warning that
            // DontDestroyOnLoad works for root GameObjects or components on them, and leaves a
            // child where it is.
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)Host.FindAll(typeof(T)).FirstOrDefault();

        public static T Instantiate<T>(T original) where T : Object => (T)Clone.Make(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone.Make(original, parent);

        // Assets (textures, sprites, materials...) are copied member by member; Texture2D deepens its pixels.
        internal virtual Object CopyAsset() { var o = (Object)MemberwiseClone(); o.id = ++nextId; return o; }
    }

    // Instantiate and the serializer's defaults (what Unity's serialization gives a component's fields).
    static class Clone
    {
        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();

        internal static Object Make(Object original, Transform parent)
        {
            if (original is null || original.dead) throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is not GameObject && original is not Component)
            {
                // The base CopyAsset is a memberwise copy, so a copied asset's lists and arrays
                // stay shared with the original unless its class overrides CopyAsset; Unity's
                // Instantiate gives the copy its own serialized data.
                var a = original.CopyAsset();
                a.name = original.name + "(Clone)";
                return a;
            }
            var srcRoot = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject root;
            Host.hold++;
            try
            {
                root = CopyTree(srcRoot, null, map);
                root.name = srcRoot.name + "(Clone)";
                foreach (var kv in map)
                    if (kv.Key is Component sc) CopyFields(sc, (Component)kv.Value, map);
                if (parent != null) root.transform.SetParent(parent, false);
            }
            finally { Host.hold--; }
            if (Host.hold == 0) Host.Activate(root);
            return original is GameObject ? root : (Object)map[original];
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : null);
            go.active = src.active;
            map[src] = go;
            if (parent != null) go.transform.SetParent(parent, false);
            map[src.transform] = go.transform;
            foreach (var c in src.comps)
                if (c is not Transform) map[c] = Host.NewComponent(c.GetType(), go);
            foreach (Transform child in src.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        internal static FieldInfo[] Fields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var b = t; b != null && b != typeof(Object); b = b.BaseType)
                foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && Serializable(f.FieldType))
                        list.Add(f);
            return fieldCache[t] = list.ToArray();
        }

        static bool Serializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && Plain(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Plain(t.GetGenericArguments()[0]);
            return Plain(t);
        }

        static bool Plain(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
            || (t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t) && !t.IsGenericTypeDefinition);

        static void CopyFields(Component src, Component dst, Dictionary<object, object> map)
        {
            foreach (var f in Fields(src.GetType())) f.SetValue(dst, Copy(f.GetValue(src), map, 0));
            Defaults(dst);
        }

        static object Copy(object v, Dictionary<object, object> map, int depth)
        {
            switch (v)
            {
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string: return v;
                case Array arr:
                    var na = Array.CreateInstance(arr.GetType().GetElementType(), arr.Length);
                    for (int i = 0; i < arr.Length; i++) na.SetValue(Copy(arr.GetValue(i), map, depth), i);
                    return na;
                case IList list:
                    var nl = (IList)Activator.CreateInstance(v.GetType());
                    foreach (var e in list) nl.Add(Copy(e, map, depth));
                    return nl;
            }
            var t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || depth > 7) return v;
            var n = t.IsValueType ? v : New(t); // boxed structs copy by value; [Serializable] classes deep
            foreach (var f in Fields(t)) f.SetValue(n, Copy(f.GetValue(v), map, depth + 1));
            return n;
        }

        static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
        }

        // A null serialized string becomes "", a list or array an empty one, a [Serializable] class a new instance.
        internal static void Defaults(object o, int depth = 0)
        {
            foreach (var f in Fields(o.GetType()))
            {
                var t = f.FieldType;
                var v = f.GetValue(o);
                if (v == null)
                {
                    if (t == typeof(string)) v = "";
                    else if (t.IsArray) v = Array.CreateInstance(t.GetElementType(), 0);
                    else if (typeof(Object).IsAssignableFrom(t) || depth > 7) continue;
                    else v = New(t);
                    f.SetValue(o, v);
                    if (!t.IsArray && !(v is IList) && !(v is string)) Defaults(v, depth + 1);
                }
                else if (!t.IsValueType && !(v is Object) && !(v is string) && !(v is IEnumerable) && depth < 7) Defaults(v, depth + 1);
            }
        }
    }
}
