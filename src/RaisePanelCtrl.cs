/*
 * Shows the feed record for NpcID and carries out the raise. Refresh caches the needed prop, its
 * count and the power cost, and records in two flags whether the player can pay. Raise trusts
 * those flags, so Refresh must run after NpcID is set (and Npc, for ids 4441 and 4442) and before
 * Raise.
 */
using UnityEngine;

public class RaisePanelCtrl : MonoBehaviour
{
    public RaisePanelManager RaisePanelmanager;
    public int NpcID;

    public GameObject Npc;

    /// <summary>
    /// Set only by Refresh and cleared by Back. Raise refuses while either flag is false.
    /// </summary>
    private bool isPropOk = false;

    private bool isEpOk = false;

    private int PropId;

    private int PropNum;

    private int CostEp;

    /// <summary>
    /// Back does not reset PropId, PropNum or CostEp, so they keep the last matched record's
    /// values.
    /// </summary>
    public void Init()
    {
        RaisePanelmanager = gameObject.GetComponent<RaisePanelManager>();
        NpcID = 0;
        Npc = null;
        isPropOk = false;
        isEpOk = false;
        PropId = 0;
        PropNum = 1;
        CostEp = 1;
    }

    public void Back()
    {
        NpcID = 0;
        Npc = null;
        isPropOk = false;
        isEpOk = false;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        Empty();

        // The loop does not stop at a match, so if several records share NpcId the last one sets
        // the cached costs and flags. With no match, the flags keep their earlier values.
        for (int i = 0; i < DataManager._Instance.feed.Count; i++)
        {
            if (DataManager._Instance.feed[i].NpcId == NpcID)
            {
                PropId = DataManager._Instance.feed[i].InP;

                PropNum = DataManager._Instance.feed[i].InPN;

                CostEp = DataManager._Instance.feed[i].Ep;

                RaisePanelmanager.RaisePanelview.Time.text = Tools.StrHin(677) + DataManager._Instance.feed[i].Time.ToString() + Tools.StrHin(526);
                RaisePanelmanager.RaisePanelview.Ep.text = Tools.StrHin(555) + DataManager._Instance.feed[i].Ep.ToString();
                RaisePanelmanager.RaisePanelview.Name.text = Tools.StrHin(DataManager._Instance.feed[i].Name);
                RaisePanelmanager.RaisePanelview.OutP.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.feed[i].OutP));
                RaisePanelmanager.RaisePanelview.InP.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.feed[i].InP));
                RaisePanelmanager.RaisePanelview.OutPNum.text = DataManager._Instance.feed[i].OutPN.ToString();
                RaisePanelmanager.RaisePanelview.InPNum.text = Tools.StrHin(Tools.PropName(DataManager._Instance.feed[i].InP)) + " × " + DataManager._Instance.feed[i].InPN.ToString();

                // Checks the record's prop id and count against the pack. Red marks a shortfall.
                if (Tools.PlayerPackMackNumber(DataManager._Instance.feed[i].InP, DataManager._Instance.feed[i].InPN))
                {
                    RaisePanelmanager.RaisePanelview.InP.color = Color.white;

                    RaisePanelmanager.RaisePanelview.InPNum.color = Color.white;

                    isPropOk = true;
                }
                else

                {
                    RaisePanelmanager.RaisePanelview.InP.color = Color.red;

                    RaisePanelmanager.RaisePanelview.InPNum.color = Color.red;

                    isPropOk = false;
                }

                // Example: PlayerPower 10 with Ep 3 passes, and Raise then leaves 7. PlayerPower 2
                // fails and turns the Ep text red.
                if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < DataManager._Instance.feed[i].Ep)
                {
                    RaisePanelmanager.RaisePanelview.Ep.color = Color.red;

                    isEpOk = false;
                }
                else

                {
                    RaisePanelmanager.RaisePanelview.Ep.color = Color.black;

                    isEpOk = true;
                }
            }
        }
    }

    private void Empty()
    {
        RaisePanelmanager.RaisePanelview.Time.text = "";

        RaisePanelmanager.RaisePanelview.Ep.text = "";

        RaisePanelmanager.RaisePanelview.Name.text = "";

        RaisePanelmanager.RaisePanelview.OutP.sprite = null;

        RaisePanelmanager.RaisePanelview.InP.sprite = null;

        RaisePanelmanager.RaisePanelview.OutPNum.text = "";

        RaisePanelmanager.RaisePanelview.InPNum.text = "";
    }

    public void Raise()
    {
        // A missing item is reported before low power, so only one hint appears.
        if (!isPropOk)
        {
            Tools.HinPanel(Tools.StrHin(511));

            return;
        }

        if (!isEpOk)
        {
            Tools.HinPanel(Tools.StrHin(513));

            return;
        }

        // Power is taken before the props. Both use the values cached at the last Refresh and are
        // not re-read here.
        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower - CostEp;

        Tools.PlayerCosProp(PropId, PropNum);

        // Only ids 4441 and 4442 act on Npc, each through its own component. Other ids only pay
        // the cost.
        if (NpcID == 4441)

        {
            Npc.transform.GetComponent<DWji>().OpenLay();
        }
        else if (NpcID == 4442)

        {
            Npc.transform.GetComponent<DWnu>().OpenLay();
        }

        // Clears the player's move target and the main panel's Opt, then redraws the main panel so
        // it reflects the lower power and stock.
        UiManager._Instance.player.gameObject.transform.GetComponent<PlayerMoveAi>().go = null;

        UiManager._Instance.MainPanelManager.MainPanelctrl.Opt = 0;

        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();

        Back();
    }
}
