/*
 * Builds the game scene in code, without art: managers first, then the UI canvas and its panels,
 * then the managers that read those panels. Each helper builds one area and returns the object
 * that later steps wire together. State's panel gets Bottom's area as movePanel. Role's panel
 * supplies the dress points for ClothesManager and the anchors for the live-stream popup, so Role
 * must run before Popups and before ClothesManager is set up. PartNames and PartTargets are shared
 * by BodyParts, which uses them for both the muscle plane and the tutorial choice.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The muscle-plane body parts, as MuscleManager.bodyPart lists their targets.
    static readonly string[] PartNames = { "RightArm", "LeftArm", "Chest", "Belly", "RightLeg", "LeftLeg" };
    /// <summary>
    /// Parallel to PartNames by index, so Chest and Belly both target UP_BODY. BodyParts reads this
    /// array for each index of PartNames, so it needs at least as many entries.
    /// </summary>
    static readonly string[] PartTargets = { "UP_RIGHT_HAND", "UP_LEFT_HAND", "UP_BODY", "UP_BODY", "UP_RIGHT_LEG", "UP_LEFT_LEG" };

    // The game. Objects are made in the order that their Awake calls need: the data and clock managers, then the panels
    // that the managers touch in Awake (MainUI, StatePanel, RolePanel, TargetPanel before the body parts, BottomPanel), then the managers.
    static void GameScene()
    {
        Manager<GameSetting>();
        Manager<ApplicationData>();
        Manager<Language>();
        // Both results are ignored; the calls only make sure one instance exists.
        ManagerUnlessKept<SDKLogManager>();
        ManagerUnlessKept<UmengAndroidLifeCycleCallBack>();
        Manager<GlobalData>();
        // timeUrl is set as soon as the object exists, before any frame runs.
        Manager<TimerCenter>().timeUrl = TimeUrl;
        Manager<GlobalTimer>();
        Manager<RecordTimeManager>();
        // ads is null when a controller survived an earlier scene load; only a newly made
        // controller gets an Example here.
        var ads = ManagerUnlessKept<VideoAdController>();
        if (ads != null)
        {
            ads.example = ads.gameObject.AddComponent<Example>();
        }
        Audio();
        Manager<DressPointManager>();

        // Every panel below is a child of this canvas.
        var ui = UIObject("Canvas", null, typeof(UIManager)).transform;
        // Each path is made part by part: ".OnClickPig/mGOPao/mTextCount" gives a button, a plain
        // object mGOPao under it, and a Text under that.
        var main = Panel<MainUI>(ui, ".OnClickEmail", ".OnClickSport/mGORedPoint_SportMan", ".OnClickPlayAD/Icon", ".OnClickShop",
            ".OnClickGameTarget/mGORedPoint_TargetSize", ".OnClickPig/mGOPao/mTextCount", ".OnClickSetting", ".OnClickDeleteAll", ".OnClickLoadExcel");
        // The red points start hidden.
        Hide(main, "mGORedPoint_SportMan", "mGORedPoint_TargetSize");
        var bubble = Find(main, "mGOPao").gameObject;
        // The bubble stays active but invisible (alpha 0), so its Animation can run on it.
        bubble.AddComponent<CanvasGroup>().alpha = 0;
        bubble.AddComponent<Animation>();
        // "Icon" matches no name prefix, so Child made it as a plain object; its Image is added
        // here.
        var icon = Find(main, "Icon").gameObject;
        icon.AddComponent<Image>();
        icon.AddComponent<ImageSwitchAnimation>().sprites = PlaceholderSprites("UI/ad1", "UI/ad2");

        // The order is fixed: State and Role come before Bottom and Popups, which read what they
        // return.
        var state = State(ui);
        var role = Role(ui);
        // No mask for this popup, so only mGOContent is made and hidden.
        var target = Popup<TargetPanel>(ui, false, "mGOParent", "mTextMoney", ".OnClickClose");
        LanguageLabel(target, ".OnClickClose", "CLOSE");
        // A suffix such as "=已领取" gives that child a Text with the text after the '='.
        Item<TargetTaskUI>(Content(target), "_mImgLogo", "_mTextInfo1", "_mTextInfo2", "_mTextCount", "_mImgBar",
            "_mBtnClick.OnClickGetReward", "_mBtnGoTo.OnClickGoTo", "_mTextFinish=已领取");
        // StatePanel moves the whole bottom area that Bottom returns.
        state.movePanel = Bottom(ui);
        Popups(ui, role);
        // The tutorial receives MainUI's object as the object to hide.
        Tutorial(ui, main.gameObject);
        Feedback(ui);
        DebugPanel(ui);

        Manager<InstrumentManager>();
        Manager<WorkSkillManager>();
        Manager<PlaceManager>();
        var clothes = Manager<ClothesManager>();
        // Find throws if a name is missing; these three dress objects were made in Role under the
        // skeleton bones. The array order is head, body, hip.
        clothes.dressPoints = Array.ConvertAll(new[] { "tou_yifu_Dress", "shenti_yifu_Dress", "kua_yifu_Dress" }, n => Find(role, n).gameObject);
        clothes.parent = role.playerRole.transform;
        Manager<StartTaskManager>();
        Manager<DailyTaskManager>();
        Manager<MuscleManager>();
    }

    // A panel's mGOContent.
    static Transform Content(Component panel)
    {
        // Uses Find, not Child, so it throws when the panel has no mGOContent yet, instead of
        // making one.
        return Find(panel, "mGOContent");
    }

    // Deactivates each named descendant of root.
    static void Hide(Component root, params string[] names)
    {
        // Each name must exist under root; Find throws ArgumentException otherwise, and with
        // duplicate names it takes the first one in hierarchy order.
        foreach (string name in names)
        {
            Inactive(Find(root, name));
        }
    }

    // Sounds: a pool of one-shot sources (the inactive template) and the background music (playing, as playOnAwake does).
    static void Audio()
    {
        var audio = Manager<AudioManager>();
        // The pool is named "Audio" and sits on the manager's own object.
        audio.gameObject.AddComponent<PathologicalGames.SpawnPool>().poolName = "Audio";
        // The template source is inactive, so it never plays itself; only its spawned copies do.
        audio.prefab = Inactive(UIObject("Sound", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>());
        audio.BGM = UIObject("BGM", audio.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        audio.BGM.clip = Resources.Load<AudioClip>("Audio/BGM");
        audio.BGM.loop = true;
        // Unlike the template, BGM is active and starts playing right away.
        audio.BGM.Play();
        audio.showUI = Resources.Load<AudioClip>("Audio/ShowUI");
        audio.hideUI = Resources.Load<AudioClip>("Audio/HideUI");
        audio.successful = Resources.Load<AudioClip>("Audio/Successful");
    }

    // The status bar: counters, the passive-growth bar, the hide button, the auto-click clock, the task, live-stream and job buttons.
    static StatePanel State(Transform ui)
    {
        var state = Panel<StatePanel>(ui, "mGOShowPoint");
        // The hide point sits 600 units below the panel's origin.
        PlaceAt(Child(state, "mGOHidePoint"), 0, -600);
        var c = Children(Child(state, "mGOContent"), "mTextMuscleValue", "mTextAddMuscleValue", "mTextMoney", "mTextDiamond",
            "mTextClickAddMuscleHandValue", "mTextAllUpMuscleValue", "mImgFill", "mBtnClickHide.OnClickHideLow",
            "mGOClock/mBtnClock.OnClickOpenAutoClick", "mGOClock/mTextAutoTime",
            "mGOStartTaskItem/.OnClickStartTask/mGORedPoint_StartTask", "mGOEmail/.OnClickDailyTaskPanel/mGODailyTaskRedPoint", ".OnClickZhiBo");
        // Find matches whole object names, so a button is named with its method suffix, as in
        // "mBtnClock.OnClickOpenAutoClick".
        Add<Animation>(c, "mTextAutoTime", "mBtnClock.OnClickOpenAutoClick", ".OnClickZhiBo");
        Find(c, ".OnClickZhiBo").gameObject.AddComponent<AnimationDelay>().delay = 2;
        // Child makes the job button directly under the content, and Children returns it, so job
        // is the button and its two states sit under it.
        var job = Children(Child(c, "mBtnJianZhi.OnClickOpenJianZhi"), "mGOFindWork=找兼职", "mGOInWork=打工中");
        var hand = UIObject("Hand", job, typeof(Image), typeof(Animation));
        // The hand starts inactive.
        job.gameObject.AddComponent<JianZhiButtonState>().hand = Inactive(hand);
        Hide(c, "mGORedPoint_StartTask", "mGODailyTaskRedPoint", "mGOInWork");
        var times = UIObject("LevelUpTimes", c, typeof(Text), typeof(LevelUpDayTimes));
        // The Text and the timer script share one object, so the script's field points to its own
        // object's Text.
        times.GetComponent<LevelUpDayTimes>().tx_timeRemain = times.GetComponent<Text>();
        state.inWork = PlaceholderSprite("UI/inWork");
        state.normalWork = PlaceholderSprite("UI/normalWork");
        return state;
    }

    // The character view: background, the skeleton (PlayerSpineConfig) with the clothes on its bones, the virtual skeleton of the
    // growth effect, the tap area (a polygon) with its meter, the points where instrument icons drop, and the speech bubble.
    static RolePanel Role(Transform ui)
    {
        var role = Panel<RolePanel>(ui, "mGOShowPoint", "mGOContent", "ClickBar/mImgFill");
        UIObject("mImgBG", Child(role, "mGOBG"), typeof(IgnorAlphaImage));
        // The scale is whatever upScaleValue RolePanel holds right after it is made.
        PlaceAt(Child(role, "mGOHidePoint"), 0, -150, role.upScaleValue);
        // The drop item is an inactive template.
        Inactive(UIObject("mImgDropItem", role.transform, typeof(Image)));

        var player = UIObject("PlayerRole", role.transform, typeof(PlayerSpineConfig), typeof(ChangeBodyPart)).GetComponent<PlayerSpineConfig>();
        // Skeleton builds the bone objects before the lines below look them up by name.
        player.mSkeletonGraphic = Skeleton(player.transform);
        player.mSkeletonGraphic.gameObject.AddComponent<PartColorChange>();
        player.mSpineAtlas = PlaceholderAtlas();
        var face = player.GetComponent<ChangeBodyPart>();
        face.mBodyFace = PlaceholderAtlas();
        // The face changer and the player config share the same SkeletonGraphic.
        face.mSkeletonRenderer = player.mSkeletonGraphic;
        // The dress objects hang on the head bone and the first and third body bones; Find
        // searches the whole player subtree, bones included.
        Inactive(UIObject("tou_yifu_Dress", Find(player, "tou"), typeof(Image)));
        Inactive(UIObject("shenti_yifu_Dress", Find(player, "shenti_1"), typeof(Image)));
        Inactive(UIObject("kua_yifu_Dress", Find(player, "shenti_3"), typeof(Image)));
        role.playerRole = player.gameObject;

        var virt = UIObject("VirtualRole", role.transform, typeof(VirtualSpineConfig)).GetComponent<VirtualSpineConfig>();
        // The virtual role gets its own skeleton with the same bone set, separate from the
        // player's.
        virt.mSkeletonAnimation = Skeleton(virt.transform);
        virt.mSpineAtlas = PlaceholderAtlas();
        UIObject("TestScale", role.transform, typeof(TestScale)).GetComponent<TestScale>().anima = player.mSkeletonGraphic;

        Inactive(UIObject("mGOBigEffect", role.transform, typeof(Image), typeof(UIAnimation))).GetComponent<UIAnimation>().imgs = PlaceholderSprites("Effect/big1", "Effect/big2");
        // Made with UIObject directly, so its components are given here rather than taken from its
        // name.
        UIObject(".OnClickAddHealth", role.transform, typeof(PolygonCollider2D), typeof(UIPolygon), typeof(Button));
        var speak = Part<RandomSpeakWord>(role.transform, "SpeakWord", "_mGOSpeak/_mTextSpeak");
        Add<CanvasGroup>(speak, "_mGOSpeak");

        // One drop point per instrument row (ten, more than Instrument.data has).
        var drops = Child(role, "DropPoints");
        // The cast holds because every object these helpers make carries a RectTransform.
        role.dropItemUpPoint = (RectTransform)PlaceAt(Child(drops, "DropUpPoint"), 0, 400);
        role.objectPoints = new Transform[10];
        // Worked example: i runs from 0 to 9, so x runs from -270 to 270 in steps of 60, centred
        // on 0, all at y = -200. The points are named Point1 to Point10.
        for (int i = 0; i < 10; i++)
        {
            role.objectPoints[i] = PlaceAt(Child(drops, "Point" + (i + 1)), -270 + 60 * i, -200);
        }
        return role;
    }

    // The bottom area that StatePanel slides: the tab bar and its five planes; the muscle tab opens at the start.
    static Transform Bottom(Transform ui)
    {
        var area = UIObject("BottomArea", ui).transform;
        // "name:Method" makes a toggle, and the part after '/' is its red point.
        var bottom = Panel<BottomPanel>(area, "mToggleMuscle:OnClickMuscle/mGORedPoint_Muscle", "mToggleInstrument:OnClickInstrument/mGORedPoint_Instrument",
            "mToggleWork:OnClickWork/mGORedPoint_WorkSkill", "mTogglePlace:OnClickPlace", "mToggleDress:OnClickDress");
        Hide(bottom, "mGORedPoint_Muscle", "mGORedPoint_Instrument", "mGORedPoint_WorkSkill");
        Group(bottom);
        // No tab is on in the scene. As a ToggleGroup that may not switch off does at its start, the first tab goes on in
        // the first frame, once the panels are bound, so that its handler (BottomPanel.OnClickMuscle) shows MusclePlane.
        var muscleTab = Find(bottom, "mToggleMuscle:OnClickMuscle").GetComponent<Toggle>();
        // GlobalTimer was made at the top of GameScene, so Instance exists here; the lambda keeps
        // muscleTab for the delayed call.
        GlobalTimer.Instance.AddTimer(0, () => muscleTab.isOn = true);

        // Open, so that its body parts wake at the start (the tutorial sets them).
        var muscle = Panel<MusclePlane>(area, "mGOContent/BodyParts");
        Children(Content(muscle), "mTextLevel", "mBtnCilck.OnClickLevelUP/mTextSpend", "mGOLock/mTextSpend2",
            "mBtnLevelUpValue.OnClickLevelValue/mTextLevelValueInfo", ".OnClickResertBodySize", ".OnClickClear");
        Add<Animation>(muscle, "mTextLevel");
        // The empty prefix names these RightArm and so on, while the tutorial's copies are named
        // ChooseRightArm and so on, so lookups by name never collide.
        muscle.bodyAddItems = BodyParts(Find(muscle, "BodyParts"), "");

        var ins = Plane<InstrumentPlane>(area);
        var item = Item<InstrumentInfo>(Content(ins), "_mImgLogo", "_mTextName", "_mTextLevel", "_mTextAddValue", "_mTextBuffValue", "_mTextCostLessValue",
            "_mGOLockLogo", "_mBtnLevelUp.OnClickLevelUp/_mTextLabelUp", "_mBtnLevelUp.OnClickLevelUp/_mTextSpend", "_mBtnLock/_mTextUp",
            "_mBtnLevelUpValue.OnClickLevelValue/_mTextLevelValueInfo", "_mBtnLevelUpValue.OnClickLevelValue/_mGOVideo");
        // The level-up button also gets a ButtonAction.
        Add<ButtonAction>(item, "_mBtnLevelUp.OnClickLevelUp");
        Add<Animation>(item, "_mTextLevel");

        var work = Plane<WorkSkillPlane>(area);
        work.showSprite = PlaceholderSprite("UI/show");
        work.hideSprite = PlaceholderSprite("UI/hide");
        Item<WorkSkillInfo>(Content(work), "_mImgLogo", "_mTextName", "_mTextAddValue", "_mBtnLearnSkill.OnClickLearnThisSkill/_mTextLockSpend",
            "_mBtnLearnSkill.OnClickLearnThisSkill/_mImgCostLogo", "_mBtnSeeVideo.OnClickVideo/_mTextVideo");

        var place = Plane<PlacePlane>(area, "mGOHand", ".OnClickHelp");
        Item<PlaceInfo>(Content(place), "_mImgLogo", "_mTextName", "_mTextAddValue", "_mBtnLock.OnClickLock/_mTextUp", "_mBtnChange.onClickChangeScene/_mTextChange");

        var dress = Plane<ClothesPlane>(area, ".Clothes:OnClickClothes/mTextClothes=衣服", ".Face:OnClickFace/mTextFace=头饰",
            ".Pant:OnClickPant/mTextPant=裤子", "mGOHand", ".OnClickHelp");
        // Group takes the toggles that exist at this point, inactive ones included, because Plane
        // has already hidden mGOContent.
        Group(Find(dress, "mGOContent"));
        // With the listeners in place, turning Clothes on turns the other two off, so the dress
        // plane opens on Clothes.
        Find(dress, ".Clothes:OnClickClothes").GetComponent<Toggle>().isOn = true;
        var cloth = Item<ClothesInfo>(Content(dress), "_mImgLogo", "_mTextName", "_mTextAddValue", "_mBtnLock.OnClickLock/_mTextUp", "_mBtnEquip.OnClickEquipClothes/_mTextEquipState");
        Hide(cloth, "_mBtnEquip.OnClickEquipClothes"); // shown once the piece is unlocked
        // The place and dress planes both have a help hand, animated and hidden at the start.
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
        // Passing true includes toggles under inactive parents.
        var all = tabs.GetComponentsInChildren<Toggle>(true);
        foreach (var tab in all)
        {
            tab.onValueChanged.AddListener(on =>
            {
                // Turning a tab off does nothing, so every tab can end up off.
                if (!on)
                {
                    return;
                }
                foreach (var other in all)
                {
                    if (other != tab)
                    {
                        // This fires the other tab's listener with false, which returns at once,
                        // so there is no endless chain.
                        other.isOn = false;
                    }
                }
            });
        }
    }

    // A tab's plane with its list (mGOViewContent) in mGOContent, which stays hidden until its tab opens it: the plane itself
    // stays active, so that it starts with the game and MonoSingleton finds it.
    static T Plane<T>(Transform area, params string[] kids) where T : Component
    {
        var p = Panel<T>(area);
        // Children returns mGOContent, so c is the content holding the keyed children and the
        // list.
        var c = Children(Child(p, "mGOContent"), kids);
        Child(c, "mGOViewContent");
        // Hiding is done after building, because Child still finds inactive children by name.
        Inactive(c);
        return p;
    }

    // Body-part toggles (BodyAddItem) for the muscle plane, and for the tutorial's first choice, where they count the same parts.
    static BodyAddItem[] BodyParts(Transform parent, string prefix)
    {
        var items = new BodyAddItem[PartNames.Length];
        for (int i = 0; i < items.Length; i++)
        {
            // Each item is an Image with a Toggle and a BodyAddItem, holding the hidden part, the
            // shown part and a length text.
            var go = UIObject(prefix + PartNames[i], parent, typeof(Image), typeof(Toggle), typeof(BodyAddItem));
            Children(go.transform, "_mGOHidePart", "_mGOShowPart", "_mTextLength");
            items[i] = go.GetComponent<BodyAddItem>();
            items[i].m_thisTagetName = PartTargets[i];
        }
        return items;
    }

    // The pop-up panels that buttons open.
    static void Popups(Transform ui, RolePanel role)
    {
        var shop = Popup<ShopPanel>(ui, true, "mGOParent", "mTextMoney", "mTextTitle", "mTextRewardMoney", ".OnClickSeeAD/mTextSeeAD", ".HideUI");
        Item<ShopItemUI>(Content(shop), "_mTextName", "_mImgSprite", "_mTextDes", "_mTextInfo", "_mGOBar/_mImgBar", "_mGOBar/_mTextProcess",
            ".OnClickThisItem/_mTextLabel", "_mBtnVideo.OnClickVideo");
        // Content(shop) contains the item template, so Find reaches the template's video button.
        Hide(Content(shop), "_mBtnVideo.OnClickVideo"); // shown by video items only

        // The assistants' name and effect texts are what their items read (the effect as a format for the table's value).
        var sport = Popup<SportManPanel>(ui, true, "mTextTitleTip", "mGOHand", ".OnClickHelp", ".HideUI");
        Add<Animation>(sport, "mGOHand");
        Hide(sport, "mGOHand");
        // Three of each, matching the two loops and the arrays of three; the effect texts keep {0}
        // for the value.
        string[] coaches = { "私教小王", "私教小李", "私教老张" }, experts = { "营养师", "康复师", "总教练" }, effects = { "健身效率+{0}", "全部器械+{0}级", "健身效率+{0}" };
        sport.sportManSingles = new SportManSingle[3];
        sport.sportManLevel = new SportManLevelUp[3];
        for (int i = 0; i < 3; i++)
        {
            // Named Coach1 to Coach3; the '=' parts give the name and info texts their preset
            // strings.
            sport.sportManSingles[i] = Part<SportManSingle>(Content(sport), "Coach" + (i + 1), "_mTextName=" + coaches[i],
                "_mTextInfo=立即获得{0}小时肌肉", "_mBtnLevelUp.OnClickUp/_mTextCount");
        }
        for (int i = 0; i < 3; i++)
        {
            // Named Expert1 to Expert3, each paired with its effect format by index.
            sport.sportManLevel[i] = Part<SportManLevelUp>(Content(sport), "Expert" + (i + 1), "_mTextName=" + experts[i],
                "_mTextInfo=" + effects[i], "_mImgIcon", "_mImgCanLevelup", "_mBtnLevelUp.OnClickUp/_mTextCount");
        }

        var job = Popup<JianZhiPanel>(ui, true, "mTextCurrentHourReward", "mGOViewContent", "mBtnVideo", ".HideUI");
        Item<JianZhiUIInfo>(Content(job), "_mImgLogo", "_mTextName", "_mTextMoneyCount", "_mBtnWork.OnClickWork/_mTextState",
            "_mGOTime/_mTextTime", "_mBtnToDayVideo.OnClickVideo", "_mGOAction");

        var live = Popup<ZhiBoPanel>(ui, false, "mTextFans", "mTextTotalUpValue", "mTextTarget", "mTextCurrentSpeed", "mBtnShowUp.OnClickThis",
            "mGOZhiBoMask", "mGOZhiBoImage/mGOPlayer", "mGOZhiBoImage/mImgZhiBoBar", "mGOZhiBoResult/mTextResult", "mGOZhiBoResult/mTextTIp",
            "mGOZhiBoResult/mBtnSeeVideo.OnClickGetVideo", "mGOZhiBoResult/.OnClickGetNow", ".HideUI");
        Hide(live, "mGOZhiBoMask", "mGOZhiBoImage", "mGOZhiBoResult");
        // The live-stream panel reuses the role panel's show and hide points, the player transform
        // and the click bar.
        live.startPoint = Find(role, "mGOShowPoint");
        live.endPoint = Find(role, "mGOHidePoint");
        live.playerRole = role.playerRole.transform;
        live.SliderBar = Find(role, "ClickBar").gameObject;

        Popup<OffLinePanel>(ui, false, "mTextAddValue", ".OnClickGetNow", ".OnClickGetVideo");
        Popup<MuscleNextDayPanel>(ui, true, "mTextAddValue", "mTextState", ".OnClickGetNow", ".OnClickGetVideo", ".HideUI");
        Popup<AutoClickPanel>(ui, true, "mBtnOpen.OnClickOpen", "mTextTimeTip", "mImgBar", ".HideUI");
        var start = Popup<StartTaskPanel>(ui, false, "mGOParent", "mTextBigReward", "mBtnReward.OnClickGetAllReward/mTextAllRewardLabel", ".OnClickClose");
        Item<StartTaskUI>(Content(start), "_mTextInfo1", "_mTextInfo2", "_mTextInfoProcess", "_mBtnClick.OnClickGetReward", "_mBtnGoTo.OnClickGoTo", "_mGOFinish");
        var daily = Popup<DailyTaskPanel>(ui, false, "mGOParent", "mTextBigReward", "mBtnReward.OnClickGetAllReward/mTextAllRewardLabel", ".OnClickClose");
        Item<DailyTaskUI>(Content(daily), "_mTextInfo1", "_mTextInfo2", "_mTextInfoProcess", "_mBtnClick.OnClickGetReward", "_mBtnGoTo.OnClickGoTo", "_mGOFinish");
        // A letter is a button with its text.
        var mail = Popup<EmailPanel>(ui, false, "mGOParent", ".OnClickClose");
        // "Text" matches no prefix, so it is a plain object, and the '=' adds its Text component.
        Child(Inactive(UIObject("mGOItem", Content(mail), typeof(Image), typeof(Button))).transform, "Text=");
        var setting = Popup<SettingPanel>(ui, true, "mBtnBG.OnClickSettingBG", "mBtnMusic.OnClickSettingMusic", ".HideUI");
        setting.show_Sprite = PlaceholderSprite("UI/on");
        setting.hide_Sprite = PlaceholderSprite("UI/off");
        // No children, and it is not hidden.
        Panel<MuscleEatPanel>(ui);
    }

    // The first-start tutorial: the comic, the choice of three body parts, then the hand and speech steps over a mask.
    static void Tutorial(Transform ui, params GameObject[] hide)
    {
        var tut = Panel<TutorialPanel>(ui);
        // The mask starts inactive.
        Inactive(UIObject("mGOMask", tut.transform, typeof(IgnorAlphaImage_Alpha)));
        var c = Children(Child(tut, "mGOContent"), "mGOAnimationTutorial/.OnClickStart", "mGOHandTutorial/mGOFirstPanel/.OnClickConfirm",
            "mGOHandTutorial/mGOTutorialClick/mBtnHandClick", "mGOHandTutorial/mGOTutorialClick/mTextTip", "mGOHandTutorial/mGOPlayerSpeak/mBtnLabel");
        // The hand goes under mGOTutorialClick, which was made by the paths above.
        tut.m_Hand = UIObject("Hand", Find(c, "mGOTutorialClick"), typeof(Image), typeof(Animation)).GetComponent<Animation>();
        tut.labelItem = UIObject("Label", Find(c, "mGOPlayerSpeak"), typeof(Text), typeof(LabelShowTool)).GetComponent<LabelShowTool>();
        // The "next" marker starts hidden.
        tut.labelItem.nextImage = Inactive(UIObject("Next", tut.labelItem.transform, typeof(Image)));
        // These are the same six parts with the "Choose" prefix; the panel keeps only their
        // Toggles.
        tut.toggles = Array.ConvertAll(BodyParts(Find(c, "mGOFirstPanel"), "Choose"), b => b.GetComponent<Toggle>());
        tut.hideObj = hide;
        // The first choice panel and the speech are hidden, and then the whole content is hidden
        // too.
        Hide(c, "mGOFirstPanel", "mGOPlayerSpeak");
        Inactive(c);
    }

    // Floating tips (pooled TipItem templates by TipType), the success and confirm panels, and the collect effects.
    static void Feedback(Transform ui)
    {
        var tip = Panel<TipPanel>(ui, "mTextTipContent", "mGOClickAddMuscleTip");
        var pool = Pool(tip.transform, "TipPool");
        // The general tips rise from y = 0 to y = 200.
        Transform start = PlaceAt(Child(tip, "mGOStartPoint"), 0, 0), end = PlaceAt(Child(tip, "mGOEndPoint"), 0, 200), click = Find(tip, "mGOClickAddMuscleTip");
        // The click tips rise inside the click area from y = 100 to y = 300, which is the same
        // 200-unit rise.
        Transform clickStart = PlaceAt(Child(click, "Start"), 0, 100), clickEnd = PlaceAt(Child(click, "End"), 0, 300);
        // All three templates share one pool; only the message tip has no CanvasGroup.
        tip.showInfoTip = Tip(tip, "MessageTip", pool, tip.transform, start, end, false);
        tip.clickAddMuscleTip = Tip(tip, "ClickAddMuscleTip", pool, click, clickStart, clickEnd, true);
        tip.changeMuscleValueTip = Tip(tip, "MuscleValueChangeTip", pool, tip.transform, start, end, true);

        var ok = Popup<SuccessfulPanel>(ui, true, "mImgRotate", "mImgInfo", "mTextName", "mTextTip", "mBtnConfirm.OnClickConfirm");
        // The panel's speed field is set to 60.
        ok.speed = 60;
        ok.healthSprite = PlaceholderSprite("Icon/health");
        ok.moneySprite = PlaceholderSprite("Icon/money");
        ok.starSprite = PlaceholderSprite("Icon/star");
        var confirm = Popup<ConfirmPanel>(ui, true, "mTextInfo", ".OnClickConfirm", ".OnClickCancel");
        LanguageLabel(confirm, ".OnClickConfirm", "CONFIRM");
        LanguageLabel(confirm, ".OnClickCancel", "CANCEL");

        var fx = UIObject("CollectEffectPanel", ui, typeof(CollectEffectPanel)).GetComponent<CollectEffectPanel>();
        // The effect templates start inactive, and each kind has its own pool.
        fx.item = Inactive(UIObject("Icon", fx.transform, typeof(Image)));
        fx.liHuaEffect = Inactive(UIObject("LiHua", fx.transform, typeof(Image)));
        fx.healthEffect = Inactive(UIObject("HealthUp", fx.transform, typeof(Image)));
        fx.pool = Pool(fx.transform, "CollectPool");
        fx.poollihua = Pool(fx.transform, "LiHuaPool");
        fx.poolHealth = Pool(fx.transform, "HealthPool");
        fx.healthSprite = PlaceholderSprite("Icon/health");
        fx.moneySprite = PlaceholderSprite("Icon/money");
        fx.diamondSprite = PlaceholderSprite("Icon/diamond");
        fx.human1 = PlaceholderSprite("Icon/fan1");
        fx.human2 = PlaceholderSprite("Icon/fan2");
    }

    /// <summary>
    /// Makes an inactive tip template under the panel; its copies come from the given pool between
    /// start and end, and parent names where they belong. A CanvasGroup is added only when fade is
    /// true, and the template's label is the Text on its "Text" child.
    /// </summary>
    static TipItem Tip(Component panel, string name, PathologicalGames.SpawnPool pool, Transform parent, Transform start, Transform end, bool fade)
    {
        var tip = UIObject(name, panel.transform, typeof(TipItem)).GetComponent<TipItem>();
        if (fade)
        {
            tip.gameObject.AddComponent<CanvasGroup>();
        }
        tip.showInfoText = Child(tip.transform, "Text=").GetComponent<Text>();
        tip.pool = pool;
        tip.parent = parent;
        tip.startPoint = start;
        tip.endPoint = end;
        return Inactive(tip);
    }

    // The debug panel: JustTest's handlers take arguments, so its buttons are wired here; TestMuscle binds its own.
    static void DebugPanel(Transform ui)
    {
        var test = UIObject("DebugPanel", ui, typeof(Image), typeof(JustTest)).GetComponent<JustTest>();
        var t = test.transform;
        test.image = test.GetComponent<Image>();
        // The lambdas fix the arguments (1000 money, "10000" as a string) that the handlers need.
        HandlerButton(t, "TestAddMoney", () => test.OnClickTestAddMoney(1000));
        HandlerButton(t, "TestAddMuscle", () => test.OnClickTestAddHealth("10000"));
        HandlerButton(t, "TestOpenAuto", test.OnClickOpenAuto);
        // The TestOpenAuto button was made on the line before, so Child finds it and puts the
        // label under it. Run before it, Child would instead make a plain object of that name
        // without a Button.
        test.clickAuto = Child(t, "TestOpenAuto/Label=打开自动点击").GetComponent<Text>();
        HandlerButton(t, "TestNotAD", test.OnClickNotAD);
        HandlerButton(t, "TestSwitchAnimation", test.OnClickSwitchAnimation);
        HandlerButton(t, "TestSwitchBig", test.OnClickSwitchBig);
        HandlerButton(t, "TestSwitchNormal", test.OnClickSwitchNormal);
        HandlerButton(t, "TestNextDay", test.OnClickGoToNextDay);
        HandlerButton(t, "TestVibrate", test.OnClickZhengDong);
        // TestMuscle sits under the debug panel, and its buttons are made from their names.
        Panel<TestMuscle>(t, ".OnClickChangeBodySmall", ".OnClickChangeBodyMiddle", ".OnClickChangeBodyBig", ".OnClickChangeToLittle", ".OnClickChangeToBig");
    }
}
