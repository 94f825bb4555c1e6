/*
 * Polls once a second and steps the animal's DWji state from the production record of the building
 * two parents up. Idle animals start producing when the record does, producing ones are given the
 * current time, and finished ones are collected once the player is within Reach.
 */
using UnityEngine;

/// <summary>
/// 饲料机(动物身上，建筑/X/动物)：isGoods 为 feed 表有它的饲料，Id 为 4441(鸡 DWji)或 4442(牛 DWnu)。
/// 每秒照看动物：按建筑的 PlayerArchitecture 记录恢复状态(空闲 Zt 1 / 生产中 2 / 完成 4)，到时出产物，
/// 玩家走到交互距离内时收取产物，动物回到空闲。
/// </summary>
public class Raise : MonoBehaviour
{
    public bool isGoods;
    public int Id;
    float Ti;

    void Start()
    {
        //动物组件(预制体上的 DWji / DWnu)；1 秒后它已初始化再开始照看
        if (Id == 4441) GetComponent<DWji>(); else if (Id == 4442) GetComponent<DWnu>();
        Ti = 1;
        for (int i = 0; i < DataManager._Instance.feed.Count; i++)
        {
            if (DataManager._Instance.feed[i].NpcId == Id)
            {
                isGoods = true;
            }
        }
    }

    void Update()
    {
        //存档未选时(进入、存档界面)不照看
        if ((Id != 4441 && Id != 4442) || UiManager._Instance.playerdata == null)
        {
            return;
        }
        Ti -= Time.deltaTime;
        if (Ti > 0)
        {
            return;
        }
        // Reset to a flat 1 rather than added, so a slow frame delays later checks instead of
        // running extra ones.
        Ti = 1;
        GameObject b = transform.parent.parent.gameObject;
        PlayerArchitecture p = Tools.Architecture(b);
        DWji d = GetComponent<DWji>();//DWnu 也是 DWji
        if (d.Zt == 0)
        {
            if (p.isManufacture == 1)
            {
                d.Zt = 2;
            }
            else
            {
                d.Storage(p.isManufacture == 2 ? 0 : -1);
            }
        }
        else if (d.Zt == 2)
        {
            // UtcNow ticks are converted to seconds, giving a large absolute count rather than a
            // time of day.
            d.CurrentTime(new System.TimeSpan(System.DateTime.UtcNow.Ticks).TotalSeconds);
        }
        else if (d.Zt == 4 && Vector3.Distance(UiManager._Instance.player.transform.position, transform.position) <= UiManager._Instance.player.GetComponent<PlayerMoveAi>().Reach)
        {
            //收取产物(背包放不下时产物留着)
            if (!Tools.PlayerGatherTWO(p.MakingObj, p.MakingNumberObj))
            {
                return;
            }
            // Collection uses full 3D distance, unlike Scan's ground distance. JD children under
            // FZ are removed here, and because Destroy is deferred the indices hold during the
            // loop.
            Transform fz = b.transform.Find("FZ");
            for (int i = 0; i < fz.childCount; i++)
            {
                if (fz.GetChild(i).name == "JD")
                {
                    Destroy(fz.GetChild(i).gameObject);
                }
            }
            // The animal returns to idle only after a successful collection, and then the account
            // is saved.
            d.Storage(-1);
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
    }
}
