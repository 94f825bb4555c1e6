/*
 * Drives the main HUD through MainPanelCtrl and MainPanelView: building, capacity upgrades,
 * customers, camera, build mode, HUD buttons, tracking, the guide box, tasks and the balance
 * clamp. The static shorthands read UiManager._Instance on every access, so they always point at
 * the live archive, controller and view. Click requires Play.Do to return an empty string, so a
 * click that gets any other reply fails the test at once. Saved re-reads Accout.txt from disk each
 * time, so persistence checks see what was actually written.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The main screen: one test a job, then the rules they rest on.</summary>
public class MainScreenTests
{
    static UiManager UI => UiManager._Instance;
    static Archive A => UI.playerdata.AcctonArchive[0];
    static MainPanelCtrl C => UI.MainPanelManager.MainPanelctrl;
    static MainPanelView V => UI.MainPanelManager.MainPanelview;
    static string Hint => UI.HintPanelManager.HintPanelview.HintText.text;
    static string Saved => File.ReadAllText(Path.Combine(Tools.AccountStr, "Accout.txt"));
    static void Click(string b) => Assert.Equal("", Play.Do("click Canvas/MainPanel/Bg/" + b));
    /// <summary>
    /// Counts the player object's direct children named "jiantou"; the guide test uses this to tell
    /// whether one is attached.
    /// </summary>
    static int Arrows() { int n = 0; for (int i = 0; i < UI.player.transform.childCount; i++) if (UI.player.transform.GetChild(i).name == "jiantou") n++; return n; }

    /// <summary>
    /// A fresh game shows the listed labels and no Op button, shows the StrHin(53) hint, and places
    /// Zy under BuBtn. The save on disk already holds "Kqlx":1, and no engine error may have been
    /// logged.
    /// </summary>
    [Fact]
    public void TheMainScreenOpensWithItsLabelsAndTheFirstBuildHint()
    {
        Play.EnterMain();
        string s = Play.Do("show Canvas/MainPanel");
        foreach (string l in new[] { "Bu/Bo: 0", "Bu/Tips: 5", "Pp/Bo: 50", "Cbg/Mpp: 10", "Cbg/Npp: 0", "Gbg/Bg/Bo: 0", "Name/Name: Save" })
            Assert.Contains("Canvas/MainPanel/Bg/" + l, s);
        Assert.DoesNotContain("[button] Canvas/MainPanel/Bg/Op", s);
        Assert.Equal(Tools.StrHin(53), Hint);
        Assert.True(V.Zy.activeSelf);
        Assert.Equal(V.BuBtn.transform, V.Zy.transform.parent);
        Assert.Contains("\"Kqlx\":1", Saved);
        Assert.Empty(Engine.Errors);
    }

    /// <summary>
    /// One build moves NBuId to 2 before the relaunch. The next launch then opens the
    /// offline-income panel with the StrHin(46) hint, and Zy is hidden.
    /// </summary>
    [Fact]
    public void ALaterLaunchShowsTheOfflineIncomeAndTheWelcome()
    {
        Play.EnterMain();
        Click("Bu");
        Play.Start(true);
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Engine.Run(0.1f);
        Assert.True(Play.Shows("Canvas/InventoryPanel"));
        Assert.Equal(Tools.StrHin(46), Hint);
        Assert.Equal(2, A.NBuId);
        Assert.False(V.Zy.activeSelf);
    }

    /// <summary>
    /// The first Bu click builds room 1: NBuId 2, Mbo 5, completed entry 1 set to Npcid 2002 with
    /// State 2, and RoomId 1. A new last child of Broot named "1" gets MaxNpc 2, and the MGC rig
    /// moves onto it. The next build's cost and reward labels read 100 and 10. A click with too
    /// little Bo keeps NBuId at 2 and moves Zy to NpBtn. With Bo 150 the next click pays 100,
    /// leaving 50, and advances to 3.
    /// </summary>
    [Fact]
    public void BuildingPaysAdvancesSwapsTheModelAndSaves()
    {
        Play.EnterMain();
        Click("Bu");
        Completed c = UI.playerdata.completed.Find(x => x.Id == 1);
        Assert.Equal((2, 5L, 2002, 2, 1), (A.NBuId, A.Mbo, c.Npcid, c.State, A.RoomId));
        Transform b = UI.Broot.transform.GetChild(UI.Broot.transform.childCount - 1);
        Assert.Equal(("1", 2), (b.name, b.GetComponent<Room>().MaxNpc));
        Assert.Equal(b.position, UI.MGC.transform.position);
        Assert.Equal(("100", "10"), (V.BuBo.text, V.BuGo.text));
        Assert.Contains("\"NBuId\":2", Saved);
        Engine.Run(1.1f);
        Click("Bu");
        Assert.Equal((2, Tools.StrHin(50)), (A.NBuId, Hint));
        Assert.Equal(V.NpBtn.transform, V.Zy.transform.parent);
        A.Bo = 150;
        Engine.Run(1.1f);
        Click("Bu");
        Assert.Equal((3, 50L, Tools.StrHin(51)), (A.NBuId, A.Bo, Hint));
    }

    /// <summary>
    /// At NBuId 3 the Bu button opens PrayPanel instead of building. The free build pays out only
    /// after Watched: NBuId 4, Bo 0, Mbo 20, completed 101 set to Npcid 2032, MGC moved to (-8, 0,
    /// 10), and a next cost of 800.
    /// </summary>
    [Fact]
    public void APrayerRowOpensThePrayPanelAndItsFreeBuildBuilds()
    {
        Play.EnterMain();
        A.NBuId = 3;
        Click("Bu");
        Assert.True(Play.Shows("Canvas/PrayPanel"));
        Assert.Equal(3, A.NBuId);
        Play.Do("click Canvas/PrayPanel/Bg/AdGo");
        UI.Canvas.GetComponent<Example>().Watched();
        Assert.Equal((4, 0L, 20L, 2032), (A.NBuId, A.Bo, A.Mbo, UI.playerdata.completed.Find(x => x.Id == 101).Npcid));
        Assert.Equal(new Vector3(-8, 0, 10), UI.MGC.transform.position);
        Assert.Equal("800", V.BuBo.text);
        Assert.Contains("\"NBuId\":4", Saved);
    }

    /// <summary>
    /// From Bo 60 the first upgrade costs 50, leaving 10, and sets NPpId 2, MPp 12 and a next cost
    /// of 150. With 10 left the next click is refused with StrHin(39). From 1000, two upgrades
    /// leave 450, so 550 is spent: 150, then 400. Both labels then read Max, and a further click
    /// changes neither the level nor Bo.
    /// </summary>
    [Fact]
    public void ThePpUpgradePaysRaisesCapacityAndEndsAtMax()
    {
        Play.EnterMain();
        A.Bo = 60;
        Click("Pp");
        Assert.Equal((10L, 2, 12, "150", "12", "10"), (A.Bo, A.NPpId, A.MPp, V.PpBo.text, V.MPpN.text, V.Bo.text));
        Assert.Contains("\"MPp\":12", Saved);
        Click("Pp");
        Assert.Equal((2, Tools.StrHin(39)), (A.NPpId, Hint));
        A.Bo = 1000;
        Click("Pp");
        Click("Pp");
        Assert.Equal(("Max", "Max", 450L), (V.PpBo.text, V.PpBtn.transform.Find("Tips").GetComponent<Text>().text, A.Bo));
        Click("Pp");
        Assert.Equal((4, 450L), (A.NPpId, A.Bo));
    }

    /// <summary>
    /// OpBtn stays hidden until the first build. It then shows with OpXiao enabled and icon "1101",
    /// and clicking it opens ReBuildPanel.
    /// </summary>
    [Fact]
    public void TheUpgradeButtonShowsOnceItsBuildingIsDoneAndOpensTheBuildOrder()
    {
        Play.EnterMain();
        Assert.False(V.OpBtn.gameObject.activeSelf);
        Click("Bu");
        Assert.True(V.OpBtn.gameObject.activeSelf);
        Assert.True(V.OpBtn.GetComponent<OpXiao>().enabled);
        Assert.Equal("1101", V.OpIcon.sprite.name);
        Click("Op");
        Assert.True(Play.Shows("Canvas/ReBuildPanel"));
    }

    /// <summary>
    /// The first Np click brings a customer at once: one of three hints, NPp 1, a ShopNpc under
    /// Mnpc, and Shouz under NpBtn. The second click only fills the Rp bar to 0.5. The third hides
    /// the bar and raises NPp to 2, so each later customer takes two taps.
    /// </summary>
    [Fact]
    public void CallingACustomerFillsTheTapBarAndBringsOne()
    {
        Play.EnterMain();
        Click("Np");
        Assert.Contains(Hint, new[] { Tools.StrHin(40), Tools.StrHin(41), Tools.StrHin(42) });
        Assert.Equal((1, "1"), (A.NPp, V.NPpN.text));
        Assert.True(Play.Shows("Mnpc/ShopNpc"));
        Assert.Equal((true, V.NpBtn.transform), (V.Shouz.activeSelf, V.Shouz.transform.parent));
        Click("Np");
        Assert.Equal((true, 0.5f, 1), (V.Rp.gameObject.activeSelf, V.Rp.value, A.NPp));
        Click("Np");
        Assert.Equal((false, 2), (V.Rp.gameObject.activeSelf, A.NPp));
    }

    /// <summary>
    /// Five Dx clicks give sizes 20, 25, an unchecked third step, 10, then 15. At 20 GcMove.Max is
    /// 30; Yun shows at 25 and hides at 10, and McDx is back to 0 at 15. Sj toggles the camera
    /// between two local positions. SpinBtn adds 90 degrees of yaw, compared modulo 360 to two
    /// decimals.
    /// </summary>
    [Fact]
    public void TheCameraZoomsTurnsAndSpins()
    {
        Play.EnterMain();
        Camera cam = UI.MGC.transform.Find("Main Camera").GetComponent<Camera>();
        Click("Dx");
        Assert.Equal((20f, 30f), (cam.orthographicSize, UI.MGC.GetComponent<GcMove>().Max));
        Click("Dx");
        Assert.Equal((25f, true), (cam.orthographicSize, UI.Yun.activeSelf));
        Click("Dx");
        Click("Dx");
        Assert.Equal((10f, false), (cam.orthographicSize, UI.Yun.activeSelf));
        Click("Dx");
        Assert.Equal((15f, 0), (cam.orthographicSize, A.McDx));
        Click("Sj");
        Assert.Equal((1, new Vector3(14.93f, 30, 14.93f)), (A.Sj, cam.transform.localPosition));
        Click("Sj");
        Assert.Equal((0, new Vector3(21, 30, 0)), (A.Sj, cam.transform.localPosition));
        float yaw = cam.transform.eulerAngles.y;
        Click("SpinBtn");
        Assert.Equal((yaw + 90) % 360, cam.transform.eulerAngles.y, 2);
    }

    /// <summary>
    /// The MapName banner shows at start and is hidden by 1.6 seconds. ShowBtn puts one action
    /// button into ObjBtnBox; for 7004 its click sets Opt 5 and opens SleepPanel. The empty box
    /// after ShowBtn(7003, false) is checked only after Engine.Step. BuildBtn hides the HUD and the
    /// box, sets isBuild and ScaleAndMove.istrue, and opens BuildPanel. After IsSleep(0),
    /// BuildControl with MapId 9 shows the HUD but not BuildBtn, and IsSleep(1) hides the HUD
    /// again.
    /// </summary>
    [Fact]
    public void BuildModeActionButtonsAndTheMapBanner()
    {
        Play.EnterMain();
        Assert.True(Play.Shows("Canvas/MainPanel/Bg/MapName"));
        Engine.Run(1.6f);
        Assert.False(V.MapName.gameObject.activeSelf);
        C.ShowBtn(7004, false);
        Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        Assert.Equal(5, C.Opt);
        Assert.True(Play.Shows("Canvas/SleepPanel"));
        C.ShowBtn(7003, false);
        Engine.Step();
        Assert.Equal(0, V.ObjBtnBox.transform.childCount);
        C.ShowBtn(7003, true);
        C.BtnFalse();
        Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        Assert.Equal(5, C.Opt);
        Click("BuildBtn");
        Assert.Equal((false, true, false, true), (V.gameObject.activeSelf, UI.isBuild, V.ObjBtnBox.activeSelf, Camera.main.GetComponent<ScaleAndMove>().istrue));
        Assert.True(Play.Shows("Canvas/BuildPanel"));
        C.IsSleep(0);
        UI.playerdata.MapId = 9;
        C.BuildControl();
        Assert.Equal((true, false), (V.gameObject.activeSelf, V.BuildBtn.gameObject.activeSelf));
        C.IsSleep(1);
        Assert.False(V.gameObject.activeSelf);
    }

    [Fact]
    public void TheHudButtonsOpenTheirPanelsClosingTheReadPanel()
    {
        Play.EnterMain();
        // ReadPanel is reopened before each click. Only PlayerBtn and DAsleep leave it open; every
        // other button in the list closes it. The panel name is passed as the assertion message.
        foreach (var (b, p) in new[] { ("SetBtn", "Set"), ("WMap", "WMap"), ("PlayerBtn", "AccoutDes"), ("Architecture", "Science"), ("Pack", "Pack"),
            ("EquipBtn", "Equip"), ("Talent", "Talent"), ("InventoryBtn", "Inventory"), ("DAsleep", "Diary") })
        {
            UI.InitReadPanel();
            Click(b);
            Assert.True(Play.Shows("Canvas/" + p + "Panel"), p);
            Assert.Equal(b == "PlayerBtn" || b == "DAsleep", UI.ReadPanel);
        }
        Assert.Equal(Tools.StrHin(91), Hint);
        C.NiuDan();
        Assert.True(Play.Shows("Canvas/NiuPanel"));
        // With the diary closed and TuanOK set to 1, DAsleep no longer opens the diary and shows
        // StrHin(4) instead.
        UI.DiaryPanelManager.gameObject.SetActive(false);
        UI.TuanOK = 1;
        Click("DAsleep");
        Assert.Equal((false, Tools.StrHin(4)), (UI.DiaryPanelManager.gameObject.activeSelf, Hint));
    }

    /// <summary>
    /// NumRefresh with Exp 25 fills the bar to 0.2475, and Hp 50 gives 0.5. Refresh shows shortcut
    /// A with its held count of 2 and a white icon. It clears shortcut B, whose item is not held,
    /// to 0 with a clear icon. One held item in a one-slot bag shows PackFull. Opt 5 shows tool
    /// icon "104"; Opt 0 with Weapon 3001 shows the weapon and a full NJ bar.
    /// </summary>
    [Fact]
    public void TheHudShowsTheArchiveNumbersBagSlotsAndActionIcon()
    {
        Play.EnterMain();
        string s = Play.Do("show Canvas/MainPanel/Bg");
        foreach (string l in new[] { "Food: 0", "Crystal: 0", "Lv: 1", "Fps: 60", "HpNumShow: 100 / 100", "EpNumShow: 100 / 100" })
            Assert.Contains("Canvas/MainPanel/Bg/" + l, s);
        A.Wood = 7; A.Exp = 25; A.Hp = 50;
        C.NumRefresh();
        Assert.Equal(("7", 0.2475f, 0.5f), (V.Wood.text, V.Exp.fillAmount, V.Hp.value));
        Tools.PlayerGatherTWO(1001, 2);
        A.ShortcutA = 1001; A.ShortcutB = 1002; A.GridNumber = 1;
        C.Opt = 5;
        C.Refresh();
        Assert.Equal(("2", "1001", Color.white), (V.Shortcut_A.transform.Find("Text").GetComponent<Text>().text,
            V.Shortcut_A.transform.Find("Prop_A").GetComponent<Image>().sprite.name, V.Shortcut_A.transform.Find("Prop_A").GetComponent<Image>().color));
        Assert.Equal((0, Color.clear), (A.ShortcutB, V.Shortcut_B.transform.Find("Prop_B").GetComponent<Image>().color));
        Assert.Equal((true, Tools.StrHin(673)), (V.PackFull.gameObject.activeSelf, V.PackFull.text));
        Assert.Equal("104", V.ToolProp.sprite.name);
        A.Weapon = 3001;
        C.Opt = 0;
        C.RefTool();
        Assert.Equal(("3001", 1f), (V.ToolProp.sprite.name, V.NJ.fillAmount));
    }

    /// <summary>
    /// SkillBtn toggles between Skill and Idle, but with fish set to 1 the click leaves the player
    /// Idle.
    /// </summary>
    [Fact]
    public void TheSkillButtonTogglesSkillModeButNotWhileFishing()
    {
        Play.EnterMain();
        PlayerMoveAi p = UI.player.GetComponent<PlayerMoveAi>();
        Click("SkillBtn");
        Assert.Equal(Switch.Skill, p.switcher);
        Click("SkillBtn");
        Assert.Equal(Switch.Idle, p.switcher);
        C.fish = 1;
        Click("SkillBtn");
        Assert.Equal(Switch.Idle, p.switcher);
    }

    /// <summary>
    /// With nothing tracked, Track gives hint StrHin(774) and shows TraBg without a title. Once an
    /// entry exists, Track shows the title and one "name x 3" line, leaves ZzPb empty, and a second
    /// click toggles back. SysTra alone shows the title again.
    /// </summary>
    [Fact]
    public void TheTrackBoxListsTrackedMaterials()
    {
        Play.EnterMain();
        Click("Track");
        Assert.Equal((Tools.StrHin(774), true, false), (Hint, V.TraBg.gameObject.activeSelf, V.ZzTitle.gameObject.activeSelf));
        UI.playerdata.mytrack.Add(new TrackP { Id = 1001, Num = 3 });
        Click("Track");
        Assert.Equal((false, true), (V.TraBg.gameObject.activeSelf, V.ZzTitle.gameObject.activeSelf));
        Assert.Equal((Tools.StrHin(97) + " : ...", Tools.StrHin(Tools.PropName(1001)) + " x 3", ""), (V.ZzTitle.text, V.ZzPa.text, V.ZzPb.text));
        Click("Track");
        Assert.Equal((true, false), (V.TraBg.gameObject.activeSelf, V.ZzTitle.gameObject.activeSelf));
        C.SysTra();
        Assert.True(V.ZzTitle.gameObject.activeSelf);
    }

    /// <summary>
    /// Building advances GuideId to 2, and the step's text carries a [done/3] counter. Three
    /// gathers from the tree complete it, even though the one-slot bag reports full after the
    /// first. That moves GuideId to 3, which is saved. At step 5 one arrow is attached; past the
    /// end (99) the box shows StrHin(620) and no arrow remains.
    /// </summary>
    [Fact]
    public void TheGuideBoxShowsAStepAndAdvancesWhenItIsDone()
    {
        Play.EnterMain();
        Assert.Equal((Tools.StrHin(1801), Tools.StrHin(1802), Tools.StrHin(1803)), (V.DiaTi.text, V.DiaTe.text, V.DiaTp.text));
        A.GridNumber = 1;
        Click("Bu");
        Assert.Equal((2, Tools.StrHin(1806) + "[0/3]"), (A.GuideId, V.DiaTp.text));
        Assert.Contains("\"GuideId\":2", Saved);
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 0.6");//east to the tree
        Click("ObjBtnBox/BodyBtnItem(Clone)");
        Assert.Equal((Tools.StrHin(1806) + "[1/3]", true), (V.DiaTp.text, V.PackFull.gameObject.activeSelf));
        Click("ObjBtnBox/BodyBtnItem(Clone)");
        Click("ObjBtnBox/BodyBtnItem(Clone)");
        Assert.Equal((3, Tools.StrHin(1807), Tools.StrHin(1809)), (A.GuideId, V.DiaTi.text, V.DiaTp.text));
        Assert.Contains("\"GuideId\":3", Saved);
        A.GuideId = 5;
        Click("ObjBtnBox/BodyBtnItem(Clone)");
        Click("ObjBtnBox/BodyBtnItem(Clone)");
        Engine.Step();
        Assert.Equal(1, Arrows());
        A.GuideId = 99;
        Click("ObjBtnBox/BodyBtnItem(Clone)");
        Engine.Step();
        Assert.Equal((Tools.StrHin(620), 0), (V.DiaTp.text, Arrows()));
    }

    /// <summary>
    /// Four actions are made: two rounds of the object's button plus the Tool key. The count still
    /// stops at 3/3, the task's target, and is saved that way.
    /// </summary>
    [Fact]
    public void ActingOnTheNpcOfATakenTaskCountsUpToItsTarget()
    {
        Play.EnterMain();
        A.GuideId = 99;//guide done: the box tracks the taken task
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 0 -10 2.6");//south to the task board
        Click("ObjBtnBox/BodyBtnItem(Clone)");
        Assert.Equal("", Play.Do("click Canvas/TaskPanel/Bg/Content/Task2"));
        Assert.Equal(Tools.StrHin(1904) + "[0/3]", V.DiaTp.text);
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 0 10 2.6");
        Play.Do("drag Canvas/MainPanel/Bg/Joystick -10 0 0.6");//west to the pedlar 4001 the task names
        for (int i = 0; i < 2; i++) { Click("ObjBtnBox/BodyBtnItem(Clone)"); Click("Tool"); }//both the object's button and the action key
        Assert.Equal((Tools.StrHin(1904) + "[3/3]", 3), (V.DiaTp.text, UI.playerdata.PlayrTask[0].Number));
        Assert.Contains("\"PlayrTask\":[{\"Id\":2,\"Number\":3}]", Saved);
    }

    /// <summary>
    /// Start clamps a negative Bo to 0, and clamps long.MaxValue to 9000000000000000000 with the
    /// label "Max". BuBo shows Bhd only when Bo covers the next build (800 at NBuId 4: 800 shows
    /// it, 799 does not). It shows Phd when Bo covers the capacity upgrade's 50. NBuId 9 has no
    /// next build, so both labels read Max and Bhd stays off.
    /// </summary>
    [Fact]
    public void TheBalanceClampAndTheAffordableMarkers()
    {
        Play.EnterMain();
        A.Bo = -5;
        C.Start();
        Assert.Equal((0L, "0"), (A.Bo, V.Bo.text));
        A.Bo = long.MaxValue;
        C.Start();
        Assert.Equal((9000000000000000000L, "Max"), (A.Bo, V.Bo.text));
        A.Bo = 50;//the next Pp upgrade's cost
        A.NBuId = 2;
        C.BuBo();
        Assert.Equal((false, true), (V.Bhd.gameObject.activeSelf, V.Phd.gameObject.activeSelf));
        A.Bo = 800;//building 4's cost
        A.NBuId = 4;
        C.BuBo();
        Assert.True(V.Bhd.gameObject.activeSelf);
        A.Bo = 799;
        C.BuBo();
        Assert.False(V.Bhd.gameObject.activeSelf);
        A.NBuId = 9;
        C.BuBo();
        Assert.Equal(("Max", "Max", false), (V.BuBo.text, V.BuGo.text, V.Bhd.gameObject.activeSelf));
    }
}
