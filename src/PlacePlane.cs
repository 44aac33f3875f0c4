/*
 * Builds the venue list. Start registers the singleton, hides the template row, clones it once per
 * PlaceEntity from PlaceDBModel, and keeps each initialized PlaceInfo in itemInfos. Rows call back
 * here to clear selection across all rows and to flash the hint hand, and money changes refresh
 * every row.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlacePlane : UIBase<PlacePlane>
{
    public List<PlaceEntity> placeInfoList;
    public List<PlaceInfo> itemInfos;

    readonly string mGOItem = "mGOItem";
    readonly string mGOViewContent = "mGOViewContent";
    readonly string mGOHand = "mGOHand";

    public PlacePlane()
    {
        isShowUIEffect = false;
    }

    void Start()
    {
        MonoSingleton<PlacePlane>.Instance = this;

        BindUI();
        EventManager.OnMoneyValueChange.AddEventHandler(UpdateState); 

        placeInfoList = PlaceDBModel.Instance.GetList();

        _Get<GameObject>(mGOItem).SetActive(false);

        for (int i = 0; i < placeInfoList.Count; i++)
        {
            GameObject item = Instantiate(_Get<GameObject>(mGOItem), _Get<GameObject>(mGOViewContent).transform);
            item.SetActive(true);
            item.name = placeInfoList[i].name;
            item.GetComponent<PlaceInfo>().InitInfo(placeInfoList[i]);
            itemInfos.Add(item.GetComponent<PlaceInfo>());
        }
    }

    public void ChangeAllToNotSelect() {
        for (int i = 0; i < itemInfos.Count; i++)
        {
            itemInfos[i].ChangeStateToNotSelect();
        }
    }

    public void UpdateState()
    {
        // Money changes that arrive while the panel is hidden are skipped.
        if (isThisUIShow)
        {
            for (int i = 0; i < itemInfos.Count; i++)
            {
                itemInfos[i].UpdateUI();
            }
        }
    }

    public void OnClickHelp()
    {
        MonoSingleton<JianZhiPanel>.Instance.ShowUI();
    }

    public void ClickShowHand()
    {
        // Cancelling the pending HideHand first restarts the 3-second timer, so repeated clicks
        // keep the hand visible for 3 seconds after the last one.
        CancelInvoke("HideHand");
        ShowHand();
        Invoke("HideHand", 3);
    }

    void ShowHand()
    {
        _Get<GameObject>(mGOHand).SetActive(true);
        _Get<GameObject>(mGOHand).GetComponent<Animation>().Play();
    }

    void HideHand()
    {
        _Get<GameObject>(mGOHand).SetActive(false);
    }

}
