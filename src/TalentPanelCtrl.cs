/*
 * Clears the talent list and refills it with one row per saved talent. Each saved entry is matched
 * to its talent table row by id to get the display name. Back only hides the panel, so the rows
 * remain until the next Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 天赋界面：存档 Talentdata 的每个天赋一行(名称、等级、经验)。
/// </summary>
public class TalentPanelCtrl : MonoBehaviour
{
    public TalentPanelManager TalentPanelmanager;

    public void Init()
    {
        TalentPanelmanager = gameObject.GetComponent<TalentPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        // Destroy only takes effect at the end of the frame, so the count stays fixed while this
        // loop runs.
        for (int i = 0; i < TalentPanelmanager.TalentPanelview.Content.transform.childCount; i++)
        {
            Destroy(TalentPanelmanager.TalentPanelview.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.Talentdata.Count; i++)
        {
            for (int j = 0; j < DataManager._Instance.talent.Count; j++)
            {
                // A saved talent whose ID has no table row gets no row. The break stops at the
                // first match, so duplicate table ids show only once.
                if (DataManager._Instance.talent[j].Id == UiManager._Instance.playerdata.Talentdata[i].ID)
                {
                    GameObject temp = Instantiate(TalentPanelmanager.TalentPanelview.Item, TalentPanelmanager.TalentPanelview.Content.transform);
                    temp.name = "Talent" + DataManager._Instance.talent[j].Id;
                    temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.talent[j].Name);
                    temp.transform.Find("Lv").GetComponent<Text>().text = "Lv " + UiManager._Instance.playerdata.Talentdata[i].Lv;
                    temp.transform.Find("Exp").GetComponent<Text>().text = UiManager._Instance.playerdata.Talentdata[i].Exp.ToString();
                    break;
                }
            }
        }
    }
}
