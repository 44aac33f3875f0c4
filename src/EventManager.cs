using UnityEngine;

/// <summary>
/// 事件类
/// </summary>
public class EventManager
{
    /// <summary>
    /// 衣服状态发生改变
    /// </summary>
    public static FEvent OnClothesStateChange = new FEvent();

    /// <summary>
    /// 更新每日任务数据
    /// </summary>
    public static FEvent<DailyTaskType, int,int> OnUpdateDailyTaskData = new FEvent<DailyTaskType, int,int>();

    /// <summary>
    /// 每日任务按钮红点事件
    /// </summary>
    public static FEvent<bool> OnShowDailyTaskRedPoint = new FEvent<bool>();

    /// <summary>
    /// 公会创建后发出的事件
    /// </summary>
    public static FEvent<bool> OnGuildCreated = new FEvent<bool>();

    /// <summary>
    /// 屏幕分辨率变化事件
    /// </summary>
    public static FEvent<Vector2Int> ScreenResolutionEvt = new FEvent<Vector2Int>();

    /// <summary>
    /// 当点击隐藏或显示居民区
    /// </summary>
    public static FEvent<ShowRoleWay> OnClickHideLow = new FEvent<ShowRoleWay>();

  
    /// <summary>
    /// 当前肌肉值发生改变
    /// </summary>
    public static FEvent OnMuscleValueChange = new FEvent();

    /// <summary>
    /// 肌肉每秒添加值发生改变
    /// </summary>
    public static FEvent OnMuscleAddValueChange = new FEvent();
    /// <summary>
    /// 点击按钮后 value值变化了
    /// </summary>
    public static FEvent OnClickMuscleAddValueChange = new FEvent();

    /// <summary>
    /// 当前金钱值发生改变
    /// </summary>
    public static FEvent OnMoneyValueChange = new FEvent();

    /// <summary>
    /// 当前钻石值发生改变
    /// </summary>
    public static FEvent OnDiamondValueChange = new FEvent();

    /// <summary>
    /// 全体肌肉增加值发生改变
    /// </summary>
    public static FEvent OnAllAddMuscleTempValueChange = new FEvent();

    /// <summary>
    /// 金币数量改变
    /// </summary>
    public static FEvent < int> OnJiLeiMoneyCountValueChange = new FEvent<int>();

    /// <summary>
    /// 解锁场景数量改变
    /// </summary>
    public static FEvent OnUnLockSceneNumberValueChange = new FEvent();
    /// <summary>
    /// 商城刷新
    /// </summary>
    public static FEvent OnUpdateShopItemUI = new FEvent();

    /// <summary>
    /// 开局任务红点通知
    /// </summary>
    public static FEvent<bool> OnShowStartTaskRedPoint = new FEvent<bool>();

    /// <summary>
    /// TAGET SIZE 任务状态改变
    /// </summary>
    public static FEvent OnTargetSizeQuestStateChange = new FEvent();

    /// <summary>
    /// 显示的肌肉值改变
    /// </summary>
    public static FEvent<string> OnCurrentCMShowValueChange = new FEvent<string>();

    /// <summary>
    /// 是否显示TargetSize红点状态改变
    /// </summary>
    public static FEvent<bool> OnTargetSizeRedPoint = new FEvent<bool>();

    /// <summary>
    /// 是否到达最后一天
    /// </summary>
    public static FEvent OnPassAtLastOneDay = new FEvent();

    /// <summary>
    /// 过天次数更新
    /// </summary>
    public static FEvent OnPassOneDayTimesUpdate = new FEvent();

    /// <summary>
    /// 获得离线收益
    /// </summary>
    public static FEvent<int> OnGetOffLineTime = new FEvent<int>();
}
