/// <summary>
/// Holds string constants for the character's body parts, clothing pieces and growth keys, grouped
/// by the existing comments. A const name exists only in source, so renaming a constant is
/// harmless, while editing a value changes what every user of it refers to.
/// </summary>
public class RoleJointName
{
    //身体
    public const string shenti_xiongji = "shenti_1";
    /// <summary>
    /// Body values are plain part names with no size prefix. RoleAtlasName's tiers put a prefix in
    /// front of the same names, so the big tier's value for shenti_1 is big_shenti_1.
    /// </summary>
    public const string shenti_fuji = "shenti_2";
    public const string shenti_tunbu = "shenti_3";
    /// <summary>
    /// From here on each body value equals its constant name; only the three shenti entries differ
    /// from their names.
    /// </summary>
    public const string youshouParent = "youshouParent";
    public const string zuoshouParent = "zuoshouParent";
    public const string youtuiParent = "youtuiParent";
    public const string zuotuiParent = "zuotuiParent";
    public const string youjian = "youjian";
    public const string zuojian = "zuojian";
    public const string youxiaobi = "youxiaobi";
    public const string zuoxiaobi = "zuoxiaobi";
    public const string youdabi = "youdabi";
    public const string zuodabi = "zuodabi";
    public const string youshou = "youshou";
    public const string zuoshou = "zuoshou";
    public const string tou = "tou";
    public const string youxiaotui = "youxiaotui";
    public const string zuoxiaotui = "zuoxiaotui";
    public const string youdatui = "youdatui";
    public const string zuodatui = "zuodatui";
    public const string youjiao = "youjiao";
    public const string zuojiao = "zuojiao";
    //衣服
    public const string yifu_shenti_yifu = "shenti_yifu";
    /// <summary>
    /// Each clothing value is its constant name without the yifu_ prefix, and the same seven
    /// strings reappear in RoleAtlasName.
    /// </summary>
    public const string yifu_kua_yifu = "kua_yifu";
    public const string yifu_zuotui_yifu = "zuotui_yifu";
    public const string yifu_zuobi_yifu = "zuobi_yifu";
    public const string yifu_youtui_yifu = "youtui_yifu";
    public const string yifu_youbi_yifu = "youbi_yifu";
    public const string yifu_tou_yifu = "tou_yifu";

    //肌肉生长变化值
    public const string UP_BODY = "UP_BODY";
    /// <summary>
    /// Growth keys: each value equals its constant name.
    /// </summary>
    public const string UP_BODY_FUJI = "UP_BODY_FUJI";
    public const string UP_RIGHT_HAND = "UP_RIGHT_HAND";
    public const string UP_LEFT_HAND = "UP_LEFT_HAND";
    public const string UP_RIGHT_LEG = "UP_RIGHT_LEG";
    public const string UP_LEFT_LEG = "UP_LEFT_LEG";
}

/// <summary>
/// Atlas region names in four size tiers, big, middle, small and mini, plus clothing. A tier value
/// is the tier prefix, an underscore and a part name, and the shenti parts end in 1, 2 or 3 as in
/// RoleJointName.
/// </summary>
public class RoleAtlasName
{
    //大
    public const string big_dabi = "big_dabi";
    public const string big_jian = "big_jian";
    public const string big_jiao = "big_jiao";
    public const string big_shou = "big_shou";
    public const string big_tou = "big_tou";
    public const string big_xiaobi = "big_xiaobi";
    public const string big_datui = "big_datui";
    public const string big_xiaotui = "big_xiaotui";
    public const string big_shenti_xiongji = "big_shenti_1";
    public const string big_shenti_fuji = "big_shenti_2";
    public const string big_shenti_tunbu = "big_shenti_3";

    //中
    public const string middle_dabi = "middle_dabi";
    /// <summary>
    /// The middle tier lists the same eleven parts as the big tier, in the same order.
    /// </summary>
    public const string middle_jian = "middle_jian";
    public const string middle_jiao = "middle_jiao";
    public const string middle_shou = "middle_shou";
    public const string middle_tou = "middle_tou";
    public const string middle_xiaobi = "middle_xiaobi";
    public const string middle_datui = "middle_datui";
    public const string middle_xiaotui = "middle_xiaotui";
    public const string middle_shenti_xiongji = "middle_shenti_1";
    public const string middle_shenti_fuji = "middle_shenti_2";
    public const string middle_shenti_tunbu = "middle_shenti_3";

    //小
    public const string small_dabi = "small_dabi";
    /// <summary>
    /// The small and mini tiers list ten parts each, in their own order; the order has no effect on
    /// the values.
    /// </summary>
    public const string small_datui = "small_datui";
    public const string small_jian = "small_jian";
    public const string small_jiao = "small_jiao";
    public const string small_shou = "small_shou";
    public const string small_xiaobi = "small_xiaobi";
    public const string small_xiaotui = "small_xiaotui";
    public const string small_shenti_xiongji = "small_shenti_1";
    public const string small_shenti_fuji = "small_shenti_2";
    public const string small_shenti_tunbu = "small_shenti_3";


    //小小
    public const string mini_dabi = "mini_dabi";
    public const string mini_datui = "mini_datui";
    public const string mini_jian = "mini_jian";
    public const string mini_jiao = "mini_jiao";
    public const string mini_shou = "mini_shou";
    public const string mini_xiaobi = "mini_xiaobi";
    public const string mini_xiaotui = "mini_xiaotui";
    public const string mini_shenti_xiongji = "mini_shenti_1";
    public const string mini_shenti_fuji = "mini_shenti_2";
    public const string mini_shenti_tunbu = "mini_shenti_3";

    //衣服
    public const string tou_yifu = "tou_yifu";
    /// <summary>
    /// Same values as RoleJointName's yifu_ constants, so either class names a clothing piece with
    /// the same string.
    /// </summary>
    public const string kua_yifu = "kua_yifu";
    public const string shenti_yifu = "shenti_yifu";
    public const string youbi_yifu = "youbi_yifu";
    public const string youtui_yifu = "youtui_yifu";
    public const string zuobi_yifu = "zuobi_yifu";
    public const string zuotui_yifu = "zuotui_yifu";
}
