using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WorkSkillPlane : UIBase<WorkSkillPlane>
{
    private readonly string mGOItem = "mGOItem";
    private readonly string mGOViewContent = "mGOViewContent";
    public List<WorkSkillInfo> itemInfos;
    public Sprite showSprite;
    public Sprite hideSprite;

    private WorkSkillPlane()
    {
        isShowUIEffect = false;
    }

    private void Awake()
    {
        BindUI();
    }

    private void Start()
    {
        _Get<GameObject>(mGOItem).SetActive(false);
        CreateWorkSkillList();
    }

    public void CreateWorkSkillList()
    {
        if (itemInfos.Count > 0)
        {
            for (int i = 0; i < itemInfos.Count; i++)
            {
                itemInfos[i].data.isThisShow = false;
                Destroy(itemInfos[i].gameObject);
            }
        }

        itemInfos.Clear();

        int slCount = 0;
        foreach (var xx in WorkSkillManager.Instance.workSkillDataDic.Values)
        {
            if (xx.IsUnLock == 0)
            {
                slCount++;
                var instrumentShopItem =
                    Instantiate(_Get<GameObject>(mGOItem), _Get<GameObject>(mGOViewContent).transform);
                instrumentShopItem.SetActive(true);
                instrumentShopItem.name = xx.name;
                instrumentShopItem.GetComponent<WorkSkillInfo>().InitInfo(xx);
                itemInfos.Add(instrumentShopItem.GetComponent<WorkSkillInfo>());
                xx.isThisShow = true;
                if (slCount >= 10)
                {
                    break;
                }
            }
        }

        UpdateAllState();
    }

    public void UpdateAllState()
    {
        for (int i = 0; i < itemInfos.Count; i++)
        {
            if (itemInfos[i].data.IsUnLock == 0)
            {
                itemInfos[i].UpdateButtonState();
            }
        }
    }
}
