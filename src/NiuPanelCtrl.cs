/*
 * Runs a gacha at a fixed price of 100. Refresh shows the price and clears the result text. Go
 * checks the archive's Bo balance and picks a prop uniformly from the whole prop table. Only when
 * PlayerGatherTWO accepts that prop does it charge the price through BoTShow, save, and show the
 * prop's icon and name.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 扭蛋：付 Bo 扭一次，从道具表随机得到一个道具放进背包。
/// </summary>
public class NiuPanelCtrl : MonoBehaviour
{
    public NiuPanelManager NiuPanelmanager;

    private long Bo = 100;//一次的价格

    public void Init()
    {
        NiuPanelmanager = gameObject.GetComponent<NiuPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        NiuPanelmanager.NiuPanelview.Bo.text = Tools.Xians(Bo);
        NiuPanelmanager.NiuPanelview.Tips.text = "";
    }

    //扭一次
    public void Go()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < Bo)
        {
            Tools.HinPanel(Tools.StrHin(49));
            return;
        }
        Prop p = DataManager._Instance.prop[Random.Range(0, DataManager._Instance.prop.Count)];
        // If the prop is refused, the result text is cleared and no money is spent.
        if (!Tools.PlayerGatherTWO(p.Id, 1))
        {
            NiuPanelmanager.NiuPanelview.Tips.text = "";
            return;
        }
        Tools.BoTShow(Bo);
        Tools.UpdateAccount(DataManager._Instance.Curret);
        NiuPanelmanager.NiuPanelview.Icon.sprite = Tools.PlayerAccoutIcon(p.IconId);
        NiuPanelmanager.NiuPanelview.Tips.text = Tools.StrHin(p.NameTX) + " x 1";
    }
}
