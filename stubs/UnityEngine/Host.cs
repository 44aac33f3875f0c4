// Stand-in for Unity's player loop (engine, not available here): the frame, lifecycle calls, coroutines, Invoke, destroys, scene loads, and the host's presses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public static Dictionary<string, Action> Scenes = new();
        public static bool QuitRequested { get; internal set; }
        public static IEnumerable<GameObject> AllObjects => objects.Where(g => !g.dead).ToArray();

        internal static readonly List<GameObject> objects = new();
        internal static readonly List<Behaviour> behaviours = new();
        internal static readonly List<Coroutine> cos = new();
        internal static readonly List<Inv> invokes = new();
        internal static readonly List<Object> destroys = new();
        internal static readonly List<AsyncOperation> sceneOps = new();
        internal static int hold;            // > 0: lifecycle calls held back (scene build, Instantiate)
        internal static GameObject building; // the object whose component is being constructed
        internal static int busy;            // > 0: inside a frame or a tap, where a scene load waits for its end
        internal static string pendingScene, sceneName = "";
        static HashSet<KeyCode> nextKeys = new();
        internal static HashSet<KeyCode> keys = new();
        static List<string> nextGUI = new();
        internal static List<string> gui = new();

        internal sealed class Inv { public MonoBehaviour b; public string name; public double due; public bool gone; }

        public static void Frame(float deltaTime)
        {
            busy++;
            try
            {
                Time.Advance(deltaTime);
                (keys, nextKeys) = (new HashSet<KeyCode>(nextKeys), keys); nextKeys.Clear();
                gui = nextGUI; nextGUI = new List<string>();
                var snap = Live();
                foreach (var b in snap)
                    if (!b.dead && b.onState && !b.started)
                    {
                        b.started = true;
                        if (Life.Call(b, Life.Start) is IEnumerator e && !b.dead) ((MonoBehaviour)b).StartCoroutine(e);
                    }
                // The frame calls only Update between Start and the coroutines, with no
                // FixedUpdate or LateUpdate; Unity also calls FixedUpdate on each fixed time step
                // and LateUpdate after the coroutines.
                Run(snap, Life.Update);
                foreach (var c in cos.ToArray())
                {
                    if (c.owner.dead) c.done = true;
                    if (!c.done && Ready(c)) Step(c);
                }
                cos.RemoveAll(c => c.done);
                foreach (var i in invokes.ToArray())
                {
                    if (i.gone || i.b.dead) { i.gone = true; continue; }
                    if (Time.timeD < i.due) continue;
                    i.gone = true;
                    var mi = Life.Method(i.b.GetType(), i.name);
                    if (mi == null) Debug.LogError($"Trying to Invoke method: {i.b.GetType().Name}.{i.name} couldn't be called.");
                    else Life.Invoke(i.b, mi, null);
                }
                invokes.RemoveAll(i => i.gone);
                // OnGUI runs once per frame here, with the GUI presses queued for this frame;
                // Unity calls OnGUI at least twice a frame, once for each GUI event such as layout
                // and repaint.
                Run(Live(), Life.OnGUI);
                gui.Clear();
                EndOfFrame();
            }
            finally { busy--; }
            Flush();
        }

        static void Flush()
        {
            if (busy == 0 && pendingScene != null) { var s = pendingScene; pendingScene = null; LoadNow(s); }
        }

        static Behaviour[] Live() => behaviours.Where(b => !b.dead && b is MonoBehaviour).ToArray();
        static void Run(Behaviour[] snap, int m)
        {
            foreach (var b in snap)
                if (!b.dead && b.onState && b.started) Life.Call(b, m);
        }

        static void EndOfFrame()
        {
            while (destroys.Count > 0)
            {
                var due = destroys.ToArray();
                destroys.Clear();
                foreach (var o in due) DestroyNow(o);
            }
            foreach (var op in sceneOps.ToArray())
            {
                if (op.progress < 0.9f) op.progress = 0.9f;
                else if (op.allowSceneActivation)
                {
                    sceneOps.Remove(op);
                    LoadNow(op.scene);
                    op.Finish();
                }
            }
            objects.RemoveAll(g => g.dead);
            behaviours.RemoveAll(b => b.dead);
        }

        public static void Quit()
        {
            // Only OnApplicationQuit is called here, and the objects stay alive afterwards; when
            // Unity quits, it then disables and destroys the scene's objects, calling OnDisable
            // and OnDestroy on them.
            foreach (var b in Live()) if (b.awoken) Life.Call(b, Life.Quit);
            PlayerPrefs.Save();
        }

        // The device pausing (true) or resuming (false): OnApplicationPause(paused), then OnApplicationFocus(!paused).
        public static void Pause(bool paused)
        {
            foreach (var b in Live()) if (b.awoken && !b.dead) Life.Call(b, Life.Pause, paused);
            foreach (var b in Live()) if (b.awoken && !b.dead) Life.Call(b, Life.Focus, !paused);
        }

        public static void Reset()
        {
            foreach (var g in objects) { g.dead = true; foreach (var c in g.comps) c.dead = true; }
            objects.Clear(); behaviours.Clear(); cos.Clear(); invokes.Clear(); destroys.Clear(); sceneOps.Clear();
            hold = busy = 0; pendingScene = null; sceneName = ""; QuitRequested = false;
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            keys.Clear(); nextKeys.Clear(); gui.Clear(); nextGUI.Clear();
            Time.Clear();
            PlayerPrefs.Drop();
        }

        public static void PressKey(KeyCode key) => nextKeys.Add(key);
        public static void PressGUI(string label) => nextGUI.Add(label);

        // The EventSystem's part: pointer down, up and click on the object (each bubbling up to the first object that handles it, as Unity does).
        public static bool Tap(string nameOrPath)
        {
            busy++;
            try { return TapNow(nameOrPath); }
            finally { busy--; Flush(); }
        }

        static bool TapNow(string nameOrPath)
        {
            int hash = nameOrPath.LastIndexOf('#'), skip = 0; // "name#2": the second such object on the screen
            if (hash > 0 && int.TryParse(nameOrPath.Substring(hash + 1), out skip)) { nameOrPath = nameOrPath.Substring(0, hash); skip--; }
            foreach (var go in objects.ToArray())
            {
                if (go.dead || !go.activeInHierarchy) continue;
                var p = PathOf(go);
                if (p != nameOrPath && !p.EndsWith("/" + nameOrPath)) continue;
                if (skip-- > 0) continue;
                var ev = new PointerEventData();
                bool acted = Send<IPointerDownHandler>(go, h => h.OnPointerDown(ev));
                acted |= Send<IPointerUpHandler>(go, h => h.OnPointerUp(ev));
                acted |= Send<IPointerClickHandler>(go, h => h.OnPointerClick(ev));
                if (acted) return true;
            }
            return false;
        }

        static bool Send<T>(GameObject go, Action<T> call)
        {
            for (var t = go.transform; t != null; t = t.parent)
            {
                var hs = t.gameObject.comps.OfType<T>().Where(h => h is not Behaviour b || b.isActiveAndEnabled).ToArray();
                if (hs.Length == 0) continue;
                bool acts = hs.Any(h => h is not UI.Selectable s || s.interactable);
                foreach (var h in hs)
                {
                    try { call(h); }
                    catch (Exception e) { Debug.LogException(e); } // the EventSystem logs a handler's exception and goes on
                }
                return acts;
            }
            return false;
        }

        internal static string PathOf(GameObject g) => g.transform.parent is null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;

        internal static void Register(GameObject go) => objects.Add(go);

        internal static Component NewComponent(Type t, GameObject go)
        {
            var prev = building;
            building = go;
            Component c;
            try { c = (Component)Activator.CreateInstance(t, true); }
            catch (TargetInvocationException e) { throw e.InnerException; }
            finally { building = prev; }
            c.gameObject = go;
            go.comps.Add(c);
            if (c is Behaviour b) behaviours.Add(b);
            Clone.Defaults(c);
            return c;
        }

        // Awake on first activation, OnEnable whenever active and enabled.
        internal static void Sync(Component c)
        {
            if (c.dead || c is not Behaviour b || !c.gameObject.activeInHierarchy) return;
            if (!b.awoken)
            {
                b.awoken = true;
                Life.Call(b, Life.Awake);
                if (b.dead || !b.gameObject.activeInHierarchy) return;
            }
            if (b.enabled && !b.onState) { b.onState = true; Life.Call(b, Life.OnEnable); }
        }

        internal static void Activate(GameObject go)
        {
            if (hold > 0) return;
            foreach (var g in go.Tree(false).ToArray())
                foreach (var c in g.comps.ToArray()) Sync(c);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (var g in go.Tree(true).ToArray())
                foreach (var c in g.comps.ToArray())
                {
                    if (c is not Behaviour b) continue;
                    if (b is MonoBehaviour) StopCoroutines(b, _ => true);
                    if (b.onState) { b.onState = false; Life.Call(b, Life.OnDisable); }
                }
        }

        internal static void SyncAll() { foreach (var b in behaviours.ToArray()) Sync(b); }

        internal static void StopCoroutines(Behaviour b, Func<Coroutine, bool> which)
        {
            foreach (var c in cos) if (c.owner == b && which(c)) c.done = true;
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.dead) return;
            switch (o)
            {
                case GameObject go:
                    if (go.activeInHierarchy) Deactivate(go);
                    var tree = go.Tree(true).ToArray();
                    foreach (var g in tree)
                        foreach (var bh in g.comps.OfType<Behaviour>().ToArray())
                            if (bh.awoken && !bh.dead) Life.Call(bh, Life.OnDestroy);
                    go.transform.parentT?.children.Remove(go.transform);
                    foreach (var g in tree) { g.dead = true; foreach (var x in g.comps) x.dead = true; }
                    break;
                case Transform:
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    break;
                case Component c:
                    if (c is Behaviour b)
                    {
                        StopCoroutines(b, _ => true);
                        if (b.onState) { b.onState = false; Life.Call(b, Life.OnDisable); }
                        if (b.awoken) Life.Call(b, Life.OnDestroy);
                    }
                    c.gameObject.comps.Remove(c);
                    c.dead = true;
                    break;
                default:
                    o.dead = true;
                    break;
            }
        }

        internal static IEnumerable<Object> FindAll(Type t)
        {
            foreach (var g in objects.ToArray())
            {
                if (g.dead || !g.activeInHierarchy) continue;
                if (t.IsInstanceOfType(g)) yield return g;
                foreach (var c in g.comps) if (t.IsInstanceOfType(c)) yield return c;
            }
        }

        // Unity loads a scene requested during a frame (or a tap's handlers) once that is over; from outside it loads now.
        internal static void LoadScene(string name)
        {
            if (!Scenes.ContainsKey(name))
            {
                Debug.LogError($"Scene '{name}' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.\nTo add a scene to the build settings use the menu File->Build Settings...");
                return;
            }
            if (busy > 0) pendingScene = name; else LoadNow(name);
        }

        internal static void LoadNow(string name)
        {
            foreach (var g in objects.ToArray())
                if (!g.dead && g.transform.parent is null && !g.keep) DestroyNow(g);
            objects.RemoveAll(g => g.dead);
            behaviours.RemoveAll(b => b.dead);
            sceneName = name;
            hold++;
            try { Scenes[name](); }
            finally { hold--; }
            if (hold == 0) SyncAll();
        }

        internal static Coroutine StartCo(MonoBehaviour b, IEnumerator routine, string method)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (b.dead || !b.gameObject.activeInHierarchy)
            {
                Debug.LogError(b.dead ? $"The object of type '{b.GetType().Name}' has been destroyed but you are still trying to access it."
                    : $"Coroutine couldn't be started because the the game object '{b.name}' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = b, method = method };
            c.stack.Push(routine);
            cos.Add(c);
            Step(c);
            return c;
        }

        static bool Ready(Coroutine c) => c.wait switch
        {
            Coroutine o => o.done,
            AsyncOperation op => op.isDone,
            WaitForSeconds => Time.frameCount > c.frame && Time.timeD >= c.until,
            _ => Time.frameCount > c.frame,
        };

        // Runs the coroutine to its next yield; a yielded IEnumerator runs inside it as a nested routine.
        static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            while (!c.done)
            {
                var top = c.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { c.done = true; Debug.LogException(e); return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator e2) { c.stack.Push(e2); continue; }
                c.wait = y;
                if (y is WaitForSeconds w) c.until = Time.timeD + w.seconds;
                if (y is Coroutine o && o.done) continue;
                return;
            }
        }
    }

    // Lifecycle and message methods, found by name on the script's class or its bases (any visibility), cached per class.
    static class Life
    {
        internal const int Awake = 0, OnEnable = 1, Start = 2, Update = 3, OnGUI = 4, OnDisable = 5, OnDestroy = 6, Pause = 7, Focus = 8, Quit = 9;
        static readonly string[] names = { "Awake", "OnEnable", "Start", "Update", "OnGUI", "OnDisable", "OnDestroy", "OnApplicationPause", "OnApplicationFocus", "OnApplicationQuit" };
        static readonly Dictionary<Type, MethodInfo[]> cache = new();
        static readonly Dictionary<(Type, string), MethodInfo> byName = new();

        internal static MethodInfo Method(Type t, string name)
        {
            if (byName.TryGetValue((t, name), out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length <= 1)
                    .OrderBy(x => x.GetParameters().Length).FirstOrDefault();
            return byName[(t, name)] = m;
        }

        internal static object Call(Behaviour b, int which, object arg = null)
        {
            if (b is not MonoBehaviour) return null;
            var t = b.GetType();
            if (!cache.TryGetValue(t, out var ms)) cache[t] = ms = names.Select(n => Method(t, n)).ToArray();
            return ms[which] == null ? null : Invoke(b, ms[which], arg);
        }

        internal static object Invoke(object target, MethodInfo mi, object arg)
        {
            var ps = mi.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { return mi.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        internal static void Send(MonoBehaviour b, string name, object value)
        {
            var mi = Method(b.GetType(), name);
            if (mi != null) Invoke(b, mi, value);
        }
    }
}
