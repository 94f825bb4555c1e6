/*
 * Lists the enterprises the save knows about and lets the player join one by paying props. Refresh
 * pairs each family row with the save's myfamily entry of the same Id and makes a row only for
 * such pairs. Join checks the cost, takes the props, marks state 1, saves and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 企业：家族表(family)每个企业一行(名称、加入要交的道具)；未加入的点一下交出道具加入(myfamily.state 1)。
/// </summary>
public class EntPanelCtrl : MonoBehaviour
{
    public EntPanelManager EntPanelmanager;
    public GameObject Npc;
    public int NpcID;

    public void Init()
    {
        EntPanelmanager = gameObject.GetComponent<EntPanelManager>();
    }

    public void Back()
    {
        Npc = null;
        NpcID = 0;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        EntPanelView view = EntPanelmanager.EntPanelview;
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.family.Count; i++)
        {
            Family f = DataManager._Instance.family[i];
            for (int j = 0; j < UiManager._Instance.playerdata.myfamily.Count; j++)
            {
                MyFamily m = UiManager._Instance.playerdata.myfamily[j];
                if (m.Id == f.Id)
                {
                    GameObject temp = Instantiate(view.Item, view.Content.transform);
                    temp.name = "Ent" + f.Id;
                    temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(f.Name);
                    // A joined enterprise shows text 2402 instead of its cost.
                    temp.transform.Find("Prop").GetComponent<Text>().text = m.state != 0 ? Tools.StrHin(2402) : Tools.StrHin(Tools.PropName(f.Prop)) + " × " + f.PropN;
                    // f and m are declared inside the loops, so each listener keeps its own pair.
                    temp.GetComponent<Button>().onClick.AddListener(() => Join(f, m));
                }
            }
        }
    }

    //加入企业
    private void Join(Family f, MyFamily m)
    {
        if (m.state != 0)
        {
            return;
        }
        // Without enough props, hint 511 is shown and nothing changes.
        if (Tools.NowPropNum(f.Prop) < f.PropN)
        {
            Tools.HinPanel(Tools.StrHin(511));
            return;
        }
        Tools.PlayerCosProp(f.Prop, f.PropN);
        m.state = 1;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Refresh();
    }
}
