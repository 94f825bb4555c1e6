/*
 * Fills the affinity panel for one friend id: the friend's name, the saved level and experience,
 * and one row per requirement for that friend, each coloured by whether the saved level reaches
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 好感度界面：面对的NPC(GoId)在 Frienddata 里的等级与经验，以及好感要求表(friendship)里它的各级要求是否达到。
/// </summary>
public class FavorabilityPanelCtrl : MonoBehaviour
{
    public FavorabilityPanelManager FavorabilityPanelmanager;

    public void Init()
    {
        FavorabilityPanelmanager = gameObject.GetComponent<FavorabilityPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh(int id)
    {
        FavorabilityPanelView view = FavorabilityPanelmanager.FavorabilityPanelview;
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        view.Title.text = Tools.StrHin(Tools.FriendName(id));
        view.Lv.text = "";
        view.Exp.text = "";
        // Stays 0 when the friend has no saved entry; Lv and Exp then stay blank and every
        // requirement row shows red.
        int lv = 0;
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            if (UiManager._Instance.playerdata.Frienddata[i].Id == id)
            {
                lv = UiManager._Instance.playerdata.Frienddata[i].Lv;
                view.Lv.text = "Lv " + lv;
                view.Exp.text = UiManager._Instance.playerdata.Frienddata[i].Exp.ToString();
                // Only the first matching save entry is used.
                break;
            }
        }
        // 好感要求：达到的等级显示白色，未达到红色
        for (int i = 0; i < DataManager._Instance.friendship.Count; i++)
        {
            if (DataManager._Instance.friendship[i].FriendId == id)
            {
                GameObject temp = Instantiate(view.Item, view.Content.transform);
                temp.name = "Friendship" + DataManager._Instance.friendship[i].Id;
                temp.transform.Find("Lv").GetComponent<Text>().text = "Lv " + DataManager._Instance.friendship[i].Lv;
                // Shows white when the saved level meets or exceeds the row's level; for example,
                // saved level 3 against a requirement of 3 is white, and against 4 it is red.
                temp.transform.Find("Lv").GetComponent<Text>().color = lv >= DataManager._Instance.friendship[i].Lv ? Color.white : Color.red;
            }
        }
    }
}
