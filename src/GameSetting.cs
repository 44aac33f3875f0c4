/*
 * The Setting table by name. The table is read once the loading screen has its files (at once when
 * there is no loading screen); LoadSettingFinish tells when. GetSettingInfo gives a setting's
 * non-empty values in order, reading the table first if it has not been read yet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GameSetting : MonoSingleton<GameSetting>
{
    [HideInInspector] public bool LoadSettingFinish;
    private Dictionary<string, SettingEntity> settingDic;

    protected override void Init()
    {
        StartCoroutine(LoadSetting());
    }

    IEnumerator LoadSetting()
    {
        yield return new WaitUntil(() => OpenScenePanel.Instance == null || OpenScenePanel.Instance.LoadFileFinish);
        ReadTable();
    }

    private void ReadTable()
    {
        if (settingDic != null)
        {
            return;
        }
        settingDic = new Dictionary<string, SettingEntity>();
        foreach (SettingEntity entity in SettingDBModel.Instance.GetList())
        {
            settingDic[entity.Name] = entity;
        }
        LoadSettingFinish = true;
    }

    public string[] GetSettingInfo(string name)
    {
        ReadTable();
        List<string> values = new List<string>();
        if (settingDic.TryGetValue(name, out SettingEntity entity))
        {
            foreach (string value in new[] { entity.Value1, entity.Value2, entity.Value3 })
            {
                if (!string.IsNullOrEmpty(value))
                {
                    values.Add(value);
                }
            }
        }
        else
        {
            Debug.LogError("没有这个设置:" + name);
        }
        return values.ToArray();
    }
}
