using UnityEngine;

public static partial class Scenes
{
    // The loading screen. The analytics objects come first (OpenScenePanel sends an event in Awake) and live on into the game.
    static void OpenScene()
    {
        ManagerUnlessKept<SDKLogManager>();
        ManagerUnlessKept<UmengAndroidLifeCycleCallBack>();
        var canvas = UIObject("Canvas", null).transform;
        var open = Panel<OpenScenePanel>(canvas);
        Children(Child(open, "mGOContent"), "mSliderProcessBar", "mTextProcess", "mTextBan", "mGONotNetWork/Tip=网络连接失败");
        Inactive(Find(open, "mGONotNetWork"));
        open.downLoadUrl = DownloadUrl;
    }
}
