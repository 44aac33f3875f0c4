/*
 * Gives the clothes points that follow the body's size: the trousers on the hip (tun, for
 * shenti_3) and the top on the chest (xiongji, for shenti_1). Each is the DressJoint row of that
 * clothes part's name, on ClothesManager's dress point of the same name; without either it is null.
 */
using System.Collections.Generic;

public class DressPointManager : MonoSingleton<DressPointManager>
{
    private Dictionary<string, DressPointInfo> dressPointDic;

    public DressPointInfo GetTun()
    {
        return GetDressPoint(RoleJointName.yifu_kua_yifu);
    }

    public DressPointInfo GetXiongji()
    {
        return GetDressPoint(RoleJointName.yifu_shenti_yifu);
    }

    private DressPointInfo GetDressPoint(string name)
    {
        if (dressPointDic == null)
        {
            dressPointDic = new Dictionary<string, DressPointInfo>();
            foreach (DressJointEntity data in DressJointDBModel.Instance.GetList())
            {
                if (ClothesManager.Instance != null && ClothesManager.Instance.dressClothesDic.TryGetValue(data.name, out PlayerClothesInfo clothes))
                {
                    dressPointDic[data.name] = new DressPointInfo(data, clothes.clothesPart.transform);
                }
            }
        }
        dressPointDic.TryGetValue(name, out DressPointInfo info);
        return info;
    }
}
