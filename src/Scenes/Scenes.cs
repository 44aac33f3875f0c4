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
    static string ServerAddress(string path)
    {
        return "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("MUSCLE_DATA_PORT") ?? "8089") + path;
    }

    static string DownloadUrl
    {
        get { return ServerAddress("/MuscleData/"); }
    }

    static string TimeUrl
    {
        get { return ServerAddress("/rest/api3.do?api=mtop.common.getTimestamp"); }
    }

    // A UI object with a RectTransform and the given components, under parent.
    static GameObject UIObject(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, typeof(RectTransform));
        if (parent != null)
        {
            go.transform.SetParent(parent, false);
        }
        foreach (var component in components)
        {
            go.AddComponent(component);
        }
        return go;
    }

    // A root object carrying one script (managers).
    static T Manager<T>() where T : Component
    {
        return new GameObject(typeof(T).Name, typeof(T)).GetComponent<T>();
    }

    // A manager that keeps itself over scene loads (DontDestroyOnLoad): made only if none has survived; null otherwise.
    static T ManagerUnlessKept<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>() == null ? Manager<T>() : null;
    }

    // The components that a child's name gives it (see the top of this file).
    static Type[] ComponentsNamedBy(string name)
    {
        string key = name.TrimStart('_');
        if (key.StartsWith("mToggle") || key.Contains(":"))
        {
            return new[] { typeof(Image), typeof(Toggle) };
        }
        if (key.StartsWith("mBtn") || key.StartsWith("."))
        {
            return new[] { typeof(Image), typeof(Button) };
        }
        if (key.StartsWith("mText"))
        {
            return new[] { typeof(Text) };
        }
        if (key.StartsWith("mImg"))
        {
            return new[] { typeof(Image) };
        }
        if (key.StartsWith("mRImg"))
        {
            return new[] { typeof(RawImage) };
        }
        if (key.StartsWith("mSlider"))
        {
            return new[] { typeof(Slider) };
        }
        if (key.StartsWith("mInput"))
        {
            return new[] { typeof(Image), typeof(InputField) };
        }
        return new Type[0];
    }

    // Finds or makes the '/'-separated path of children under parent; "name=text" gives the last one a Text with that text.
    static Transform Child(Component parent, string path)
    {
        Transform current = parent.transform;
        foreach (string part in path.Split('/'))
        {
            string[] nameAndText = part.Split('=');
            Transform found = current.Find(nameAndText[0]);
            current = found != null ? found : UIObject(nameAndText[0], current, ComponentsNamedBy(nameAndText[0])).transform;
            if (nameAndText.Length > 1)
            {
                (current.GetComponent<Text>() ?? current.gameObject.AddComponent<Text>()).text = nameAndText[1];
            }
        }
        return current;
    }

    // Finds or makes each path under parent (as Child does); gives parent back.
    static Transform Children(Transform parent, params string[] paths)
    {
        foreach (string path in paths)
        {
            Child(parent, path);
        }
        return parent;
    }

    // A script's object, named after the script, with its keyed children.
    static T Panel<T>(Transform parent, params string[] children) where T : Component
    {
        var go = UIObject(typeof(T).Name, parent, typeof(T));
        Children(go.transform, children);
        return go.GetComponent<T>();
    }

    // A pop-up panel: its children sit in mGOContent, which (with mGOMask) stays hidden until ShowUI.
    static T Popup<T>(Transform parent, bool mask, params string[] children) where T : Component
    {
        var panel = Panel<T>(parent);
        if (mask)
        {
            Inactive(Child(panel, "mGOMask"));
        }
        Inactive(Children(Child(panel, "mGOContent"), children));
        return panel;
    }

    // A list template (mGOItem) with its item script and keyed children, inactive: the panel instantiates copies.
    static T Item<T>(Transform parent, params string[] children) where T : Component
    {
        var go = UIObject("mGOItem", parent, typeof(T));
        Children(go.transform, children);
        go.SetActive(false);
        return go.GetComponent<T>();
    }

    // A named item (not a template) with its script and keyed children.
    static T Part<T>(Transform parent, string name, params string[] children) where T : Component
    {
        var go = UIObject(name, parent, typeof(T));
        Children(go.transform, children);
        return go.GetComponent<T>();
    }

    // Deactivates the component's object; gives the component back.
    static T Inactive<T>(T component) where T : Component
    {
        component.gameObject.SetActive(false);
        return component;
    }

    static GameObject Inactive(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    // The descendant of root with that name (inactive ones too).
    static Transform Find(Component root, string name)
    {
        foreach (var child in root.GetComponentsInChildren<Transform>(true))
        {
            if (child.name == name)
            {
                return child;
            }
        }
        throw new ArgumentException(name + " not under " + root.name);
    }

    // Adds T to each named descendant of root.
    static void Add<T>(Component root, params string[] names) where T : Component
    {
        foreach (string name in names)
        {
            Find(root, name).gameObject.AddComponent<T>();
        }
    }

    // Sets the local position and scale; gives the transform back.
    static Transform PlaceAt(Transform transform, float x, float y, float scale = 1)
    {
        transform.localPosition = new Vector3(x, y, 0);
        transform.localScale = Vector3.one * scale;
        return transform;
    }

    // A button's label, which TextLanguage sets to the Language.data text of id when it wakes.
    static void LanguageLabel(Component root, string button, string id)
    {
        Child(Find(root, button), "Label=").gameObject.AddComponent<TextLanguage>().languageID = id;
    }

    // A button that calls a handler with arguments, wired as the inspector would.
    static void HandlerButton(Transform parent, string name, UnityEngine.Events.UnityAction call)
    {
        UIObject(name, parent, typeof(Image), typeof(Button)).GetComponent<Button>().onClick.AddListener(call);
    }

    static SpawnPool Pool(Transform parent, string name)
    {
        var pool = UIObject(name, parent, typeof(SpawnPool)).GetComponent<SpawnPool>();
        pool.poolName = name;
        return pool;
    }

    // Art placeholders: Resources.Load gives a blank asset named after the path.
    static Sprite PlaceholderSprite(string name)
    {
        return Resources.Load<Sprite>("Image/" + name);
    }

    static Sprite[] PlaceholderSprites(params string[] names)
    {
        return Array.ConvertAll(names, PlaceholderSprite);
    }

    static SpineAtlasAsset PlaceholderAtlas()
    {
        return ScriptableObject.CreateInstance<SpineAtlasAsset>();
    }

    // The skeleton bones that the spine configs look up (RoleJointName, PlayerSpineConfig), as SkeletonUtilityBone children.
    static readonly string[] Bones = ("bone shenti_1 shenti_2 shenti_3 tou zuojian youjian zuodabi youdabi zuoxiaobi youxiaobi zuoshou youshou "
        + "zuoshouParent youshouParent zuodatui youdatui zuoxiaotui youxiaotui zuojiao youjiao zuotuiParent youtuiParent").Split(' ');

    // The left bones that JointData.UpBoneSize steps by a negative amount are mirrored in that axis, so that they grow.
    static readonly string[] MirroredInX = { "zuojian", "zuoshou" };
    static readonly string[] MirroredInY = { "zuodatui", "zuoxiaotui" };

    static SkeletonGraphic Skeleton(Transform parent)
    {
        var skeleton = UIObject("Skeleton", parent, typeof(SkeletonGraphic)).GetComponent<SkeletonGraphic>();
        var root = UIObject("root", skeleton.transform, typeof(SkeletonUtilityBone));
        root.GetComponent<SkeletonUtilityBone>().boneName = "root";
        foreach (string bone in Bones)
        {
            UIObject(bone, root.transform, typeof(SkeletonUtilityBone)).GetComponent<SkeletonUtilityBone>().boneName = bone;
        }
        foreach (string bone in MirroredInX)
        {
            skeleton.Skeleton.FindBone(bone).ScaleX = -1;
        }
        foreach (string bone in MirroredInY)
        {
            skeleton.Skeleton.FindBone(bone).ScaleY = -1;
        }
        return skeleton;
    }
}
