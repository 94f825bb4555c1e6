/*
 * Rebuilds the course list from the player's talents and the study table, and charges for and
 * levels a talent when a row is clicked. Refresh and Learn form a loop: each purchase saves the
 * account and rebuilds the rows, so the next level's course appears.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 书院：每个天赋的下一级课程(科技表 study 中 Type 为天赋、Lv 为下一级的行)，付 Bo 学习后天赋升到该级。
/// </summary>
public class StudyPanelCtrl : MonoBehaviour
{
    public StudyPanelManager StudyPanelmanager;
    public int NpcId;

    public void Init()
    {
        StudyPanelmanager = gameObject.GetComponent<StudyPanelManager>();
    }

    public void Back()
    {
        NpcId = 0;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        StudyPanelView view = StudyPanelmanager.StudyPanelview;
        // Destroy is deferred to the end of the frame, so childCount does not drop during this
        // loop and every old row gets removed.
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.Talentdata.Count; i++)
        {
            TalentData t = UiManager._Instance.playerdata.Talentdata[i];
            for (int j = 0; j < DataManager._Instance.study.Count; j++)
            {
                Study s = DataManager._Instance.study[j];
                // Only the row one level above the talent's current Lv matches; for example, a
                // talent at Lv 2 shows its Lv 3 row. The break keeps at most one row per talent.
                if (s.Type == t.ID && s.Lv == t.Lv + 1)
                {
                    GameObject temp = Instantiate(view.Item, view.Content.transform);
                    temp.name = "Study" + s.Id;
                    temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(TalentName(t.ID)) + " Lv " + s.Lv;
                    temp.transform.Find("Bo").GetComponent<Text>().text = Tools.Xians(s.Bo);
                    // t and s are declared inside the loops, so each button's closure keeps its
                    // own pair.
                    temp.GetComponent<Button>().onClick.AddListener(() => Learn(t, s));
                    break;
                }
            }
        }
    }

    public static int TalentName(int id)
    {
        for (int i = 0; i < DataManager._Instance.talent.Count; i++)
        {
            if (DataManager._Instance.talent[i].Id == id)
            {
                return DataManager._Instance.talent[i].Name;
            }
        }
        return 0;
    }

    //学习：付 Bo，天赋升级并存档
    private void Learn(TalentData t, Study s)
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < s.Bo)
        {
            Tools.HinPanel(Tools.StrHin(49));
            return;
        }
        Tools.BoTShow(s.Bo);
        t.Lv = s.Lv;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Refresh();
    }
}
