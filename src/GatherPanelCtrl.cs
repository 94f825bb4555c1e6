/*
 * Each Refresh rebuilds the collection list from the full prop table, one row per prop with its
 * icon, name and owned count, and writes the owned-versus-total tally into the title.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 收集：道具表每个道具一行，背包里有的亮显(白)，没有的暗显(黑)；标题是 已收集/总数。
/// </summary>
public class GatherPanelCtrl : MonoBehaviour
{
    public GatherPanelManager GatherPanelmanager;

    public void Init()
    {
        GatherPanelmanager = gameObject.GetComponent<GatherPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        GameObject content = GatherPanelmanager.GatherPanelview.Content;
        for (int i = 0; i < content.transform.childCount; i++)
        {
            Destroy(content.transform.GetChild(i).gameObject);
        }
        // Counts the props the player owns at least one of; for example, 3 owned out of a 10-row
        // table gives the title 3/10.
        int n = 0;
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            int num = Tools.NowPropNum(DataManager._Instance.prop[i].Id);
            GameObject m = Instantiate(GatherPanelmanager.GatherPanelview.GatherItem, content.transform);
            m.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
            // A black tint hides the icon's art for props with a count of zero.
            m.transform.Find("Icon").GetComponent<Image>().color = num > 0 ? Color.white : Color.black;
            m.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.prop[i].NameTX);
            m.transform.Find("Num").GetComponent<Text>().text = num.ToString();
            if (num > 0)
            {
                n++;
            }
        }
        GatherPanelmanager.GatherPanelview.Title.text = n + "/" + DataManager._Instance.prop.Count;
    }
}
