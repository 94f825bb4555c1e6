/*
 * Shows a panel whose ad button either refuses with a hint when UiManager's TuanOK is nonzero or,
 * outside the Windows editor, logs a charge request under a new order id and loads and shows a
 * reward ad. In the editor it runs the TuanGo/Kaif path directly instead. Init must run to fetch
 * the sibling manager.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class DiaryPanelCtrl : MonoBehaviour
{
    public DiaryPanelManager DiaryPanelmanager;
    public bool isTask;
    public void Init()
    {
        DiaryPanelmanager = this.gameObject.GetComponent<DiaryPanelManager>();
    }

    public void Back()
    {
        this.gameObject.SetActive(false);
    }


    public void Clear()
    {

    }

    /// <summary>
    /// Order id is device id, UTC time and a random 0–98 (int Range excludes 99), joined by
    /// underscores.
    /// </summary>
    void MakeOdID()
    {
        string s = TalkingDataGA.GetDeviceId() + "_";
        s += System.DateTime.UtcNow;
        s += "_" + UnityEngine.Random.Range(0, 99).ToString();
        UiManager._Instance.OdID = s;
        Debug.Log(s);
    }

    public void Refreshc() {
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
    }

    public void AdBtn() {
        // Returning here skips Back, so the panel stays open.
        if (UiManager._Instance.TuanOK!=0)
        {
            Tools.HinPanel(Tools.StrHin(4));
            return;
        }
        else
        {
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                UiManager._Instance.dreamType = 1;
                // Must precede OnChargeRequest, which reads OdID.
                MakeOdID();
                TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "ARTY", 1.0, "ARTY", 1.0, "ARTY");
                UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
                UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
            }
            else
            {
                Debug.Log("JINR");
                UiManager._Instance.Mnpc.transform.GetComponent<TuanGo>().enabled = true;
                UiManager._Instance.Mnpc.transform.GetComponent<TuanGo>().Init();
                UiManager._Instance.Kaif();
                UiManager._Instance.MGC.gameObject.transform.position = new Vector3(172, 2, 92);
                Tools.HinPanel(Tools.StrHin(44));
            }
        }
        // Both non-refused branches end by hiding the panel.
        this.Back();
    }

    public void Refresh() {
      
    }
}
