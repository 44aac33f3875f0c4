/*
 * Builds the instrument list UI. Start clones a hidden template item once per instrument table
 * entry and gives each clone its InstrumentData from InstrumentManager. Muscle changes then
 * refresh every item, but only while the panel is shown. InstrumentManager must have run Awake
 * first, since its list and dictionary are read here.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstrumentPlane : UIBase<InstrumentPlane>
{
    private readonly string mGOItem = "mGOItem";
    private readonly string mGOViewContent = "mGOViewContent";

    public List<InstrumentEntity> instrumentInfoList;
    public List<InstrumentInfo> itemInfos;

    private InstrumentPlane()
    {
        isShowUIEffect = false;
    }

    private void Start()
    {
        Instance = this;
        BindUI();

        EventManager.OnMuscleValueChange.AddEventHandler(UpdateInfo);

        instrumentInfoList = InstrumentManager.Instance.instrumentInfoList;
        // The template stays hidden; only the clones appear.
        _Get(mGOItem).SetActive(false);
        for (int i = 0; i < instrumentInfoList.Count; i++)
        {
            GameObject item = Object.Instantiate(_Get(mGOItem), _Get(mGOViewContent).transform);
            item.SetActive(true);
            item.name = instrumentInfoList[i].name;
            item.GetComponent<InstrumentInfo>().InitInfo(InstrumentManager.Instance.GetInstrumentData(instrumentInfoList[i].ID));
            itemInfos.Add(item.GetComponent<InstrumentInfo>());
        }
    }

    private void UpdateInfo()
    {
        // While hidden, nothing refreshes until the next muscle change after the panel is shown.
        if (isThisUIShow)
        {
            for (int i = 0; i < itemInfos.Count; i++)
            {
                itemInfos[i].UpdateUI();
            }
        }
    }



}
