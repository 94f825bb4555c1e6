/*
 * Drives one farm plot's panel through the isManufacture state of its record: 0 lists the seeds
 * this plot accepts, 1 shows the seconds left while growing, and 2 shows the ripe crop and the
 * gather button. The caller must set Farm before calling Refresh, which loads the
 * PlayerArchitecture record into Field. Update then keeps calling Refresh every frame while Field
 * is growing. Plant and Gather change Field, save the account with Tools.UpdateAccount and call
 * Refresh again to redraw.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 农田：面对的田(Farm)在 PlayerArchitecture 里的记录。空闲时列出这块田能种的(饲料表 feed 中 NpcId 为田的建筑ID)，
/// 种下付种子和体力；生长中显示剩余秒数；成熟后收获产物。时间与 DWji 相同用 UTC ticks 的秒。
/// </summary>
public class FarmPanelCtrl : MonoBehaviour
{
    public FarmPanelManager FarmPanelmanager;
    public GameObject Farm;

    /// <summary>
    /// Stays null until the first Refresh, so Update does nothing before then; Back clears it to
    /// stop the per-frame refresh.
    /// </summary>
    private PlayerArchitecture Field;

    public void Init()
    {
        FarmPanelmanager = gameObject.GetComponent<FarmPanelManager>();
    }

    public void Back()
    {
        Farm = null;
        Field = null;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (Field != null && Field.isManufacture == 1)
        {
            Refresh();
        }
    }

    public void Refresh()
    {
        FarmPanelView view = FarmPanelmanager.FarmPanelview;
        // Destroy is deferred to the end of the frame, so childCount stays fixed while the loop
        // walks the children by index.
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        view.Tips.text = "";
        view.GatherBtn.gameObject.SetActive(false);
        int id = Farm.GetComponent<ObjectControlManager>().Id;
        Field = Tools.Architecture(Farm);
        if (Field.isManufacture == 1)
        {
            // Seconds left are the grow time minus the seconds elapsed since planting, both on the
            // UTC-ticks seconds scale; for example, MakingTime 60 planted 45 s ago gives 15.
            int left = Field.MakingTime - (int)(new TimeSpan(DateTime.UtcNow.Ticks).TotalSeconds - Field.UpTime);
            if (left > 0)
            {
                view.Tips.text = Tools.StrHin(Tools.PropName(Field.MakingObj)) + " " + Tools.StrHin(677) + left + Tools.StrHin(526);
                return;
            }
            // When time is up, the field is marked ripe in memory and falls through to the ripe
            // branch below in this same call.
            Field.isManufacture = 2;
        }
        if (Field.isManufacture == 2)
        {
            view.Tips.text = Tools.StrHin(Tools.PropName(Field.MakingObj)) + " x " + Field.MakingNumberObj;
            view.GatherBtn.gameObject.SetActive(true);
            return;
        }
        for (int i = 0; i < DataManager._Instance.feed.Count; i++)
        {
            Feed f = DataManager._Instance.feed[i];
            // Only feed rows whose NpcId equals this plot's building Id become seed entries.
            if (f.NpcId == id)
            {
                GameObject temp = Instantiate(view.Item, view.Content.transform);
                temp.name = "Seed" + f.InP;
                temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(f.Name);
                temp.transform.Find("InP").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(f.InP)) + " × " + f.InPN;
                temp.transform.Find("Ep").GetComponent<Text>().text = Tools.StrHin(555) + f.Ep;
                // f is declared inside the loop body, so each button's lambda captures its own
                // row.
                temp.GetComponent<Button>().onClick.AddListener(() => Plant(f));
            }
        }
    }

    //种下
    private void Plant(Feed f)
    {
        // Seeds and stamina are both checked before anything is taken, so a failed check leaves
        // the player unchanged.
        if (Tools.NowPropNum(f.InP) < f.InPN)
        {
            Tools.HinPanel(Tools.StrHin(511));
            return;
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower < f.Ep)
        {
            Tools.HinPanel(Tools.StrHin(513));
            return;
        }
        UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower -= f.Ep;
        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
        Tools.PlayerCosProp(f.InP, f.InPN);
        // Stores the start time and the row's duration and output, so Refresh can count down and
        // Gather knows what to pay out.
        Field.isManufacture = 1;
        Field.UpTime = new TimeSpan(DateTime.UtcNow.Ticks).TotalSeconds;
        Field.MakingTime = f.Time;
        Field.MakingObj = f.OutP;
        Field.MakingNumberObj = f.OutPN;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Refresh();
    }

    //收获
    public void Gather()
    {
        // If the gather call returns false, Field stays ripe and nothing is saved, so the player
        // can try again.
        if (!Tools.PlayerGatherTWO(Field.MakingObj, Field.MakingNumberObj))
        {
            return;
        }
        Field.isManufacture = 0;
        Field.MakingObj = 0;
        Field.MakingNumberObj = 0;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Refresh();
    }
}
