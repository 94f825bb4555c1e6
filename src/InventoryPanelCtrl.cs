/*
 * Refresh recomputes Tbo from the saved ByTime each time it is called. Both claim paths end in
 * Back, which zeroes Tbo, stamps ByTime with the current local time and saves.
 */
using System;
using UnityEngine;

/// <summary>
/// 离线收益：离线秒数乘每秒收益 Mbo 得 Tbo，领取 Tbo；看广告由 Tools.AdLx(Tbo/5) 领双倍；领取后从现在重新计时。
/// </summary>
public class InventoryPanelCtrl : MonoBehaviour
{
    public InventoryPanelManager InventoryPanelmanager;
    public long Tbo;//离线收益

    public void Init()
    {
        InventoryPanelmanager = gameObject.GetComponent<InventoryPanelManager>();
    }

    //计算离线收益
    public void Mtbo()
    {
        // Negative elapsed time clamps to 0, and the cast drops fractional seconds before
        // multiplying: 125.7 s at Mbo 4 gives 500.
        Tbo = (long)Math.Max(0, (DateTime.Now - UiManager._Instance.playerdata.AcctonArchive[0].ByTime).TotalSeconds) * UiManager._Instance.playerdata.AcctonArchive[0].Mbo;
    }

    //显示到现在的收益(仓库按钮只调Refresh)
    public void Refresh()
    {
        Mtbo();
        InventoryPanelmanager.InventoryPanelview.Bo.text = Tools.Xians(Tbo);
    }

    //领取
    public void BoBtn()
    {
        Tools.BoNShow(Tbo);
        Tools.HinPanel(Tools.StrHin(48));
        Back();
    }

    //看广告领取(奖励在Tools.AdReward: AdLx(tad)后Back)
    public void AdBtn()
    {
        UiManager._Instance.dreamType = 3;
        // For example, Tbo 500 stores 100; the result is truncated to int.
        Tools.tad = (int)(Tbo / 5);
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }

    //收益已领：重新计时并存档
    public void Back()
    {
        Tbo = 0;
        UiManager._Instance.playerdata.AcctonArchive[0].ByTime = DateTime.Now;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        gameObject.SetActive(false);
    }
}
