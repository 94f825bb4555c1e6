/*
 * Lists every bag stack whose prop has a positive Bo. Clicking a row sells one unit, saves the
 * account and rebuilds the list, and Back forgets the NPC before hiding.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 资源回收NPC：背包里有回收价(道具表 Bo)的道具各一行，点一行卖出一个得到 Bo。
/// </summary>
public class RecPanelCtrl : MonoBehaviour
{
    public RecPanelManager RecPanelmanager;
    public int NpcID;
    public GameObject Npc;

    public void Init()
    {
        RecPanelmanager = gameObject.GetComponent<RecPanelManager>();
    }

    public void Back()
    {
        NpcID = 0;
        Npc = null;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        RecPanelView view = RecPanelmanager.RecPanelview;
        // Because Destroy is deferred, this loop removes every old row without shifting indices,
        // though the rows stay until the end of the frame.
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            AcctonProp a = UiManager._Instance.playerdata.AcctonProp[i];
            for (int j = 0; j < DataManager._Instance.prop.Count; j++)
            {
                Prop p = DataManager._Instance.prop[j];
                // Each bag stack is matched against the whole prop table: a stack of 5 with Bo 30
                // shows "× 5" and earns 30 per click.
                if (p.Id == a.Id && p.Bo > 0)
                {
                    GameObject temp = Instantiate(view.Item, view.Content.transform);
                    temp.name = "Prop" + p.Id;
                    temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(p.NameTX) + " × " + a.Number;
                    temp.transform.Find("Bo").GetComponent<Text>().text = Tools.Xians(p.Bo);
                    // p is declared inside the loop body, so each listener captures its own row's
                    // prop.
                    temp.GetComponent<Button>().onClick.AddListener(() => Sell(p));
                }
            }
        }
    }

    //卖出一个
    private void Sell(Prop p)
    {
        Tools.PlayerCosProp(p.Id, 1);
        Tools.BoNShow(p.Bo);
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Refresh();
    }
}
