/*
 * ReScience clears the list and adds one row per study entry. Each row is coloured by whether a
 * talent with ID equal to its Type has reached its Lv, and the count of met entries over the total
 * is written into Tips.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 科技界面：科技表(study)每项一行(天赋名与需要的等级)，玩家天赋(Talentdata)已达到的白色、未达到的红色，与 Tools.BookOpen 的判定相同。
/// </summary>
public class SciencePanelCtrl : MonoBehaviour
{
    public SciencePanelManager SciencePanelmanager;

    public void Init()
    {
        SciencePanelmanager = gameObject.GetComponent<SciencePanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void ReScience()
    {
        SciencePanelView view = SciencePanelmanager.SciencePanelview;
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        int n = 0;
        for (int i = 0; i < DataManager._Instance.study.Count; i++)
        {
            Study s = DataManager._Instance.study[i];
            // Example: a study needing Type 3 at Lv 2 is met by a talent with ID 3 at Lv 4, but
            // not by one at Lv 1.
            bool ok = UiManager._Instance.playerdata.Talentdata.Exists(t => t.ID == s.Type && t.Lv >= s.Lv);
            GameObject temp = Instantiate(view.Item, view.Content.transform);
            temp.name = "Science" + s.Id;
            temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(StudyPanelCtrl.TalentName(s.Type)) + " Lv " + s.Lv;
            temp.transform.Find("Name").GetComponent<Text>().color = ok ? Color.white : Color.red;
            n += ok ? 1 : 0;
        }
        // With no study rows this reads 0 / 0.
        view.Tips.text = n + " / " + DataManager._Instance.study.Count;
    }
}
