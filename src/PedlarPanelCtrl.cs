/*
 * Fills a panel with the goods listed for the current NpcId and starts a rewarded ad from it. Init
 * caches the PedlarPanelManager from the same GameObject. Refresh clears old rows through Omit,
 * finds the first pedlar record whose NpcId matches, and adds one PedlarItem row for each of its A
 * to D slots that has a nonzero prop id. Shown prices are the record's gold times
 * UiManager._Instance.Rebate. Back, and records of type 3 and above, reset that shared value to
 * 1.0.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PedlarPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by Init. Refresh and Omit dereference it, so Init has to run before either.
    /// </summary>
    public PedlarPanelManager PedlarPanelmanager;

    /// <summary>
    /// Key into DataManager._Instance.pedlar. The caller sets it before Refresh, and Back puts it
    /// back to 0.
    /// </summary>
    public int NpcId;

    //初始化
    public void Init()
    {
        PedlarPanelmanager = gameObject.GetComponent<PedlarPanelManager>();
    }

    /// <summary>
    /// Clears the chosen NpcId and resets the shared price multiplier to 1.0 before hiding, so a
    /// rebate from this visit does not carry into the next Refresh.
    /// </summary>
    public void Back()
    {
        NpcId = 0;
        UiManager._Instance.Rebate = 1.0f;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Builds an order id from the TalkingData device id, the current UTC time and a random number.
    /// It stores the id in UiManager._Instance.OdID, where ADgo reads it right after.
    /// </summary>
    private void MakeOdID()
    {
        string a = TalkingDataGA.GetDeviceId() + "_";

        if (a == null)
        {
            a = "Lorsavia+";
        }

        // Appends DateTime's default string form, which depends on the current culture, so the
        // id's layout can differ between devices.
        a += System.DateTime.UtcNow;

        // Random.Range with int bounds excludes the upper bound, so this gives 0 to 98.
        a += "_" + UnityEngine.Random.Range(0, 99);

        UiManager._Instance.OdID = a;

        Debug.Log(a);
    }

    /// <summary>
    /// Sets dreamType to 5 on UiManager and makes a fresh order id. It reports a charge request
    /// with that id, then loads and shows the ad through the Example component on the Canvas.
    /// </summary>
    public void ADgo()
    {
        UiManager._Instance.dreamType = 5;

        // This must come before OnChargeRequest, which reads UiManager._Instance.OdID. Without it,
        // the request would carry the previous id.
        MakeOdID();

        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "ZKJ", 1, "GG", 6, "SR");

        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();

        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }

    /// <summary>
    /// Only the first record whose NpcId matches is used. With no match the list stays empty and
    /// only the title is set.
    /// </summary>
    public void Refresh()
    {
        Omit();

        PedlarPanelmanager.PedlarPanelview.Title.text = Tools.StrHin(541);

        for (int i = 0; i < DataManager._Instance.pedlar.Count; i++)
        {
            if (DataManager._Instance.pedlar[i].NpcId == NpcId)
            {
                // Types 1 and 2 show the ad button. Types 3 and above hide it and force Rebate
                // back to 1.0, so their prices always show at full gold.
                if (DataManager._Instance.pedlar[i].Type < 3)
                {
                    PedlarPanelmanager.PedlarPanelview.Tips.text = Tools.StrHin(542);

                    PedlarPanelmanager.PedlarPanelview.AD.gameObject.SetActive(true);
                }
                else
                {
                    PedlarPanelmanager.PedlarPanelview.Tips.text = Tools.StrHin(543);

                    UiManager._Instance.Rebate = 1.0f;

                    PedlarPanelmanager.PedlarPanelview.AD.gameObject.SetActive(false);
                }

                GameObject OjA;

                // A zero prop id marks an empty slot and produces no row. Slots B, C and D below
                // follow the same steps with their own fields, so rows appear under Content in A,
                // B, C, D order.
                if (DataManager._Instance.pedlar[i].APropId != 0)
                {
                    OjA = Instantiate<GameObject>(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);

                    OjA.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].APropId));

                    OjA.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].APropId));

                    OjA.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].APropNum.ToString();

                    // Types 1 and 3 use text 106 as the price suffix, and types 2 and 4 use text
                    // 108. Any other type leaves the prefab's Price text as it is. Example: AGold
                    // 100 with Rebate 0.8 gives the float 80, shown as "80" followed by the
                    // suffix.
                    if (DataManager._Instance.pedlar[i].Type == 1 || DataManager._Instance.pedlar[i].Type == 3)
                    {
                        OjA.transform.Find("Price").GetComponent<Text>().text = (DataManager._Instance.pedlar[i].AGold * UiManager._Instance.Rebate) + Tools.StrHin(106);
                    }
                    else if (DataManager._Instance.pedlar[i].Type == 2 || DataManager._Instance.pedlar[i].Type == 4)
                    {
                        OjA.transform.Find("Price").GetComponent<Text>().text = DataManager._Instance.pedlar[i].AGold * UiManager._Instance.Rebate + Tools.StrHin(108);
                    }

                    // The row gets the record id, type, prop, count and the unscaled gold, not the
                    // rebated price shown. Init is called last so it sees all these fields.
                    OjA.GetComponent<PedlarItem>().str = DataManager._Instance.pedlar[i].Id;

                    OjA.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;

                    OjA.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].APropId;

                    OjA.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].APropNum;

                    OjA.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].AGold;

                    OjA.GetComponent<PedlarItem>().Init();
                }

                GameObject ObB;

                if (DataManager._Instance.pedlar[i].BPropId != 0)
                {
                    ObB = Instantiate<GameObject>(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);

                    ObB.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].BPropId));

                    ObB.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].BPropId));

                    ObB.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].BPropNum.ToString();

                    if (DataManager._Instance.pedlar[i].Type == 1 || DataManager._Instance.pedlar[i].Type == 3)
                    {
                        ObB.transform.Find("Price").GetComponent<Text>().text = (DataManager._Instance.pedlar[i].BGold * UiManager._Instance.Rebate) + Tools.StrHin(106);
                    }
                    else if (DataManager._Instance.pedlar[i].Type == 2 || DataManager._Instance.pedlar[i].Type == 4)
                    {
                        ObB.transform.Find("Price").GetComponent<Text>().text = (DataManager._Instance.pedlar[i].BGold * UiManager._Instance.Rebate) + Tools.StrHin(108);
                    }

                    ObB.GetComponent<PedlarItem>().str = DataManager._Instance.pedlar[i].Id;

                    ObB.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;

                    ObB.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].BPropId;

                    ObB.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].BPropNum;

                    ObB.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].BGold;

                    ObB.GetComponent<PedlarItem>().Init();
                }

                GameObject OjC;

                if (DataManager._Instance.pedlar[i].CPropId != 0)
                {
                    OjC = Instantiate<GameObject>(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);

                    OjC.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].CPropId));

                    OjC.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].CPropId));

                    OjC.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].CPropNum.ToString();

                    if (DataManager._Instance.pedlar[i].Type == 1 || DataManager._Instance.pedlar[i].Type == 3)
                    {
                        OjC.transform.Find("Price").GetComponent<Text>().text = (DataManager._Instance.pedlar[i].CGold * UiManager._Instance.Rebate) + Tools.StrHin(106);
                    }
                    else if (DataManager._Instance.pedlar[i].Type == 2 || DataManager._Instance.pedlar[i].Type == 4)
                    {
                        OjC.transform.Find("Price").GetComponent<Text>().text = (DataManager._Instance.pedlar[i].CGold * UiManager._Instance.Rebate) + Tools.StrHin(108);
                    }

                    OjC.GetComponent<PedlarItem>().str = DataManager._Instance.pedlar[i].Id;

                    OjC.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;

                    OjC.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].CPropId;

                    OjC.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].CPropNum;

                    OjC.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].CGold;

                    OjC.GetComponent<PedlarItem>().Init();
                }

                if (DataManager._Instance.pedlar[i].DPropId != 0)
                {
                    GameObject ObD = Instantiate<GameObject>(PedlarPanelmanager.PedlarPanelview.PedlarItem, PedlarPanelmanager.PedlarPanelview.Content.transform);

                    ObD.transform.Find("Prop").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.pedlar[i].DPropId));

                    ObD.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.pedlar[i].DPropId));

                    ObD.transform.Find("Qty").GetComponent<Text>().text = DataManager._Instance.pedlar[i].DPropNum.ToString();

                    if (DataManager._Instance.pedlar[i].Type == 1 || DataManager._Instance.pedlar[i].Type == 3)
                    {
                        ObD.transform.Find("Price").GetComponent<Text>().text = (DataManager._Instance.pedlar[i].DGold * UiManager._Instance.Rebate) + Tools.StrHin(106);
                    }
                    else if (DataManager._Instance.pedlar[i].Type == 2 || DataManager._Instance.pedlar[i].Type == 4)
                    {
                        ObD.transform.Find("Price").GetComponent<Text>().text = (DataManager._Instance.pedlar[i].DGold * UiManager._Instance.Rebate) + Tools.StrHin(108);
                    }

                    ObD.GetComponent<PedlarItem>().str = DataManager._Instance.pedlar[i].Id;

                    ObD.GetComponent<PedlarItem>().Type = DataManager._Instance.pedlar[i].Type;

                    ObD.GetComponent<PedlarItem>().PropId = DataManager._Instance.pedlar[i].DPropId;

                    ObD.GetComponent<PedlarItem>().Number = DataManager._Instance.pedlar[i].DPropNum;

                    ObD.GetComponent<PedlarItem>().Gold = DataManager._Instance.pedlar[i].DGold;

                    ObD.GetComponent<PedlarItem>().Init();
                }

                // Stops the scan, so later records with the same NpcId are never shown.
                return;
            }
        }
    }

    /// <summary>
    /// Destroys every row under Content. Destroy is deferred to the end of the frame, so childCount
    /// does not shrink during the loop and each index stays valid. The old rows remain until then,
    /// alongside rows Refresh adds in the same frame.
    /// </summary>
    public void Omit()

    {
        for (int i = 0; i < PedlarPanelmanager.PedlarPanelview.Content.transform.childCount; i++)
        {
            Destroy(PedlarPanelmanager.PedlarPanelview.Content.transform.GetChild(i).gameObject);
        }
    }
}
