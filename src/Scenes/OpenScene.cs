using UnityEngine;

public static partial class Scenes
{
    // The loading screen. The analytics objects come first (OpenScenePanel sends an event in Awake) and live on into the game.
    static void OpenScene()
    {
        Keep<SDKLogManager>();
        Keep<UmengAndroidLifeCycleCallBack>();
        var canvas = UI("Canvas", null).transform;
        var open = Panel<OpenScenePanel>(canvas);
        Kids(Kid(open, "mGOContent"), "mSliderProcessBar", "mTextProcess", "mTextBan", "mGONotNetWork/Tip=网络连接失败");
        Off(Find(open, "mGONotNetWork"));
        open.downLoadUrl = DownloadUrl;
    }
}
