/*
 * In Awake, replaces the attached Text's content with Language.GetLanguage(languageID), but only
 * when there is a Text component and the ID is not empty.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 挂在ui上的这个脚本，语言会自动改变，方便语言包测试
/// </summary>
public class TextLanguage : MonoBehaviour {

    public string languageID="";
	void Awake () {
        var text = GetComponent<Text>();
        if (text!=null&&!string.IsNullOrEmpty(languageID))
        {
            text.text = Language.GetLanguage(languageID);
        }
	}
}
