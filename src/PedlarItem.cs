/*
 * Sells one pedlar row per click. The price is Gold times UiManager's Rebate, truncated to a whole
 * number. It is checked against gold for Type 1 or 3 and against Bo otherwise, with a hint shown
 * when the player is short.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小贩的一行商品：点击购买，按折扣价(Gold × Rebate)付 Type 1/3 金币、2/4 柏，获得 PropId × Number。
/// </summary>
public class PedlarItem : MonoBehaviour
{
    public int str;//pedlar 行Id
    public int Type;
    public int PropId;
    public int Number;
    public int Gold;//原价

    public void Init()
    {
        GetComponent<Button>().onClick.AddListener(Buy);
    }

    public void Buy()
    {
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        long p = (long)(Gold * UiManager._Instance.Rebate);
        bool gold = Type == 1 || Type == 3;
        if (gold ? a.Gold < p : a.Bo < p)
        {
            Tools.HinPanel(Tools.StrHin(gold ? 536 : 39));
            return;
        }
        // Props are granted before payment, so a false return from PlayerGatherTWO leaves both
        // currencies untouched.
        if (!Tools.PlayerGatherTWO(PropId, Number))
        {
            return;
        }
        if (gold)
        {
            a.Gold -= (int)p;
        }
        else
        {
            Tools.BoTShow(p);
        }
        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
        Tools.UpdateAccount(DataManager._Instance.Curret);
    }
}
