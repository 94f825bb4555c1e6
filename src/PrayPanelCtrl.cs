/*
 * Shows the Bo cost tied to the player's current map record and lets the player pay with Bo or by
 * watching a rewarded ad. Refresh looks the record up by the archive's NBuId and stores its cost
 * in Bo, or closes the panel when the record is not type 1. BoGo and AdGo then hand off to the
 * main panel and close.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PrayPanelCtrl : MonoBehaviour
{
    public PrayPanelManager PrayPanelmanager;

    /// <summary>
    /// Cost read by Refresh and checked by BoGo. Back resets it to 0.
    /// </summary>
    private long Bo = 0;

    public int RoomID;

    private bool IsOK;


    public void Init()
    {
        PrayPanelmanager = gameObject.GetComponent<PrayPanelManager>();
    }

    public void Back()
    {
        IsOK = false;

        RoomID = 0;

        Bo = 0;

        gameObject.SetActive(false);
    }

    private void Cle()
    {
        PrayPanelmanager.PrayPanelview.BoT.text = "";

        PrayPanelmanager.PrayPanelview.Name.text = "";
    }

    public void Refresh()
    {
        // Outside the Windows editor, an ad load starts every time the panel refreshes.
        if (Application.platform != RuntimePlatform.WindowsEditor)
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();

        Cle();


        for (int i = 0; i < DataManager._Instance.mapprop.Count; i++)
        {
            if (DataManager._Instance.mapprop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                if (DataManager._Instance.mapprop[i].Type == 1)

                {
                    IsOK = true;

                    Bo = DataManager._Instance.mapprop[i].Bo;

                    PrayPanelmanager.PrayPanelview.BoT.text = Tools.Xians(Bo);

                    PrayPanelmanager.PrayPanelview.Name.text = Tools.StrHin(DataManager._Instance.mapprop[i].NpcId);

                    // Reward ids 3, 4 and 10 pick icon 1031, and every other id picks 1032.
                    if (DataManager._Instance.mapprop[i].RebId == 3 || DataManager._Instance.mapprop[i].RebId == 4 || DataManager._Instance.mapprop[i].RebId == 10)

                    {
                        PrayPanelmanager.PrayPanelview.Gods.sprite = Tools.PlayerAccoutIcon(1031);
                    }

                    else

                    {
                        PrayPanelmanager.PrayPanelview.Gods.sprite = Tools.PlayerAccoutIcon(1032);
                    }
                }
                else

                {
                    // A matching record that is not type 1 closes the panel instead of showing it.
                    Back();
                }

                return;
            }
        }
    }

    public void BoGo()
    {
        // While Bo is still 0 (no matching record, or after Back), any balance passes. This method
        // only compares the balance and does not change it.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo >= Bo)
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.Bu();

            Back();
        }
        else


        {
            Tools.HinPanel(Tools.StrHin(49));
        }
    }

    public void AdGo()
    {
        // In the Windows editor no ad runs and FreeBu is called at once. Elsewhere the flow
        // matches PedlarPanelCtrl.ADgo, with its own charge labels.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.dreamType = 5;

            MakeOdID();

            TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "GGJZ", 1, "GGJZ", 1, "GGJZ");

            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();

            UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();

            Back();
        }

        else

        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.FreeBu();

            Back();
        }
    }
    /// <summary>
    /// Same order-id builder as in PedlarPanelCtrl: device id, UTC time and a random 0 to 98,
    /// stored in UiManager._Instance.OdID.
    /// </summary>
    private void MakeOdID()
    {
        string a = TalkingDataGA.GetDeviceId() + "_";

        if (a == null)
        {
            a = "Lorsavia+";
        }

        a += System.DateTime.UtcNow;

        a += "_" + UnityEngine.Random.Range(0, 99);

        UiManager._Instance.OdID = a;

        Debug.Log(a);
    }
}
