/*
 * Shows up to ten locked skills as rows cloned from a hidden template. CreateWorkSkillList
 * destroys the old rows and clears their isThisShow flags. It then clones a row for each locked
 * skill in dictionary enumeration order, marks it shown, and refreshes button states.
 * WorkSkillManager.LearnSkill calls it after every learn, so learned skills drop out of the list.
 */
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
        // The template stays inactive, and only its clones are activated.
        _Get<GameObject>(mGOItem).SetActive(false);
        CreateWorkSkillList();
    }

    public void CreateWorkSkillList()
    {
        if (itemInfos.Count > 0)
        {
            for (int i = 0; i < itemInfos.Count; i++)
            {
                // Clearing isThisShow makes CheckRedPoint ignore skills that are no longer on
                // screen.
                itemInfos[i].data.isThisShow = false;
                Destroy(itemInfos[i].gameObject);
            }
        }

        itemInfos.Clear();

        int shownCount = 0;
        foreach (var skillData in WorkSkillManager.Instance.workSkillDataDic.Values)
        {
            if (skillData.IsUnLock == 0)
            {
                shownCount++;
                var item =
                    Instantiate(_Get<GameObject>(mGOItem), _Get<GameObject>(mGOViewContent).transform);
                item.SetActive(true);
                item.name = skillData.name;
                item.GetComponent<WorkSkillInfo>().InitInfo(skillData);
                itemInfos.Add(item.GetComponent<WorkSkillInfo>());
                skillData.isThisShow = true;
                // With 15 locked skills, the first 10 are shown and the rest appear as earlier
                // ones are learned.
                if (shownCount >= 10)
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
            // Rows for skills that are already unlocked are skipped.
            if (itemInfos[i].data.IsUnLock == 0)
            {
                itemInfos[i].UpdateButtonState();
            }
        }
    }
}
