/*
 * Drives the bag panel. Refresh builds one row per AcctonProp entry and names each row after its
 * prop id, so Mark can highlight the selected id Sel by comparing names. It also shows used rows
 * against GridNumber. Clicking a row stores that prop through the box controller when the box is
 * open; otherwise it selects the prop and opens the prop detail panel. SetA and SetB copy Sel into
 * the shortcut slots, refresh the main panel and save.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 背包：每种道具一行；点击一行选中并显示道具详情，仓储界面开着时把这种道具全部存入仓储；选中的道具可放入快捷栏A/B。
/// </summary>
public class PackPanelCtrl : MonoBehaviour
{
    public PackPanelManager PackPanelmanager;
    public int Sel;//选中道具

    public void Init()
    {
        PackPanelmanager = gameObject.GetComponent<PackPanelManager>();
    }

    public void Back()
    {
        // Back clears the selection, drops the PackOpen flag and also closes the box panel if it
        // is open.
        Cancel();
        UiManager._Instance.PackOpen = false;
        if (UiManager._Instance.BoxOpen)
        {
            UiManager._Instance.BoxPanelManager.BoxPanelctrl.Back();
        }
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        GameObject content = PackPanelmanager.PackPanelview.Content;
        for (int i = 0; i < content.transform.childCount; i++)
        {
            Destroy(content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            // id is a fresh local in each iteration, so each row's click handler keeps its own
            // prop id.
            int id = UiManager._Instance.playerdata.AcctonProp[i].Id;
            GameObject m = Instantiate(PackPanelmanager.PackPanelview.PackItem, content.transform);
            m.name = id.ToString();
            m.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(id));
            m.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(id));
            m.transform.Find("Num").GetComponent<Text>().text = UiManager._Instance.playerdata.AcctonProp[i].Number.ToString();
            m.transform.Find("Image").gameObject.SetActive(id == Sel);
            m.GetComponent<Button>().onClick.AddListener(() => Choose(id));
        }
        RefreshTwo();
    }

    //格子数
    public void RefreshTwo()
    {
        // Example: 12 prop entries with GridNumber 30 shows 12/30.
        PackPanelmanager.PackPanelview.Num.text = UiManager._Instance.playerdata.AcctonProp.Count + "/" +
                                                  UiManager._Instance.playerdata.AcctonArchive[0].GridNumber;
    }

    //取消选中
    public void Cancel()
    {
        // Sel 0 means nothing is selected. Mark then hides every highlight except on a row named
        // 0.
        Sel = 0;
        Mark();
    }

    //选中的行高亮
    void Mark()
    {
        for (int i = 0; i < PackPanelmanager.PackPanelview.Content.transform.childCount; i++)
        {
            Transform m = PackPanelmanager.PackPanelview.Content.transform.GetChild(i);
            m.Find("Image").gameObject.SetActive(m.name == Sel.ToString());
        }
    }

    public void Choose(int id)
    {
        // While the box panel is open, a click only stores the prop and leaves Sel unchanged.
        if (UiManager._Instance.BoxOpen)
        {
            UiManager._Instance.BoxPanelManager.BoxPanelctrl.Storing(id);
            return;
        }
        Sel = id;
        Mark();
        UiManager._Instance.InitPropShowPanel();
        UiManager._Instance.PropShowPanelManager.PropShowPanelctrl.Refresh(id);
    }

    //选中的道具放入快捷栏A(主界面刷新显示)
    public void SetA()
    {
        // With nothing selected, Sel is 0 and the slot is set to 0.
        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = Sel;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Tools.UpdateAccount(DataManager._Instance.Curret);
    }

    //选中的道具放入快捷栏B
    public void SetB()
    {
        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = Sel;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Tools.UpdateAccount(DataManager._Instance.Curret);
    }

    //收集界面
    public void Gather()
    {
        // The gather panel is initialized through UiManager before its controller's Refresh is
        // called.
        UiManager._Instance.InitGatherPanel();
        UiManager._Instance.GatherPanelManager.GatherPanelctrl.Refresh();
    }
}
