/*
 * Handles the bottom tab bar. Each toggle handler shows its panel singleton (muscle, instrument,
 * work skill, place or clothes) when switched on and hides it when switched off. The red-dot
 * methods show or hide notice markers on three of the tabs. The key fields are the names passed to
 * _Get, which works only after BindUI has run in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class BottomPanel : UIBase<BottomPanel>
{
    public readonly string mToggleMuscle = "mToggleMuscle";
    public readonly string mToggleInstrument = "mToggleInstrument";
    
    private readonly string mToggleWork = "mToggleWork";
    private readonly string mTogglePlace = "mTogglePlace";
    private readonly string mToggleDress = "mToggleDress";
    private readonly string mGORedPoint_Muscle = "mGORedPoint_Muscle";
    private readonly string mGORedPoint_Instrument = "mGORedPoint_Instrument";
    private readonly string mGORedPoint_WorkSkill = "mGORedPoint_WorkSkill";

    private void Awake()
    {
        base.BindUI();
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnClickMuscle(bool isOn)
    {
        if (isOn)
        {
            MonoSingleton<MusclePlane>.Instance.ShowUI();
            // Setting isOn to true while the toggle is already on fires no change event, so this
            // line does not call the handler again.
            this._Get<Toggle>(mToggleMuscle).isOn = true;
        }
        else
        {
            MonoSingleton<MusclePlane>.Instance.HideUI();
        }
    }
    /// <summary>
    /// 乐器界面
    /// </summary>
    /// <param name="isOn"></param>
    public void OnClickInstrument(bool isOn)
    {
        if (isOn)
        {
            MonoSingleton<InstrumentPlane>.Instance.ShowUI();
            this._Get<Toggle>(mToggleInstrument).isOn = true;
        }
        else
        {
            MonoSingleton<InstrumentPlane>.Instance.HideUI();
        }
    }
    public void OnClickWork(bool isOn)
    {
        if (isOn)
        {
            MonoSingleton<WorkSkillPlane>.Instance.ShowUI();
            this._Get<Toggle>(mToggleWork).isOn = true;
        }
        else
        {
            MonoSingleton<WorkSkillPlane>.Instance.HideUI();
        }
    }
    void OnClickPlace(bool isOn)
    {
        if (isOn)
        {
            MonoSingleton<PlacePlane>.Instance.ShowUI();
            this._Get<Toggle>(mTogglePlace).isOn = true;
        }
        else
        {
            MonoSingleton<PlacePlane>.Instance.HideUI();
        }
    }
    void OnClickDress(bool isOn)
    {
        if (isOn)
        {
            MonoSingleton<ClothesPlane>.Instance.ShowUI();
            this._Get<Toggle>(mToggleDress).isOn = true;
        }
        else
        {
            MonoSingleton<ClothesPlane>.Instance.HideUI();
        }
    }

    /// <summary>
    /// Passing true shows the muscle tab's red dot and false hides it. The instrument and work
    /// skill versions below work the same way.
    /// </summary>
    public void RedPointMuscle(bool state)
    {
        this._Get<GameObject>(mGORedPoint_Muscle).SetActive(state);
    }
    public void RedPointInstrument(bool state)
    {
        this._Get<GameObject>(mGORedPoint_Instrument).SetActive(state);
    }
    public void RedPointWorkSkill(bool state)
    {
        this._Get<GameObject>(mGORedPoint_WorkSkill).SetActive(state);
    }
}
