using UnityEngine;

/// <summary>
/// Forwards app pause and resume to Umeng analytics and survives scene changes.
/// </summary>
public class UmengAndroidLifeCycleCallBack: MonoBehaviour
{
    void Awake()
    {
        // Keeping this object across scene loads lets pause events reach it in every scene.
        DontDestroyOnLoad(this.gameObject);
    }
    void OnApplicationPause(bool isPause)
    {
        // Editor runs return before any logging or analytics call.
        if (Application.isEditor) return;
        Debug.Log("Umeng:OnApplicationPause"+isPause);
        if (isPause)
        {
            Debug.Log("Umeng:----onPause");
            Umeng.Analytics.onPause();
            Umeng.Analytics.onKillProcess();
        }
        else
        {
            Debug.Log("Umeng:----onResume");
            Umeng.Analytics.onResume();
        }
    }

    void OnApplicationQuit()
    {
        if (Application.isEditor) return;
        Debug.Log("Umeng:OnApplicationQuit");
    }
}
