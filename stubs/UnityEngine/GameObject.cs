// Stand-in for Unity's GameObject, Component and Behaviour (engine, not available here): components, activation, look-ups, messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new();
        internal bool active = true, keep;
        Transform tr;

        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            bool rect = components != null && components.Contains(typeof(RectTransform));
            tr = (Transform)Host.NewComponent(rect ? typeof(RectTransform) : typeof(Transform), this);
            Host.Register(this);
            if (components != null)
                foreach (var t in components)
                    if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        public Transform transform => tr;
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && !dead && (tr.parent is null || tr.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            active = value;
            bool now = activeInHierarchy;
            if (was != now) { if (now) Host.Activate(this); else Host.Deactivate(this); }
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(RectTransform)) { MakeRect(); return tr; }
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            var c = Host.NewComponent(type, this);
            if (Host.hold == 0 && activeInHierarchy) Host.Sync(c);
            return c;
        }

        // Unity turns the Transform into a RectTransform when a UI component needs one.
        internal void MakeRect()
        {
            if (tr is RectTransform) return;
            var old = tr;
            var r = (RectTransform)Host.NewComponent(typeof(RectTransform), this);
            comps.Remove(r);
            comps[0] = r;
            r.localPosition = old.localPosition; r.localRotation = old.localRotation; r.localScale = old.localScale;
            r.parentT = old.parentT;
            if (old.parentT != null) old.parentT.children[old.parentT.children.IndexOf(old)] = r;
            r.children.AddRange(old.children);
            foreach (var ch in r.children) ch.parentT = r;
            old.dead = true;
            tr = r;
        }

        public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default; }
        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.comps.OfType<T>()).ToArray();

        // This object and its descendants, depth first (only active ones unless includeInactive).
        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy) yield break;
            yield return this;
            foreach (var ch in tr.children.ToArray())
                foreach (var g in ch.gameObject.Tree(includeInactive)) yield return g;
        }

        // No receiver is required: an object without the method is passed over.
        public void BroadcastMessage(string methodName, object parameter)
        {
            foreach (var g in Tree(true).ToArray())
                foreach (var c in g.comps.OfType<MonoBehaviour>().ToArray()) Life.Send(c, methodName, parameter);
        }
    }

    public class Component : Object
    {
        GameObject go = Host.building;
        public GameObject gameObject { get => go; internal set => go = value; }
        public Transform transform => go?.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;
        internal bool awoken, onState, started;
        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!awoken || dead) return;
                if (value) { if (Host.hold == 0 && gameObject.activeInHierarchy) Host.Sync(this); }
                else if (onState) { onState = false; Life.Call(this, Life.OnDisable); }
            }
        }
        public bool isActiveAndEnabled => onState;
    }
}
