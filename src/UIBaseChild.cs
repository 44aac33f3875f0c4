/*
 * Base for UI panels that find their widgets by naming convention. BindUI runs once from Awake and
 * walks every descendant, including inactive ones. It stores components under name prefixes such
 * as _mBtn, _mGO or _mText in uiItemDic. It also wires button and toggle events to methods named
 * after the separator in the object name. _Get then fetches the stored components by name, logging
 * instead of throwing when one is missing. ShowUI and HideUI switch the _mGOContent and _mGOMask
 * entries, with an optional scale-up on show.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Reflection;
using System;
using DG.Tweening;

public class UIBaseChild : MonoBehaviour {

    [HideInInspector] protected bool isBind = false;   //防止绑定两次
    [HideInInspector] public bool isThisUIShow = false;     //判断界面是否显示出来
    /// <summary>
    /// Keyed by object name. Add throws if two matching descendants share a name, for example two
    /// objects both named _mGOPanel.
    /// </summary>
    protected Dictionary<string, UnityEngine.Object> uiItemDic = new Dictionary<string, UnityEngine.Object>();  //存储界面上的所有组件
    private void Awake()
    {
        BindUI();
    }
    /// <summary>
    /// 绑定界面上的组件
    /// </summary>
    public virtual void BindUI()
    {
        if (isBind)
        {
            return;
        }
        isBind = true;
        string key = "";
        // Passing true includes inactive children, so widgets hidden at startup are still bound.
        Transform[] trans = transform.GetComponentsInChildren<Transform>(true);
        foreach (Transform item in trans)
        {
            key = item.gameObject.name;
            // Names starting with a dot get their click event wired but are not stored, so _Get
            // cannot find them.
            if (key.StartsWith("_mBtn") || (key.StartsWith(".") && item.GetComponent<Button>()))
            {
                BindButton(item);
                if (key.StartsWith("_mBtn"))
                {
                    // Only the part before the first dot becomes the key: _mBtnOk.OnClickOk is
                    // stored as _mBtnOk, and OnClickOk is the method BindButton wires.
                    key = key.Split('.')[0];
                    uiItemDic.Add(key, item.GetComponent<Button>());
                }

            }
            else if (key.StartsWith("_mGO"))
            {
                // _mGO entries store the GameObject itself rather than a component.
                uiItemDic.Add(key, item.gameObject);
            }
            else if (key.StartsWith("_mText"))
            {
                // These prefixes keep the full object name as the key and store nothing when the
                // expected component is missing.
                if (item.GetComponent<Text>())
                    uiItemDic.Add(key, item.GetComponent<Text>());
            }
            else if (key.StartsWith("_mImg"))
            {
                if (item.GetComponent<Image>())
                    uiItemDic.Add(key, item.GetComponent<Image>());
            }
            else if (key.StartsWith("_mRImg"))
            {
                if (item.GetComponent<RawImage>())
                    uiItemDic.Add(key, item.GetComponent<RawImage>());
            }
            else if (key.StartsWith("_mSlider"))
            {
                if (item.GetComponent<Slider>())
                    uiItemDic.Add(key, item.GetComponent<Slider>());
            }
            else if (key.StartsWith("_mToggle") || (key.StartsWith(".") && item.GetComponent<Toggle>()))
            {
                BindToggle(item.GetComponent<Toggle>());
                if (key.StartsWith("_mToggle"))
                {
                    key = key.Split('.')[0];
                    uiItemDic.Add(key, item.GetComponent<Toggle>());
                }
            }
            else if (key.StartsWith("_mInput"))
            {
                if (item.GetComponent<InputField>())
                    uiItemDic.Add(key, item.GetComponent<InputField>());
            }
        }
       
    }
    /// <summary>
    /// 获取组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="name"></param>
    /// <returns></returns>
    public T _Get<T>(string name) where T : UnityEngine.Object
    {
        bool hasKey = uiItemDic.ContainsKey(name);
        if (hasKey)
        {
            if (uiItemDic[name] == null || uiItemDic[name] as T == null)
            {
                Debug.LogError("组件:" + name + "上没有需要的组件");
                return default(T);
            }
            return uiItemDic[name] as T;
        }
        else
        {
            if (isBind == true)
            {
                if (uiItemDic.Count == 0)
                {
                    Debug.LogError("字典中没东西");
                }
                else
                {
                    Debug.LogError("在" + this.gameObject.name + "面板下找不到组件:" + name);
                }                 
            }
            else
            {
                Debug.LogError(this.GetType().Name + "未初始化,请检查是否先调用了基类的Awake方法");
            }
        }
        return default(T);
    }
    /// <summary>
    /// 绑定按钮事件
    /// </summary>
    /// <param name="obj"></param>
    private void BindButton(Transform obj)
    {
        if (obj.GetComponent<Button>() == null)
        {
            Debug.LogError("Button:" + obj.name + "上没有Button组件");
            return;
        }
        string[] split = obj.name.Split('.');
        if (split.Length == 1)
        {
            return;
        }
        string eventName = split[1];
        // Resolves the type from its short name. Type.GetType finds such a name only for a type
        // without a namespace in the calling assembly or mscorlib.
        Type type = Type.GetType(this.GetType().Name);       //获得反射信息
        // Public methods are tried first, then non-public instance ones. A bound button method
        // must take no parameters.
        MethodInfo method = type.GetMethod(eventName);      //获得方法信息
        if (method == null)
        {
            BindingFlags flags =     //非公开的实例方法
              BindingFlags.NonPublic |
              BindingFlags.Instance;
            method = type.GetMethod(eventName, flags);
        }
        if (method != null)
        {
            // If no method matches, the button stays unwired and nothing is logged.
            obj.GetComponent<Button>().onClick.AddListener(() => { method.Invoke(this, null); });
        }
    }
    /// <summary>
    /// 绑定Toggle事件
    /// </summary>
    /// <param name="toggle"></param>
    private void BindToggle(Toggle toggle)
    {
        // If the name contains ':', that character is the separator instead of '.'. For example,
        // _mToggleA:OnA binds OnA, which must accept one bool.
        string[] split = toggle.name.Split(toggle.name.Contains(":") ? ':' : '.');
        if (split.Length == 1)
        {
            return;
        }
        string eventName = split[1];
        Type type = Type.GetType(this.GetType().Name);       //获得反射信息
        MethodInfo method = type.GetMethod(eventName);      //获得方法信息
        if (method == null)
        {
            BindingFlags flags =     //非公开的实例方法
              BindingFlags.NonPublic |
              BindingFlags.Instance;
            method = type.GetMethod(eventName, flags);
        }
        if (method != null)
        {
            toggle.onValueChanged.AddListener((bool isOn) => { method.Invoke(this, new object[] { isOn }); });
        }
    }
    #region 界面显示相关
    /// <summary>
    /// 显示当前界面
    /// </summary>
    public virtual void ShowUI(bool showEffect=true)
    {
        if (uiItemDic.ContainsKey("_mGOContent"))
        {
            GameObject go = uiItemDic["_mGOContent"] as GameObject;
            if (showEffect)
            {
                SetVisiable(go);
            }
            else
            {
                go.SetActive(true);
            }
            
        }
        if (uiItemDic.ContainsKey("_mGOMask"))
        {
            GameObject go = uiItemDic["_mGOMask"] as GameObject;
            go.SetActive(true);
        }
        isThisUIShow = true;
        this.gameObject.SetActive(true);
    }
    /// <summary>
    /// 隐藏当前界面 但不销毁界面
    /// </summary>
    public virtual void HideUI()
    {
        bool isHasContent = false;
        if (uiItemDic.ContainsKey("_mGOContent"))
        {
            GameObject go = uiItemDic["_mGOContent"] as GameObject;
            go.SetActive(false);
            isHasContent = true;
        }
        if (uiItemDic.ContainsKey("_mGOMask"))
        {
            GameObject go = uiItemDic["_mGOMask"] as GameObject;
            go.SetActive(false);
        }
        // When a content child exists, only it and the mask are hidden and the root stays active;
        // otherwise the root itself is deactivated.
        if (isHasContent == false)
        {
            this.gameObject.SetActive(false);
        }
        isThisUIShow = false;
    }

    public virtual void Close() {
        HideUI();
    }


    public static void SetVisiable(GameObject target)
    {
        target.gameObject.SetActive(true);
        target.transform.localScale = Vector3.one * .3f;
        // DOTween grows the target from 0.3 to full scale over 0.35 seconds.
        target.transform.DOScale(Vector3.one, .35f);
    }

    #endregion
}
