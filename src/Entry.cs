using UnityEngine;

/// <summary>
/// Draws three immediate-mode buttons, and each one loads a named scene when clicked.
/// </summary>
public class Entry : MonoBehaviour
{

    void OnGUI()
    {
        if (GUI.Button(new Rect(150, 100, 500, 100), "AnalyticsEntry"))
        {
            // The scene name must be in the build settings for LoadLevel to find it.
            Application.LoadLevel("AnalyticsEntry");
        }
        if (GUI.Button(new Rect(150, 300, 500, 100), "Push"))
        {
            Application.LoadLevel("PushDemo");
        }
        if (GUI.Button(new Rect(150, 500, 500, 100), "Social"))
        {
            Application.LoadLevel("SocialDemo");
        }
    }

}
