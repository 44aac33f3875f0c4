using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The muscle-plane body parts, as MuscleManager.bodyPart lists their targets.
    static readonly string[] PartNames = { "RightArm", "LeftArm", "Chest", "Belly", "RightLeg", "LeftLeg" };
    static readonly string[] PartTargets = { "UP_RIGHT_HAND", "UP_LEFT_HAND", "UP_BODY", "UP_BODY", "UP_RIGHT_LEG", "UP_LEFT_LEG" };

    // The game. Objects are made in the order that their Awake calls need: the data and clock managers, then the panels
    // that the managers touch in Awake (MainUI, StatePanel, RolePanel, TargetPanel before the body parts, BottomPanel), then the managers.
    static void GameScene()
    {
        Mgr<GameSetting>();
        Mgr<ApplicationData>();
        Mgr<Language>();
        Keep<SDKLogManager>();
        Keep<UmengAndroidLifeCycleCallBack>();
        Mgr<GlobalData>();
        Mgr<TimerCenter>().timeUrl = TimeUrl;
        Mgr<GlobalTimer>();
        Mgr<RecordTimeManager>();
        var ads = Keep<VideoAdController>();
        if (ads != null) ads.example = ads.gameObject.AddComponent<Example>();
        Audio();
        Mgr<DressPointManager>();

        var ui = UI("Canvas", null, typeof(UIManager)).transform;
        var main = Panel<MainUI>(ui, ".OnClickEmail", ".OnClickSport/mGORedPoint_SportMan", ".OnClickPlayAD/Icon", ".OnClickShop",
            ".OnClickGameTarget/mGORedPoint_TargetSize", ".OnClickPig/mGOPao/mTextCount", ".OnClickSetting", ".OnClickDeleteAll", ".OnClickLoadExcel");
        Hide(main, "mGORedPoint_SportMan", "mGORedPoint_TargetSize");
        var bubble = Find(main, "mGOPao").gameObject;
        bubble.AddComponent<CanvasGroup>().alpha = 0;
        bubble.AddComponent<Animation>();
        var icon = Find(main, "Icon").gameObject;
        icon.AddComponent<Image>();
        icon.AddComponent<ImageSwitchAnimation>().sprites = Sprs("UI/ad1", "UI/ad2");

        var state = State(ui);
        var role = Role(ui);
        var target = Popup<TargetPanel>(ui, false, "mGOParent", "mTextMoney", ".OnClickClose");
        Item<TargetTaskUI>(C(target), "_mImgLogo", "_mTextInfo1", "_mTextInfo2", "_mTextCount", "_mImgBar",
            "_mBtnClick.OnClickGetReward", "_mBtnGoTo.OnClickGoTo", "_mTextFinish=已领取");
        state.movePanel = Bottom(ui);
        Popups(ui, role);
        Tutorial(ui, main.gameObject);
        Feedback(ui);
        DebugPanel(ui);

        Mgr<InstrumentManager>();
        Mgr<WorkSkillManager>();
        Mgr<PlaceManager>();
        var clothes = Mgr<ClothesManager>();
        clothes.dressPoints = Array.ConvertAll(new[] { "tou_yifu_Dress", "shenti_yifu_Dress", "kua_yifu_Dress" }, n => Find(role, n).gameObject);
        clothes.parent = role.playerRole.transform;
        Mgr<StartTaskManager>();
        Mgr<DailyTaskManager>();
        Mgr<MuscleManager>();
    }

    static Transform C(Component panel) => Find(panel, "mGOContent");

    static void Hide(Component root, params string[] names)
    {
        foreach (string n in names) Off(Find(root, n));
    }

    // Sounds: a pool of one-shot sources (the inactive template) and the background music (playing, as playOnAwake does).
    static void Audio()
    {
        var audio = Mgr<AudioManager>();
        audio.gameObject.AddComponent<PathologicalGames.SpawnPool>().poolName = "Audio";
        audio.prefab = Off(UI("Sound", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>());
        audio.BGM = UI("BGM", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        audio.BGM.clip = Resources.Load<AudioClip>("Audio/BGM");
        audio.BGM.loop = true;
        audio.BGM.Play();
        audio.showUI = Resources.Load<AudioClip>("Audio/ShowUI");
        audio.hideUI = Resources.Load<AudioClip>("Audio/HideUI");
        audio.successful = Resources.Load<AudioClip>("Audio/Successful");
    }

    // The status bar: counters, the passive-growth bar, the hide button, the auto-click clock, the task, live-stream and job buttons.
    static StatePanel State(Transform ui)
    {
        var state = Panel<StatePanel>(ui, "mGOShowPoint");
        At(Kid(state, "mGOHidePoint"), 0, -600);
        var c = Kids(Kid(state, "mGOContent"), "mTextMuscleValue", "mTextAddMuscleValue", "mTextMoney", "mTextDiamond",
            "mTextClickAddMuscleHandValue", "mTextAllUpMuscleValue", "mImgFill", "mBtnClickHide.OnClickHideLow",
            "mGOClock/mBtnClock.OnClickOpenAutoClick", "mGOClock/mTextAutoTime",
            "mGOStartTaskItem/.OnClickStartTask/mGORedPoint_StartTask", "mGOEmail/.OnClickDailyTaskPanel/mGODailyTaskRedPoint", ".OnClickZhiBo");
        Add<Animation>(c, "mTextAutoTime", "mBtnClock.OnClickOpenAutoClick", ".OnClickZhiBo");
        Find(c, ".OnClickZhiBo").gameObject.AddComponent<AnimationDelay>().delay = 2;
        var job = Kids(Kid(c, "mBtnJianZhi.OnClickOpenJianZhi"), "mGOFindWork=找兼职", "mGOInWork=打工中");
        var hand = UI("Hand", job, typeof(Image), typeof(Animation));
        job.gameObject.AddComponent<JianZhiButtonState>().hand = Off(hand);
        Hide(c, "mGORedPoint_StartTask", "mGODailyTaskRedPoint", "mGOInWork");
        var times = UI("LevelUpTimes", c, typeof(Text), typeof(LevelUpDayTimes));
        times.GetComponent<LevelUpDayTimes>().tx_timeRemain = times.GetComponent<Text>();
        state.inWork = Spr("UI/inWork");
        state.normalWork = Spr("UI/normalWork");
        return state;
    }

    // The character view: background, the skeleton (PlayerSpineConfig) with the clothes on its bones, the virtual skeleton of the
    // growth effect, the tap area (a polygon) with its meter, the points where instrument icons drop, and the speech bubble.
    static RolePanel Role(Transform ui)
    {
        var role = Panel<RolePanel>(ui, "mGOShowPoint", "mGOContent", "ClickBar/mImgFill");
        UI("mImgBG", Kid(role, "mGOBG"), typeof(IgnorAlphaImage));
        At(Kid(role, "mGOHidePoint"), 0, -150, role.upScaleValue);
        Off(UI("mImgDropItem", role.transform, typeof(Image)));

        var player = UI("PlayerRole", role.transform, typeof(PlayerSpineConfig), typeof(ChangeBodyPart)).GetComponent<PlayerSpineConfig>();
        player.mSkeletonGraphic = Skeleton(player.transform);
        player.mSkeletonGraphic.gameObject.AddComponent<PartColorChange>();
        player.mSpineAtlas = Atlas();
        var face = player.GetComponent<ChangeBodyPart>();
        face.mBodyFace = Atlas();
        face.mSkeletonRenderer = player.mSkeletonGraphic;
        Off(UI("tou_yifu_Dress", Find(player, "tou"), typeof(Image)));
        Off(UI("shenti_yifu_Dress", Find(player, "shenti_1"), typeof(Image)));
        Off(UI("kua_yifu_Dress", Find(player, "shenti_3"), typeof(Image)));
        role.playerRole = player.gameObject;

        var virt = UI("VirtualRole", role.transform, typeof(VirtualSpineConfig)).GetComponent<VirtualSpineConfig>();
        virt.mSkeletonAnimation = Skeleton(virt.transform);
        virt.mSpineAtlas = Atlas();
        UI("TestScale", role.transform, typeof(TestScale)).GetComponent<TestScale>().anima = player.mSkeletonGraphic;

        Off(UI("mGOBigEffect", role.transform, typeof(Image), typeof(UIAnimation))).GetComponent<UIAnimation>().imgs = Sprs("Effect/big1", "Effect/big2");
        UI(".OnClickAddHealth", role.transform, typeof(PolygonCollider2D), typeof(UIPolygon), typeof(Button));
        var speak = Part<RandomSpeakWord>(role.transform, "SpeakWord", "_mGOSpeak/_mTextSpeak");
        Add<CanvasGroup>(speak, "_mGOSpeak");

        // One drop point per instrument row (ten, more than Instrument.data has).
        var drops = Kid(role, "DropPoints");
        role.dropItemUpPoint = (RectTransform)At(Kid(drops, "DropUpPoint"), 0, 400);
        role.objectPoints = new Transform[10];
        for (int i = 0; i < 10; i++) role.objectPoints[i] = At(Kid(drops, "Point" + (i + 1)), -270 + 60 * i, -200);
        return role;
    }

    // The bottom area that StatePanel slides: the tab bar and its five planes; the muscle tab is open at the start.
    static Transform Bottom(Transform ui)
    {
        var area = UI("BottomArea", ui).transform;
        var bottom = Panel<BottomPanel>(area, "mToggleMuscle:OnClickMuscle/mGORedPoint_Muscle", "mToggleInstrument:OnClickInstrument/mGORedPoint_Instrument",
            "mToggleWork:OnClickWork/mGORedPoint_WorkSkill", "mTogglePlace:OnClickPlace", "mToggleDress:OnClickDress");
        Hide(bottom, "mGORedPoint_Muscle", "mGORedPoint_Instrument", "mGORedPoint_WorkSkill");
        Group(bottom);
        Find(bottom, "mToggleMuscle:OnClickMuscle").GetComponent<Toggle>().isOn = true;

        // Open, so that its body parts wake at the start (the tutorial sets them).
        var muscle = Panel<MusclePlane>(area, "mGOContent/BodyParts");
        Kids(C(muscle), "mTextLevel", "mBtnCilck.OnClickLevelUP/mTextSpend", "mGOLock/mTextSpend2",
            "mBtnLevelUpValue.OnClickLevelValue/mTextLevelValueInfo", ".OnClickResertBodySize", ".OnClickClear");
        Add<Animation>(muscle, "mTextLevel");
        muscle.bodyAddItems = BodyParts(Find(muscle, "BodyParts"), "");

        var ins = Plane<InstrumentPlane>(area);
        var item = Item<InstrumentInfo>(C(ins), "_mImgLogo", "_mTextName", "_mTextLevel", "_mTextAddValue", "_mTextBuffValue", "_mTextCostLessValue",
            "_mGOLockLogo", "_mBtnLevelUp.OnClickLevelUp/_mTextLabelUp", "_mBtnLevelUp.OnClickLevelUp/_mTextSpend", "_mBtnLock/_mTextUp",
            "_mBtnLevelUpValue.OnClickLevelValue/_mTextLevelValueInfo", "_mBtnLevelUpValue.OnClickLevelValue/_mGOVideo");
        Add<ButtonAction>(item, "_mBtnLevelUp.OnClickLevelUp");
        Add<Animation>(item, "_mTextLevel");

        var work = Plane<WorkSkillPlane>(area);
        work.showSprite = Spr("UI/show");
        work.hideSprite = Spr("UI/hide");
        Item<WorkSkillInfo>(C(work), "_mImgLogo", "_mTextName", "_mTextAddValue", "_mBtnLearnSkill.OnClickLearnThisSkill/_mTextLockSpend",
            "_mBtnLearnSkill.OnClickLearnThisSkill/_mImgCostLogo", "_mBtnSeeVideo.OnClickVideo/_mTextVideo");

        var place = Plane<PlacePlane>(area, "mGOHand", ".OnClickHelp");
        Item<PlaceInfo>(C(place), "_mImgLogo", "_mTextName", "_mTextAddValue", "_mBtnLock.OnClickLock/_mTextUp", "_mBtnChange.onClickChangeScene/_mTextChange");

        var dress = Plane<ClothesPlane>(area, ".Clothes:OnClickClothes/mTextClothes=衣服", ".Face:OnClickFace/mTextFace=头饰",
            ".Pant:OnClickPant/mTextPant=裤子", "mGOHand", ".OnClickHelp");
        Group(Find(dress, "mGOContent"));
        Find(dress, ".Clothes:OnClickClothes").GetComponent<Toggle>().isOn = true;
        var cloth = Item<ClothesInfo>(C(dress), "_mImgLogo", "_mTextName", "_mTextAddValue", "_mBtnLock.OnClickLock/_mTextUp", "_mBtnEquip.OnClickEquipClothes/_mTextEquipState");
        Hide(cloth, "_mBtnEquip.OnClickEquipClothes"); // shown once the piece is unlocked
        foreach (Component p in new Component[] { place, dress })
        {
            Add<Animation>(p, "mGOHand");
            Hide(p, "mGOHand");
        }
        return area;
    }

    // The tabs' ToggleGroup (a UI component of the scene, not of the scripts): turning a tab on turns the others off.
    static void Group(Component tabs)
    {
        var all = tabs.GetComponentsInChildren<Toggle>(true);
        foreach (var t in all) t.onValueChanged.AddListener(on => { if (on) foreach (var o in all) if (o != t) o.isOn = false; });
    }

    // A tab's plane with its list (mGOViewContent) in mGOContent, which stays hidden until its tab opens it: the plane itself
    // stays active, so that it starts with the game and MonoSingleton finds it.
    static T Plane<T>(Transform area, params string[] kids) where T : Component
    {
        var p = Panel<T>(area);
        var c = Kids(Kid(p, "mGOContent"), kids);
        Kid(c, "mGOViewContent");
        Off(c);
        return p;
    }

    // Body-part toggles (BodyAddItem) for the muscle plane, and for the tutorial's first choice, where they count the same parts.
    static BodyAddItem[] BodyParts(Transform parent, string prefix)
    {
        var items = new BodyAddItem[PartNames.Length];
        for (int i = 0; i < items.Length; i++)
        {
            var go = UI(prefix + PartNames[i], parent, typeof(Image), typeof(Toggle), typeof(BodyAddItem));
            Kids(go.transform, "_mGOHidePart", "_mGOShowPart", "_mTextLength");
            items[i] = go.GetComponent<BodyAddItem>();
            items[i].m_thisTagetName = PartTargets[i];
        }
        return items;
    }

    // The pop-up panels that buttons open.
    static void Popups(Transform ui, RolePanel role)
    {
        var shop = Popup<ShopPanel>(ui, true, "mGOParent", "mTextMoney", "mTextTitle", "mTextRewardMoney", ".OnClickSeeAD/mTextSeeAD", ".HideUI");
        Item<ShopItemUI>(C(shop), "_mTextName", "_mImgSprite", "_mTextDes", "_mTextInfo", "_mGOBar/_mImgBar", "_mGOBar/_mTextProcess",
            ".OnClickThisItem/_mTextLabel", "_mBtnVideo.OnClickVideo");
        Hide(C(shop), "_mBtnVideo.OnClickVideo"); // shown by video items only

        // The assistants' name and effect texts are what their items read (the effect as a format for the table's value).
        var sport = Popup<SportManPanel>(ui, true, "mTextTitleTip", "mGOHand", ".OnClickHelp", ".HideUI");
        Add<Animation>(sport, "mGOHand");
        Hide(sport, "mGOHand");
        string[] coaches = { "私教小王", "私教小李", "私教老张" }, experts = { "营养师", "康复师", "总教练" }, effects = { "健身效率+{0}", "全部器械+{0}级", "健身效率+{0}" };
        sport.sportManSingles = new SportManSingle[3];
        sport.sportManLevel = new SportManLevelUp[3];
        for (int i = 0; i < 3; i++)
            sport.sportManSingles[i] = Part<SportManSingle>(C(sport), "Coach" + (i + 1), "_mTextName=" + coaches[i],
                "_mTextInfo=立即获得{0}小时肌肉", "_mBtnLevelUp.OnClickUp/_mTextCount");
        for (int i = 0; i < 3; i++)
            sport.sportManLevel[i] = Part<SportManLevelUp>(C(sport), "Expert" + (i + 1), "_mTextName=" + experts[i],
                "_mTextInfo=" + effects[i], "_mImgIcon", "_mImgCanLevelup", "_mBtnLevelUp.OnClickUp/_mTextCount");

        var job = Popup<JianZhiPanel>(ui, true, "mTextCurrentHourReward", "mGOViewContent", "mBtnVideo", ".HideUI");
        Item<JianZhiUIInfo>(C(job), "_mImgLogo", "_mTextName", "_mTextMoneyCount", "_mBtnWork.OnClickWork/_mTextState",
            "_mGOTime/_mTextTime", "_mBtnToDayVideo.OnClickVideo", "_mGOAction");

        var live = Popup<ZhiBoPanel>(ui, false, "mTextFans", "mTextTotalUpValue", "mTextTarget", "mTextCurrentSpeed", "mBtnShowUp.OnClickThis",
            "mGOZhiBoMask", "mGOZhiBoImage/mGOPlayer", "mGOZhiBoImage/mImgZhiBoBar", "mGOZhiBoResult/mTextResult", "mGOZhiBoResult/mTextTIp",
            "mGOZhiBoResult/mBtnSeeVideo.OnClickGetVideo", "mGOZhiBoResult/.OnClickGetNow", ".HideUI");
        Hide(live, "mGOZhiBoMask", "mGOZhiBoImage", "mGOZhiBoResult");
        live.startPoint = Find(role, "mGOShowPoint");
        live.endPoint = Find(role, "mGOHidePoint");
        live.playerRole = role.playerRole.transform;
        live.SliderBar = Find(role, "ClickBar").gameObject;

        Popup<OffLinePanel>(ui, false, "mTextAddValue", ".OnClickGetNow", ".OnClickGetVideo");
        Popup<MuscleNextDayPanel>(ui, true, "mTextAddValue", "mTextState", ".OnClickGetNow", ".OnClickGetVideo", ".HideUI");
        Popup<AutoClickPanel>(ui, true, "mBtnOpen.OnClickOpen", "mTextTimeTip", "mImgBar", ".HideUI");
        var start = Popup<StartTaskPanel>(ui, false, "mGOParent", "mTextBigReward", "mBtnReward.OnClickGetAllReward/mTextAllRewardLabel", ".OnClickClose");
        Item<StartTaskUI>(C(start), "_mTextInfo1", "_mTextInfo2", "_mTextInfoProcess", "_mBtnClick.OnClickGetReward", "_mBtnGoTo.OnClickGoTo", "_mGOFinish");
        var daily = Popup<DailyTaskPanel>(ui, false, "mGOParent", "mTextBigReward", "mBtnReward.OnClickGetAllReward/mTextAllRewardLabel", ".OnClickClose");
        Item<DailyTaskUI>(C(daily), "_mTextInfo1", "_mTextInfo2", "_mTextInfoProcess", "_mBtnClick.OnClickGetReward", "_mBtnGoTo.OnClickGoTo", "_mGOFinish");
        // A letter is a button with its text.
        var mail = Popup<EmailPanel>(ui, false, "mGOParent", ".OnClickClose");
        Kid(Off(UI("mGOItem", C(mail), typeof(Image), typeof(Button))).transform, "Text=");
        var setting = Popup<SettingPanel>(ui, true, "mBtnBG.OnClickSettingBG", "mBtnMusic.OnClickSettingMusic", ".HideUI");
        setting.show_Sprite = Spr("UI/on");
        setting.hide_Sprite = Spr("UI/off");
        Panel<MuscleEatPanel>(ui);
    }

    // The first-start tutorial: the comic, the choice of three body parts, then the hand and speech steps over a mask.
    static void Tutorial(Transform ui, params GameObject[] hide)
    {
        var tut = Panel<TutorialPanel>(ui);
        Off(UI("mGOMask", tut.transform, typeof(IgnorAlphaImage_Alpha)));
        var c = Kids(Kid(tut, "mGOContent"), "mGOAnimationTutorial/.OnClickStart", "mGOHandTutorial/mGOFirstPanel/.OnClickConfirm",
            "mGOHandTutorial/mGOTutorialClick/mBtnHandClick", "mGOHandTutorial/mGOTutorialClick/mTextTip", "mGOHandTutorial/mGOPlayerSpeak/mBtnLabel");
        tut.m_Hand = UI("Hand", Find(c, "mGOTutorialClick"), typeof(Image), typeof(Animation)).GetComponent<Animation>();
        tut.labelItem = UI("Label", Find(c, "mGOPlayerSpeak"), typeof(Text), typeof(LabelShowTool)).GetComponent<LabelShowTool>();
        tut.labelItem.nextImage = Off(UI("Next", tut.labelItem.transform, typeof(Image)));
        tut.toggles = Array.ConvertAll(BodyParts(Find(c, "mGOFirstPanel"), "Choose"), b => b.GetComponent<Toggle>());
        tut.hideObj = hide;
        Hide(c, "mGOFirstPanel", "mGOPlayerSpeak");
        Off(c);
    }

    // Floating tips (pooled TipItem templates by TipType), the success and confirm panels, and the collect effects.
    static void Feedback(Transform ui)
    {
        var tip = Panel<TipPanel>(ui, "mTextTipContent", "mGOClickAddMuscleTip");
        var pool = Pool(tip.transform, "TipPool");
        Transform start = At(Kid(tip, "mGOStartPoint"), 0, 0), end = At(Kid(tip, "mGOEndPoint"), 0, 200), click = Find(tip, "mGOClickAddMuscleTip");
        Transform clickStart = At(Kid(click, "Start"), 0, 100), clickEnd = At(Kid(click, "End"), 0, 300);
        tip.showInfoTip = Tip(tip, "MessageTip", pool, tip.transform, start, end, false);
        tip.clickAddMuscleTip = Tip(tip, "ClickAddMuscleTip", pool, click, clickStart, clickEnd, true);
        tip.changeMuscleValueTip = Tip(tip, "MuscleValueChangeTip", pool, tip.transform, start, end, true);

        var ok = Popup<SuccessfulPanel>(ui, true, "mImgRotate", "mImgInfo", "mTextName", "mTextTip", "mBtnConfirm.OnClickConfirm");
        ok.speed = 60;
        ok.healthSprite = Spr("Icon/health");
        ok.moneySprite = Spr("Icon/money");
        ok.starSprite = Spr("Icon/star");
        Popup<ConfirmPanel>(ui, true, "mTextInfo", ".OnClickConfirm", ".OnClickCancel");

        var fx = UI("CollectEffectPanel", ui, typeof(CollectEffectPanel)).GetComponent<CollectEffectPanel>();
        fx.item = Off(UI("Icon", fx.transform, typeof(Image)));
        fx.liHuaEffect = Off(UI("LiHua", fx.transform, typeof(Image)));
        fx.healthEffect = Off(UI("HealthUp", fx.transform, typeof(Image)));
        fx.pool = Pool(fx.transform, "CollectPool");
        fx.poollihua = Pool(fx.transform, "LiHuaPool");
        fx.poolHealth = Pool(fx.transform, "HealthPool");
        fx.healthSprite = Spr("Icon/health");
        fx.moneySprite = Spr("Icon/money");
        fx.diamondSprite = Spr("Icon/diamond");
        fx.human1 = Spr("Icon/fan1");
        fx.human2 = Spr("Icon/fan2");
    }

    static TipItem Tip(Component panel, string name, PathologicalGames.SpawnPool pool, Transform parent, Transform start, Transform end, bool fade)
    {
        var tip = UI(name, panel.transform, typeof(TipItem)).GetComponent<TipItem>();
        if (fade) tip.gameObject.AddComponent<CanvasGroup>();
        tip.showInfoText = Kid(tip.transform, "Text=").GetComponent<Text>();
        tip.pool = pool;
        tip.parent = parent;
        tip.startPoint = start;
        tip.endPoint = end;
        return Off(tip);
    }

    // The debug panel: JustTest's handlers take arguments, so its buttons are wired here; TestMuscle binds its own.
    static void DebugPanel(Transform ui)
    {
        var test = UI("DebugPanel", ui, typeof(Image), typeof(JustTest)).GetComponent<JustTest>();
        var t = test.transform;
        test.image = test.GetComponent<Image>();
        Btn(t, "TestAddMoney", () => test.OnClickTestAddMoney(1000));
        Btn(t, "TestAddMuscle", () => test.OnClickTestAddHealth("10000"));
        Btn(t, "TestOpenAuto", test.OnClickOpenAuto);
        test.clickAuto = Kid(t, "TestOpenAuto/Label=打开自动点击").GetComponent<Text>();
        Btn(t, "TestNotAD", test.OnClickNotAD);
        Btn(t, "TestSwitchAnimation", test.OnClickSwitchAnimation);
        Btn(t, "TestSwitchBig", test.OnClickSwitchBig);
        Btn(t, "TestSwitchNormal", test.OnClickSwitchNormal);
        Btn(t, "TestNextDay", test.OnClickGoToNextDay);
        Btn(t, "TestVibrate", test.OnClickZhengDong);
        Panel<TestMuscle>(t, ".OnClickChangeBodySmall", ".OnClickChangeBodyMiddle", ".OnClickChangeBodyBig", ".OnClickChangeToLittle", ".OnClickChangeToBig");
    }
}
