/*
 * Base of the panels: a singleton that binds its m… children by name as UIBaseChild binds its _m…
 * ones (mBtnX.Method and .Method buttons call Method, mToggleX:Method toggles call Method(isOn)).
 * ShowUI and HideUI work as in UIBaseChild, with the opening effect unless isShowUIEffect is off,
 * and play AudioManager's open and close sounds.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class UIBase<T> : MonoSingleton<T> where T : UIBase<T>
{
    /// <summary>
    /// Set once BindUI has run, so later calls return at once; _Get also uses it to tell a panel
    /// that was never bound from one that lacks the requested child.
    /// </summary>
    protected bool isBind = false;
    [HideInInspector] public bool isThisUIShow = false;
    /// <summary>
    /// Clearing this makes ShowUI turn mGOContent on directly instead of through
    /// UIBaseChild.SetVisiable.
    /// </summary>
    protected bool isShowUIEffect = true;
    /// <summary>
    /// Keyed by child name with any '.method' or ':method' part cut off; values are the matching
    /// component, or the GameObject itself for mGO children.
    /// </summary>
    protected Dictionary<string, Object> uiItemDic = new Dictionary<string, Object>();

    public virtual void BindUI()
    {
        if (isBind)
        {
            return;
        }
        isBind = true;
        // Passing true includes inactive children, so parts of the panel that start hidden are
        // bound too; a name that matches none of the prefixes is skipped.
        foreach (Transform item in transform.GetComponentsInChildren<Transform>(true))
        {
            string key = item.gameObject.name;
            // A name starting with '.' counts as a button only if it has a Button. For '.OnClose'
            // the listener calls OnClose, but the stored key is the empty text before the dot,
            // which Add refuses.
            if (key.StartsWith("mBtn") || (key.StartsWith(".") && item.GetComponent<Button>()))
            {
                Button button = item.GetComponent<Button>();
                if (button == null)
                {
                    Debug.LogError("Button:" + key + "上没有Button组件");
                    continue;
                }
                // For 'mBtnStart.OnStart' the split gives ['mBtnStart', 'OnStart'], so a click
                // calls a parameterless OnStart of the concrete panel, public or not; with no '.',
                // or no such method, the button is only stored.
                MethodInfo method = FindMethod(key, '.', System.Type.EmptyTypes);
                if (method != null)
                {
                    button.onClick.AddListener(() => { method.Invoke(this, null); });
                }
                Add(key.Split('.')[0], button);
            }
            else if (key.StartsWith("mToggle") || (key.StartsWith(".") && item.GetComponent<Toggle>()))
            {
                Toggle toggle = item.GetComponent<Toggle>();
                // A ':' takes priority over '.', so 'mToggleSound:OnSound' and
                // 'mToggleSound.OnSound' both bind OnSound, which must take exactly one bool;
                // either way the key stored is 'mToggleSound'.
                MethodInfo method = FindMethod(key, key.Contains(":") ? ':' : '.', new[] { typeof(bool) });
                // An mToggle child without a Toggle gets no listener and is then dropped by Add,
                // with no error, unlike an mBtn child without a Button.
                if (method != null && toggle != null)
                {
                    toggle.onValueChanged.AddListener((bool isOn) => { method.Invoke(this, new object[] { isOn }); });
                }
                Add(key.Split(':')[0].Split('.')[0], toggle);
            }
            else if (key.StartsWith("mGO"))
            {
                Add(key, item.gameObject);
            }
            else if (key.StartsWith("mText"))
            {
                // This and the prefixes below store the named component; a child lacking it gives
                // null, which Add drops.
                Add(key, item.GetComponent<Text>());
            }
            else if (key.StartsWith("mImg"))
            {
                Add(key, item.GetComponent<Image>());
            }
            else if (key.StartsWith("mRImg"))
            {
                Add(key, item.GetComponent<RawImage>());
            }
            else if (key.StartsWith("mSlider"))
            {
                Add(key, item.GetComponent<Slider>());
            }
            else if (key.StartsWith("mInput"))
            {
                Add(key, item.GetComponent<InputField>());
            }
        }
    }

    private void Add(string key, Object item)
    {
        // The first child bound under a key wins; later children with the same key, and empty
        // keys, are ignored without a message.
        if (item != null && key.Length > 0 && !uiItemDic.ContainsKey(key))
        {
            uiItemDic.Add(key, item);
        }
    }

    private MethodInfo FindMethod(string name, char separator, System.Type[] parameters)
    {
        string[] split = name.Split(separator);
        // Looks on the runtime panel type for an instance method with exactly the given parameter
        // types; only the text between the first and second separator is used, so 'mBtnA.B.C'
        // looks for B.
        return split.Length == 1 ? null : GetType().GetMethod(split[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, parameters, null);
    }

    public TItem _Get<TItem>(string name) where TItem : Object
    {
        if (uiItemDic.ContainsKey(name))
        {
            // A key that holds the wrong kind of object logs an error and still returns null.
            if (uiItemDic[name] as TItem == null)
            {
                Debug.LogError("组件:" + name + "上没有需要的组件");
            }
            return uiItemDic[name] as TItem;
        }
        // An unknown name logs a missing-child error, or a not-initialised error if BindUI has not
        // run yet, and returns null.
        if (isBind)
        {
            Debug.LogError("在" + gameObject.name + "面板下找不到组件:" + name);
        }
        else
        {
            Debug.LogError(GetType().Name + "未初始化,请检查是否先调用了BindUI");
        }
        return default(TItem);
    }

    public GameObject _Get(string name)
    {
        return _Get<GameObject>(name);
    }

    public virtual void ShowUI()
    {
        // The root is activated first so that the content's opening effect can run; a panel
        // without mGOContent or mGOMask just skips that step, and the open sound plays on every
        // call, even if the panel is already shown.
        gameObject.SetActive(true);
        if (uiItemDic.ContainsKey("mGOContent"))
        {
            GameObject go = uiItemDic["mGOContent"] as GameObject;
            if (isShowUIEffect)
            {
                UIBaseChild.SetVisiable(go);
            }
            else
            {
                go.SetActive(true);
            }
        }
        if (uiItemDic.ContainsKey("mGOMask"))
        {
            (uiItemDic["mGOMask"] as GameObject).SetActive(true);
        }
        isThisUIShow = true;
        if (AudioManager.Instance != null)
        {
            AudioManager.Instance.PlayAudio(AudioType.OpenUI);
        }
    }

    public virtual void HideUI()
    {
        // The close sound plays only if the panel was shown, so hiding an already hidden panel is
        // silent.
        if (isThisUIShow && AudioManager.Instance != null)
        {
            AudioManager.Instance.PlayAudio(AudioType.HideUI);
        }
        if (uiItemDic.ContainsKey("mGOMask"))
        {
            (uiItemDic["mGOMask"] as GameObject).SetActive(false);
        }
        // With mGOContent, the root stays active and only the content and mask are turned off;
        // without it, the whole panel is deactivated.
        if (uiItemDic.ContainsKey("mGOContent"))
        {
            (uiItemDic["mGOContent"] as GameObject).SetActive(false);
        }
        else
        {
            gameObject.SetActive(false);
        }
        isThisUIShow = false;
    }
}
