using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造(科技)界面：建造链(mapprop)每一步一行(价格、收益)，已建的白色、下一步黄色、以后的灰色；建造按钮建下一步。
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
        int n = UiManager._Instance.playerdata.AcctonArchive[0].NBuId;
        for (int i = 0; i < DataManager._Instance.mapprop.Count; i++)
        {
            MapProp m = DataManager._Instance.mapprop[i];
            GameObject temp = Instantiate(view.Item, view.Content.transform);
            temp.name = "Science" + m.Id;
            temp.transform.Find("Bo").GetComponent<Text>().text = Tools.Xians(m.Bo);
            temp.transform.Find("Go").GetComponent<Text>().text = "+" + Tools.Xians(m.Go);
            temp.transform.Find("Bo").GetComponent<Text>().color = m.Id < n ? Color.white : m.Id == n ? Color.yellow : Color.black;
        }
        view.Tips.text = (n - 1) + " / " + DataManager._Instance.mapprop.Count;
    }

    //建造下一步，与主界面建造按钮相同
    public void Build()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.BuT();
        ReScience();
    }
}
