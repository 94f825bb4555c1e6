/*
 * Lets the player pick an equipment item and roll upgrades on it. EquipRefresh lists every
 * AcctonBook entry alongside the product row at the same index. Select records the index and row
 * and calls Show, which reads the level, looks up its success rate, and shows either the maxed
 * group or the upgrade group with cost and stars. Show stores Eqlv and IntBo, which Intensify
 * relies on, so Intensify only makes sense after a Select. Back resets the selection and hides
 * both groups.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 强化：列出玩家的装备(AcctonBook，与product表同序号)，选中后显示星级、成功率、花费；
/// 强化规则同EquipPanelCtrl.Intensify(花费 Mbo/2*等级，成功+1级，失败-1级最低1级，套装总星跟着变)。
/// </summary>
public class IntensifyPanelCtrl : MonoBehaviour
{
    public IntensifyPanelManager IntensifyPanelmanager;
    public int Sel = -1;//选中装备序号
    public GameObject Item;//选中的行
    /// <summary>
    /// Holds the level and cost as last computed by Show; Intensify uses these rather than
    /// recomputing them.
    /// </summary>
    private int Eqlv;
    private long IntBo;

    public void Init()
    {
        IntensifyPanelmanager = gameObject.GetComponent<IntensifyPanelManager>();
    }

    //未选装备时满级和强化两组都不显示(预制体里默认隐藏)
    void Start()
    {
        // Start runs once, on first activation; later openings rely on Back having hidden the
        // groups.
        Hide();
    }

    void Hide()
    {
        IntensifyPanelmanager.IntensifyPanelview.lvMax.SetActive(false);
        IntensifyPanelmanager.IntensifyPanelview.Strong.SetActive(false);
    }

    public void Back()
    {
        Sel = -1;
        Item = null;
        Hide();
        gameObject.SetActive(false);
    }

    //可选装备列表
    public void EquipRefresh()
    {
        IntensifyPanelView view = IntensifyPanelmanager.IntensifyPanelview;
        view.OptionalEquip.SetActive(true);
        Clear(view.Content);
        for (int j = 0; j < UiManager._Instance.playerdata.AcctonBook.Count; j++)
        {
            // A per-iteration copy, so each button's lambda selects its own index.
            int id = j;
            GameObject m = Instantiate(view.IntensifyItem, view.Content.transform);
            // product is read at the same position j as AcctonBook, so the table needs at least as
            // many rows as the player has entries.
            m.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.product[j].Name);
            m.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.product[j].Icon);
            m.transform.Find("Lv").GetComponent<Text>().text = UiManager._Instance.playerdata.AcctonBook[j].lv.ToString();
            m.GetComponent<Button>().onClick.AddListener(() => Select(id, m));
        }
    }

    public void Select(int j, GameObject m)
    {
        Sel = j;
        Item = m;
        IntensifyPanelmanager.IntensifyPanelview.OptionalEquip.SetActive(false);
        IntensifyPanelmanager.IntensifyPanelview.Equip.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.product[j].Icon);
        Show();
    }

    //当前/下一级 或 满级
    void Show()
    {
        IntensifyPanelView view = IntensifyPanelmanager.IntensifyPanelview;
        Eqlv = UiManager._Instance.playerdata.AcctonBook[Sel].lv;
        // Keeps the selected row's level label in step after each upgrade.
        Item.transform.Find("Lv").GetComponent<Text>().text = Eqlv.ToString();
        Clear(view.PStarContent);
        view.Vealue.text = "";
        // Stays 0 when no improve row has this level, and that counts as maxed below.
        int rate = 0;
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv)
            {
                rate = DataManager._Instance.improve[i].Rate;
                break;
            }
        }
        // The item is maxed when the level is 19 or more or the rate is 0 or less; Strong is shown
        // exactly when lvMax is not.
        view.lvMax.SetActive(Eqlv >= 19 || rate <= 0);
        view.Strong.SetActive(!view.lvMax.activeSelf);
        if (view.lvMax.activeSelf)
        {
            view.AddDataText.text = Tools.StrHin(3);
            EquipItem.Stars(view.StarContent, Eqlv, view.Xing);
            return;
        }
        view.RateTips.text = Tools.StrHin(775) + rate + "%";
        view.NumberVealue.text = Eqlv.ToString();
        // Integer division happens before the multiply: Mbo 15 at level 3 gives 15 / 2 = 7, then 7
        // * 3 = 21.
        IntBo = UiManager._Instance.playerdata.AcctonArchive[0].Mbo / 2 * Eqlv;
        view.Ep.text = Tools.Xians(IntBo);
        EquipItem.Stars(view.OStarContent, Eqlv, view.Xing);
        // The next-level value and stars appear only if an improve row exists for Eqlv + 1;
        // otherwise Vealue stays blank and PStarContent stays empty.
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv + 1)
            {
                view.Vealue.text = (Eqlv + 1).ToString();
                EquipItem.Stars(view.PStarContent, Eqlv + 1, view.Xing);
                break;
            }
        }
    }

    public void Intensify()
    {
        if (Sel < 0)
        {
            return;
        }
        // Uses Eqlv from the last Show; if no improve row has that level, nothing is rolled, but
        // the account is still saved and Show runs again.
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv)
            {
                // Funds are checked before the rate, so a player short of money sees the funds
                // message even at a zero-rate level.
                if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < IntBo)
                {
                    Tools.HinPanel(Tools.StrHin(39));
                    return;
                }
                if (DataManager._Instance.improve[i].Rate <= 0)
                {
                    Tools.HinPanel(Tools.StrHin(777));
                    return;
                }
                // Called with the cost before the roll, so it runs whether the upgrade succeeds or
                // fails.
                Tools.BoTShow(IntBo);
                // Reseeds Unity's generator before each roll, using the clock ticks truncated to
                // int.
                Random.InitState((int)System.DateTime.Now.Ticks);
                AcctonBook b = UiManager._Instance.playerdata.AcctonBook[Sel];
                // Range(1, 101) yields 1 to 100, so a Rate of 60 succeeds on 60 of the 100 values.
                if (Random.Range(1, 101) <= DataManager._Instance.improve[i].Rate)
                {
                    b.lv++;
                }
                else if (b.lv > 1)
                {
                    // A failed roll lowers the level by one, but never below 1.
                    b.lv--;
                }
                //套装总星 = 套装内装备等级和 - 2 (同EquipPanelCtrl.CTip)
                for (int k = 0; k < DataManager._Instance.book.Count; k++)
                {
                    // The first book row whose half-open range [MinP, MaxP) contains the selected
                    // index is the set the item belongs to.
                    if (DataManager._Instance.book[k].MinP <= Sel && Sel < DataManager._Instance.book[k].MaxP)
                    {
                        int a = 0;
                        for (int j = DataManager._Instance.book[k].MinP; j < DataManager._Instance.book[k].MaxP; j++)
                        {
                            a += UiManager._Instance.playerdata.AcctonBook[j].lv;
                        }
                        // AcctonTree is indexed like book; for example, levels 1, 2 and 3 in the
                        // set sum to 6, which is stored as 4.
                        UiManager._Instance.playerdata.AcctonTree[k].state = a - 2;
                        break;
                    }
                }
                break;
            }
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // Redraws with the new level, which also recomputes Eqlv and IntBo for the next click.
        Show();
    }

    void Clear(GameObject box)
    {
        // Destroy is deferred, so the child count stays fixed during the loop.
        for (int i = 0; i < box.transform.childCount; i++)
        {
            Destroy(box.transform.GetChild(i).gameObject);
        }
    }
}
