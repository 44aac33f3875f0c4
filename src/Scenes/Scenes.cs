// The game's scenes as code: each builds the objects that its scripts look up, bind or reference, without art.
// A child's name gives its component: mBtn (and ".Method") Button, mToggle (and "x:Method") Toggle, mText Text, mImg Image,
// mRImg RawImage, mSlider Slider, mInput InputField, anything else a plain object; "_m…" the same for UIBaseChild items.
using System;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

public static partial class Scenes
{
    public static void Register()
    {
        Host.Scenes["OpenScene"] = OpenScene;
        Host.Scenes["GameScene"] = GameScene;
        Host.Scenes["ADExample"] = ADExample;
        Host.Scenes["Examples"] = Examples;
    }

    // The game's file and time servers are the local data server (stubs/DataServer) on MUSCLE_DATA_PORT, which the start
    // script and the tests set: OpenScenePanel.downLoadUrl and TimerCenter.timeUrl.
    static string Server(string path) => "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MUSCLE_DATA_PORT") ?? "8089") + path;
    static string DownloadUrl => Server("/MuscleData/");
    static string TimeUrl => Server("/rest/api3.do?api=mtop.common.getTimestamp");

    // A UI object with a RectTransform and the given components, under parent.
    static GameObject UI(string name, Transform parent, params Type[] comps)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        foreach (var c in comps) go.AddComponent(c);
        return go;
    }

    // A root object carrying one script (managers).
    static T Mgr<T>() where T : Component => new GameObject(typeof(T).Name, typeof(T)).GetComponent<T>();

    // A manager that keeps itself over scene loads (DontDestroyOnLoad): made only if none has survived; null otherwise.
    static T Keep<T>() where T : Component => UnityEngine.Object.FindObjectOfType<T>() == null ? Mgr<T>() : null;

    static Type[] Comps(string name)
    {
        string n = name.TrimStart('_');
        if (n.StartsWith("mToggle") || n.Contains(":")) return new[] { typeof(Image), typeof(Toggle) };
        if (n.StartsWith("mBtn") || n.StartsWith(".")) return new[] { typeof(Image), typeof(Button) };
        if (n.StartsWith("mText")) return new[] { typeof(Text) };
        if (n.StartsWith("mImg")) return new[] { typeof(Image) };
        if (n.StartsWith("mRImg")) return new[] { typeof(RawImage) };
        if (n.StartsWith("mSlider")) return new[] { typeof(Slider) };
        if (n.StartsWith("mInput")) return new[] { typeof(Image), typeof(InputField) };
        return new Type[0];
    }

    // Finds or makes the '/'-separated path of children under parent; "name=text" gives the last one a Text with that text.
    static Transform Kid(Component parent, string path)
    {
        Transform t = parent.transform;
        foreach (string part in path.Split('/'))
        {
            string[] nt = part.Split('=');
            Transform c = t.Find(nt[0]);
            t = c != null ? c : UI(nt[0], t, Comps(nt[0])).transform;
            if (nt.Length > 1) (t.GetComponent<Text>() ?? t.gameObject.AddComponent<Text>()).text = nt[1];
        }
        return t;
    }

    static Transform Kids(Transform parent, params string[] paths)
    {
        foreach (string p in paths) Kid(parent, p);
        return parent;
    }

    // A script's object, named after the script, with its keyed children.
    static T Panel<T>(Transform parent, params string[] kids) where T : Component
    {
        var go = UI(typeof(T).Name, parent, typeof(T));
        Kids(go.transform, kids);
        return go.GetComponent<T>();
    }

    // A pop-up panel: its children sit in mGOContent, which (with mGOMask) stays hidden until ShowUI.
    static T Popup<T>(Transform parent, bool mask, params string[] kids) where T : Component
    {
        var p = Panel<T>(parent);
        if (mask) Off(Kid(p, "mGOMask"));
        Off(Kids(Kid(p, "mGOContent"), kids));
        return p;
    }

    // A list template (mGOItem) with its item script and keyed children, inactive: the panel instantiates copies.
    static T Item<T>(Transform parent, params string[] kids) where T : Component
    {
        var go = UI("mGOItem", parent, typeof(T));
        Kids(go.transform, kids);
        go.SetActive(false);
        return go.GetComponent<T>();
    }

    // A named item (not a template) with its script and keyed children.
    static T Part<T>(Transform parent, string name, params string[] kids) where T : Component
    {
        var go = UI(name, parent, typeof(T));
        Kids(go.transform, kids);
        return go.GetComponent<T>();
    }

    static T Off<T>(T c) where T : Component { c.gameObject.SetActive(false); return c; }
    static GameObject Off(GameObject go) { go.SetActive(false); return go; }

    // The descendant of root with that name (inactive ones too).
    static Transform Find(Component root, string name)
    {
        foreach (var t in root.GetComponentsInChildren<Transform>(true)) if (t.name == name) return t;
        throw new ArgumentException(name + " not under " + root.name);
    }

    // Adds T to each named descendant of root.
    static void Add<T>(Component root, params string[] names) where T : Component
    {
        foreach (string n in names) Find(root, n).gameObject.AddComponent<T>();
    }

    static Transform At(Transform t, float x, float y, float scale = 1)
    {
        t.localPosition = new Vector3(x, y, 0);
        t.localScale = Vector3.one * scale;
        return t;
    }

    // A button that calls a handler with arguments, wired as the inspector would.
    static void Btn(Transform parent, string name, UnityEngine.Events.UnityAction call)
        => UI(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(call);

    static SpawnPool Pool(Transform parent, string name)
    {
        var p = UI(name, parent, typeof(SpawnPool)).GetComponent<SpawnPool>();
        p.poolName = name;
        return p;
    }

    // Art placeholders: Resources.Load gives a blank asset named after the path.
    static Sprite Spr(string name) => Resources.Load<Sprite>("Image/" + name);
    static Sprite[] Sprs(params string[] names) => Array.ConvertAll(names, Spr);
    static SpineAtlasAsset Atlas() => ScriptableObject.CreateInstance<SpineAtlasAsset>();

    // The skeleton bones that the spine configs look up (RoleJointName, PlayerSpineConfig), as SkeletonUtilityBone children.
    static readonly string[] Bones = ("bone shenti_1 shenti_2 shenti_3 tou zuojian youjian zuodabi youdabi zuoxiaobi youxiaobi zuoshou youshou "
        + "zuoshouParent youshouParent zuodatui youdatui zuoxiaotui youxiaotui zuojiao youjiao zuotuiParent youtuiParent").Split(' ');

    static SkeletonGraphic Skeleton(Transform parent)
    {
        var g = UI("Skeleton", parent, typeof(SkeletonGraphic)).GetComponent<SkeletonGraphic>();
        var root = UI("root", g.transform, typeof(SkeletonUtilityBone));
        root.GetComponent<SkeletonUtilityBone>().boneName = "root";
        foreach (string b in Bones) UI(b, root.transform, typeof(SkeletonUtilityBone)).GetComponent<SkeletonUtilityBone>().boneName = b;
        return g;
    }
}
