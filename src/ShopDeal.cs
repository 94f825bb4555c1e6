/*
 * Spawns a customer only after AdpGo has counted one in against the cap in the first archive
 * entry. The new NPC goes under Mnpc, starts at MGC's position and is given a shop id.
 */
using UnityEngine;

/// <summary>
/// 客流：ZmNpc 招来一位顾客(生成带 ShopNpcMove 的NPC)，AdpGo 把旅行团成员计为顾客。顾客数 NPp 不超过上限 MPp。
/// </summary>
public class ShopDeal
{
    public static void ZmNpc()
    {
        if (!AdpGo())
        {
            return;
        }
        GameObject npc = Object.Instantiate(Resources.Load("Obj/StaticObj/ShopNpc") as GameObject, UiManager._Instance.Mnpc.transform);
        npc.name = "ShopNpc";
        npc.transform.position = UiManager._Instance.MGC.transform.position;
        ShopNpcMove s = npc.AddComponent<ShopNpcMove>();
        s.isGoods = true;
        // Integer Random.Range excludes its maximum, so the index is always valid for a non-empty
        // shopinn list.
        s.shopid = UiManager._Instance.playerdata.shopinn[Random.Range(0, UiManager._Instance.playerdata.shopinn.Count)].Id;//随机一个店
    }

    //计一位顾客，满员返回 false
    public static bool AdpGo()
    {
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        if (a.NPp >= a.MPp)
        {
            return false;
        }
        a.NPp++;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Npp();
        return true;
    }
}
