/*
 * Holds static settings for the ad SDK: the current screen size, read fresh on each access, the
 * application and ad slot ID strings, and a user ID kept in PlayerPrefs.
 */
using UnityEngine;

public class SDKConfig
{
    public static int width { get { return Screen.width; } }
    public static int height { get { return Screen.height; } }

    public static string ApplicationID = "YOUR_PANGLE_APP_ID";
    /// <summary>
    /// 信息流广告ID
    /// </summary>
    public static string MessageStreamID = "YOUR_FEED_AD_SLOT_ID";
    /// <summary>
    /// 启动页广告
    /// </summary>
    public static string OpenScreenID = "YOUR_SPLASH_AD_SLOT_ID";
    //奖励广告
    public static string RewardVideo = "YOUR_REWARD_VIDEO_SLOT_ID";
    //横幅广告Banner
    public static string BannerID = "YOUR_BANNER_SLOT_ID";
    //插屏广告
    public static string insertBannerID = "YOUR_INTERSTITIAL_SLOT_ID";

    //友盟appKey
    public static string UMKey = "YOUR_UMENG_APP_KEY";

    private static string WECHATUSERKEY = "WeChatUserID";
    public static string WeChatDefuat = "WeChatDefuat";

    /// <summary>
    /// Reads and writes PlayerPrefs under the WECHATUSERKEY key. Until a value is stored it returns
    /// WeChatDefuat, so callers can compare against that string to tell that no ID has been set.
    /// </summary>
    public static string WeChatUserID 
    {
        get
        {
            return PlayerPrefs.GetString(WECHATUSERKEY, WeChatDefuat);
        }
        set
        {
            PlayerPrefs.SetString(WECHATUSERKEY, value);
        }
    }
}
