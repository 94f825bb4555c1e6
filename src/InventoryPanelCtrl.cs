using System;
using UnityEngine;

/// <summary>
/// 离线收益：离线秒数 x 每秒收益(Mbo)；领取或看广告(Tools.AdLx)后从现在重新计时。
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
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        Tbo = (long)Math.Max(0, (DateTime.Now - a.ByTime).TotalSeconds) * a.Mbo;
    }

    public void Refresh()
    {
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
        Tools.tad = (int)Math.Min(Tbo, int.MaxValue);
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
