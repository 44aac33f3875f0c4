/*
 * Loads ID-to-text pairs from the language table into a static dictionary once per run and looks
 * strings up by ID.
 */
using UnityEngine;
using System.Collections.Generic;

public class Language : MonoBehaviour
{
    static Dictionary<string, string> languageDic = new Dictionary<string, string>();
    static bool isInit = false;

    void Awake()
    {
        LoadLanguageExcel();
    }

    void LoadLanguageExcel()
    {
        // isInit is static, so later instances skip reloading; a duplicate ID in the table makes
        // Add throw.
        if (isInit)
            return;
        isInit = true;
        List<LanguageEntity> infoList = LanguageDBModel.Instance.GetList();
        for (int i = 0; i < infoList.Count; i++)
        {
            languageDic.Add(infoList[i].LANGUAGE_ID, infoList[i].LANGUAGE_VALUE);
        }
    }



    /// <summary> 
    /// 跟LanguageID获取具体的字符串 
    /// </summary>
    public static string GetLanguage(string languageID)
    {
        // A missing ID or empty value logs an error and returns the ID itself, and so does every
        // lookup made before any Language Awake has run.
        string value = "";
        languageDic.TryGetValue(languageID, out value);
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogError("找不到语言ID:" + languageID);
            return languageID;
        }
        return value;
    }
}
