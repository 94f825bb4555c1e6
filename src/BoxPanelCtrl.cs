/*
 * Moves props between the backpack and the storage building identified by str. Can decides which
 * props this building holds by matching item rows whose ObjectId equals str. Stored finds or
 * creates the storage entry for a prop. Storing and Take move a whole stack, then Moved saves the
 * account and redraws this list, the total and the pack panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 仓储：面对的仓储建筑str存放item表里ObjectId为str的道具(PlayerStorageNumber)。
/// 点击仓储一行全部取回背包(背包满时放不下的留下)，背包一行点击时全部存入(PackPanelCtrl.Choose)。
/// </summary>
public class BoxPanelCtrl : MonoBehaviour
{
    public BoxPanelManager BoxPanelmanager;
    /// <summary>
    /// Must be set before Refresh, Storing or Take, since Can filters on it.
    /// </summary>
    public int str;//仓储建筑ID

    public void Init()
    {
        BoxPanelmanager = gameObject.GetComponent<BoxPanelManager>();
    }

    public void Back()
    {
        UiManager._Instance.BoxOpen = false;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        GameObject content = BoxPanelmanager.BoxPanelview.Content;
        for (int i = 0; i < content.transform.childCount; i++)
        {
            Destroy(content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerStorageNumber.Count; i++)
        {
            AcctonProp p = UiManager._Instance.playerdata.PlayerStorageNumber[i];
            // Empty entries and props that belong to other buildings are hidden.
            if (p.Number < 1 || !Can(p.Id))
            {
                continue;
            }
            // Copied to a local so each row's listener keeps its own id.
            int id = p.Id;
            GameObject m = Instantiate(BoxPanelmanager.BoxPanelview.BoxItem, content.transform);
            m.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(id));
            m.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(id));
            m.transform.Find("Num").GetComponent<Text>().text = p.Number.ToString();
            m.GetComponent<Button>().onClick.AddListener(() => Take(id));
        }
    }

    //存量：这个仓储里道具总数
    public void RefreshTwo()
    {
        int n = 0;
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerStorageNumber.Count; i++)
        {
            if (Can(UiManager._Instance.playerdata.PlayerStorageNumber[i].Id))
            {
                n += UiManager._Instance.playerdata.PlayerStorageNumber[i].Number;
            }
        }
        BoxPanelmanager.BoxPanelview.Num.text = n.ToString();
    }

    //这个仓储能放的道具
    bool Can(int id)
    {
        for (int i = 0; i < DataManager._Instance.item.Count; i++)
        {
            if (DataManager._Instance.item[i].Id == id && DataManager._Instance.item[i].ObjectId == str)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Creates a zero-count entry when none exists, so callers can always add to or subtract from
    /// the result.
    /// </summary>
    AcctonProp Stored(int id)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerStorageNumber.Count; i++)
        {
            if (UiManager._Instance.playerdata.PlayerStorageNumber[i].Id == id)
            {
                return UiManager._Instance.playerdata.PlayerStorageNumber[i];
            }
        }
        AcctonProp p = new AcctonProp();
        p.Id = id;
        UiManager._Instance.playerdata.PlayerStorageNumber.Add(p);
        return p;
    }

    //背包 -> 仓储
    public void Storing(int id)
    {
        if (!Can(id))
        {
            Tools.HinPanel(Tools.StrHin(691));
            return;
        }
        // The whole backpack count is moved.
        int n = Tools.NowPropNum(id);
        Tools.PlayerCosProp(id, n);
        Stored(id).Number += n;
        Moved();
    }

    //仓储 -> 背包
    public void Take(int id)
    {
        AcctonProp p = Stored(id);
        // The backpack count before gathering, so only the amount that actually arrived is taken
        // out of storage. Example: with 10 stored and a pack that goes from 3 to 8 when full, 5
        // stay in storage.
        int n = Tools.NowPropNum(id);
        Tools.PlayerGatherTWO(id, p.Number);
        p.Number -= Tools.NowPropNum(id) - n;
        Moved();
    }

    void Moved()
    {
        // The account is saved before anything is redrawn.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Refresh();
        RefreshTwo();
        UiManager._Instance.PackPanelManager.PackPanelctrl.Refresh();
    }
}
