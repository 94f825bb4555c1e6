/*
 * Drives the Rebuild panel through the game console. Each test starts on a fresh main screen with
 * an empty save, moves the player next to a building so FindEB picks it, then clicks panel
 * buttons. It then checks the archive fields, the BuildAi models in the scene, the hint text and
 * the JSON in the save file. Repairs use the panel's Rep group. Build orders, reached through the
 * main screen's Op button, use the Ord group of the same panel. The tests check that the two
 * groups do not leak into each other.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Rebuild panel: repairs of the faced building, build orders, their rewards.</summary>
public class RebuildTests
{
    /// <summary>
    /// R and O are built from P, so R is "Canvas/ReBuildPanel/Bg/Rep/". The trailing slash lets R +
    /// "Title" name a child path, matching the "path: text" lines that `show` prints.
    /// </summary>
    const string P = "Canvas/ReBuildPanel/Bg/", R = P + "Rep/", O = P + "Ord/";
    /// <summary>
    /// PD, AR and Saved are re-read on every use, so after Play.EnterMain rebuilds the scene they
    /// reach the new player data and the newly written file rather than a stale copy.
    /// </summary>
    static Data PD => UiManager._Instance.playerdata;
    static Archive AR => PD.AcctonArchive[0];
    static string Saved => File.ReadAllText(Path.Combine(Tools.AccountStr, "Accout.txt"));

    // The player stands at the building (FindEB finds it) and taps its Repair action button.
    static void Face(float x, float z)
    {
        UiManager._Instance.player.transform.position = new Vector3(x, 0, z);
        // Moving the transform alone does not choose a target. FindEB is called directly so the
        // BodyBtnItem clone for this building exists before the click. A frame is stepped after it
        // and after the click so the UI updates before the next console command.
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
        Engine.Step();
        Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        Engine.Step();
    }

    /// <summary>
    /// Unity's Vector3 == compares within a small tolerance. Find returns the first match in
    /// FindObjectsOfType order, or null if nothing stands at (x, 0, z).
    /// </summary>
    static BuildAi At(float x, float z) =>
        System.Array.Find(Object.FindObjectsOfType<BuildAi>(), b => b.transform.position == new Vector3(x, 0, z));

    // The first building done, so the upgrade (Op) button shows the first build order.
    static void OpenOrder()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/Bu");
        // The frames between the clicks let the Bu action take effect before Op is clicked.
        Engine.Run(0.1f);
        Play.Do("click Canvas/MainPanel/Bg/Op");
        Engine.Step();
    }

    [Fact]
    public void FacingADamagedBuildingOpensItsRepair()
    {
        Play.EnterMain();
        // Three of item 1001 covers the first requirement row, and none of item 1002 leaves the
        // second short. That is why the first row's name turns black and the second red.
        Tools.PlayerGatherTWO(1001, 3);
        Face(-20, 15);
        string s = Play.Do("show Canvas/ReBuildPanel");
        Assert.Contains(R + "Title: Repair", s);
        Assert.Contains(R + "ReBuild/Text: Repair", s);
        Assert.Contains(P + "BuildName: Ruined station", s);
        Assert.Contains("Name: Wood × 3", s);
        Assert.Contains("Name: Stone × 2", s);
        // The Container's children are the requirement rows in the order they are listed, so child
        // 0 and child 1 match the two Name lines above.
        Transform box = UiManager._Instance.ReBuildPanelManager.ReBuildPanelview.Container.transform;
        Assert.Equal(Color.black, box.GetChild(0).Find("Name").GetComponent<Text>().color);
        Assert.Equal(Color.red, box.GetChild(1).Find("Name").GetComponent<Text>().color);
    }

    [Fact]
    public void RepairTakesMaterialsSwapsTheModelAndSaves()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 4);
        Tools.PlayerGatherTWO(1002, 2);
        // Setting the gold cost of rebuild row 7 to 10 makes the arithmetic visible: 15 - 10
        // leaves 5 gold. Item 1001 goes 4 - 3 = 1 and item 1002 goes 2 - 2 = 0, while Bo stays 0.
        DataManager._Instance.rebuild.Find(r => r.Id == 7).Gold = 10;
        AR.Gold = 15;
        Face(-20, 15);
        Play.Do("click " + R + "ReBuild");
        Engine.Step();
        Assert.Equal((1, 5, 0L), (Tools.NowPropNum(1001), AR.Gold, AR.Bo));
        Assert.Equal(0, Tools.NowPropNum(1002));
        // Completed row 5 moves from model 2041, the value the last hint test still sees, to 2042.
        // The building object is renamed "5" and carries the new Id.
        Assert.Equal(2042, PD.completed.Find(c => c.Id == 5).Npcid);
        Assert.Equal("5", At(-20, 15).name);
        Assert.Equal(2042, At(-20, 15).Id);
        Assert.Equal(1, AR.Mw);
        Assert.Contains("inactive", Play.Do("show Canvas/ReBuildPanel"));
        // The save is checked as raw JSON text, so field order and spacing in the written row
        // matter to this assert.
        Assert.Contains("\"Id\":5,\"Npcid\":2042", Saved);
    }

    [Fact]
    public void ARepairLeavesABuildStepOfAnotherBuildingOpen()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 3);
        Tools.PlayerGatherTWO(1002, 2);
        Face(-20, 15);
        Play.Do("click " + R + "ReBuild");
        Engine.Run(1f);
        // A new save starts at GuideId 1. A full second of frames after a successful repair leaves
        // it there.
        Assert.Equal(1, AR.GuideId);
    }

    [Fact]
    public void RepairOfASceneObjectPaysGoldAndUnlocksItsReward()
    {
        Play.EnterMain();
        AR.Gold = 40;
        Tools.PlayerGatherTWO(1002, 1);
        Face(-14, -10);
        // This building asks for 30 gold plus one of item 1002, so 40 gold drops to 10 and the
        // item count to 0.
        Assert.Contains(R + "Gold: Cost: 30 Gold", Play.Do("show " + R + "Gold"));
        Play.Do("click " + R + "ReBuild");
        Engine.Step();
        Assert.Equal(10, AR.Gold);
        Assert.Equal(0, Tools.NowPropNum(1002));
        Assert.Equal(2, PD.AcctonSuit.Find(s => s.Id == 3302).State);
        Assert.Contains("HintText: Unlocked: Sailor suit", Play.Do("show Canvas/HintPanel"));
        Assert.Equal(2062, At(-14, -10).Id);
        // The player's GoId follows the swapped model, so a later action button refers to 2062 and
        // not to the removed one.
        Assert.Equal(2062, UiManager._Instance.player.GetComponent<PlayerMoveAi>().GoId);
    }

    [Fact]
    public void RepairHintsForMissingMaterialsGoldOrARepairDone()
    {
        Play.EnterMain();
        Face(-10, -10);
        // Order matters here. The first repair fails on materials and leaves the panel open with
        // its button.
        Play.Do("click " + R + "ReBuild");
        Assert.Contains("Not enough materials", Play.Do("show Canvas/HintPanel"));
        Assert.Contains("[button] " + R + "ReBuild", Play.Do("show Canvas/ReBuildPanel"));
        Tools.PlayerGatherTWO(1002, 1);
        Face(-14, -10);
        // The second repair has the item but no gold. Item 1002 is still 1 afterwards, so the gold
        // check fails before any material is taken.
        Play.Do("click " + R + "ReBuild");
        Assert.Contains("Not enough money", Play.Do("show Canvas/HintPanel"));
        Assert.Equal(1, Tools.NowPropNum(1002));
        // Marking completed row 5 as State 2 makes the game treat that building as repaired. The
        // click then only hints and closes, and the model stays 2041.
        PD.completed.Find(c => c.Id == 5).State = 2;
        Face(-20, 15);
        Play.Do("click " + R + "ReBuild");
        Assert.Contains("Already repaired", Play.Do("show Canvas/HintPanel"));
        Assert.Contains("inactive", Play.Do("show Canvas/ReBuildPanel"));
        Assert.Equal(2041, At(-20, 15).Id);
    }

    [Fact]
    public void TrackShowsTheRepairMaterialsOnTheMainScreen()
    {
        Play.EnterMain();
        Face(-20, 15);
        Play.Do("click " + R + "RTr");
        string s = Play.Do("show Canvas/MainPanel");
        Assert.Contains("ZzTitle: Tracking : Ruined station", s);
        Assert.Contains("ZzPa: Wood x 3", s);
        Assert.Contains("ZzPb: Stone x 2", s);
        // Tracking stores one entry per requirement row, two here, with item 1001 × 3 first. It is
        // written to the save at once.
        Assert.Equal(2, PD.mytrack.Count);
        Assert.Contains("\"mytrack\":[{\"Id\":1001,\"Num\":3}", Saved);
        Play.Do("click Canvas/MainPanel/Bg/Sj");//turning the camera keeps the tracked name
        Play.Do("click Canvas/MainPanel/Bg/Track");
        // Track is clicked twice after the camera button, and the tracked building's name is still
        // shown afterwards.
        Play.Do("click Canvas/MainPanel/Bg/Track");
        Assert.Contains("ZzTitle: Tracking : Ruined station", Play.Do("show Canvas/MainPanel"));
    }

    [Fact]
    public void UpgradeButtonOpensTheNextBuildOrderWithoutTheRepairRows()
    {
        OpenOrder();
        string s = Play.Do("show Canvas/ReBuildPanel");
        Assert.Contains(P + "BuildName: Bigger shop", s);
        Assert.Contains(P + "Tips: Upgrade the shop", s);
        Assert.Contains(O + "Bo: 200", s);
        // The order's icon sprite is checked by asset name because the console output lists texts
        // and buttons only.
        Assert.Equal("1101", UiManager._Instance.ReBuildPanelManager.ReBuildPanelview.Icon.sprite.name);
        Play.Do("click " + P + "BackBtn");
        // Opening a repair between two opens of the order panel must not leave the Rep rows
        // showing. The second show therefore must contain no path under R, only the Ord buttons.
        Face(-20, 15);
        Play.Do("click " + P + "BackBtn");
        Play.Do("click Canvas/MainPanel/Bg/Op");
        s = Play.Do("show Canvas/ReBuildPanel");
        Assert.DoesNotContain(R, s);
        Assert.Contains("[button] " + O + "BoReb", s);
    }

    [Fact]
    public void BoPaysTheBuildOrder()
    {
        OpenOrder();
        // With 300 Bo and an order costing 200, the Gbg display reads 100 afterwards. NOpId
        // advances from 1 to 2, and completed row 2 and Troot child "2" both move to model 2012.
        AR.Bo = 300;
        Play.Do("click " + O + "BoReb");
        Engine.Step();
        Assert.Contains("Bo: 100", Play.Do("show Canvas/MainPanel/Bg/Gbg"));
        Assert.Equal(2, AR.NOpId);
        Assert.Equal(1, AR.MCar);
        Assert.Equal(2012, PD.completed.Find(c => c.Id == 2).Npcid);
        Assert.Equal(2012, UiManager._Instance.Troot.transform.Find("2").GetComponent<BuildAi>().Id);
        Assert.Contains("inactive", Play.Do("show Canvas/ReBuildPanel"));
        Assert.Contains("\"NOpId\":2", Saved);
    }

    [Fact]
    public void BuildOrderRewardsByMatrixType()
    {
        OpenOrder();
        Play.Do("click " + O + "BoReb");
        // A new save has no Bo, so the first click only shows the shortfall hint.
        Assert.Contains("Not enough Bo", Play.Do("show Canvas/HintPanel"));
        foreach (int type in new[] { 3, 4, 5, 6 })
        {
            // Each pass resets NOpId, Bo and row 2's model so the same order can be paid again
            // under a different matrix type. ShowBtn is called so Op reflects the reset.
            DataManager._Instance.matrix[0].Type = type;
            AR.NOpId = 1;
            AR.Bo = 200;
            PD.completed.Find(c => c.Id == 2).Npcid = 2011;
            UiManager._Instance.MainPanelManager.MainPanelctrl.ShowBtn();
            Play.Do("click Canvas/MainPanel/Bg/Op");
            Play.Do("click " + O + "BoReb");
            Engine.Step();
        }
        // These asserts run after all four passes, so they check that each type left its own
        // reward. They do not check which pass gave which field.
        Assert.Equal(1, AR.Lks);
        Assert.Equal("MrNpc", UiManager._Instance.Mnpc.transform.GetChild(0).name);
        Assert.Equal(1.2f, AR.Sxd);
        Assert.Equal(1.2f, UiManager._Instance.Sdx);
        Assert.True(UiManager._Instance.Yx);
        Assert.Equal(30, AR.MPp);
        Assert.Contains("Mpp: 30", Play.Do("show Canvas/MainPanel/Bg/Cbg"));
    }

    [Fact]
    public void AdPaysTheBuildOrderOnceWatched()
    {
        OpenOrder();
        // In the editor, AdReb pays at once and NOpId jumps to 2 without any frame.
        Application.platform = RuntimePlatform.WindowsEditor;
        Play.Do("click " + O + "AdReb");
        Assert.Equal(2, AR.NOpId);
        AR.NOpId = 1;
        PD.completed.Find(c => c.Id == 2).Npcid = 2011;
        UiManager._Instance.MainPanelManager.MainPanelctrl.ShowBtn();
        Play.Do("click Canvas/MainPanel/Bg/Op");
        // On Android the click waits for the ad, so NOpId stays 1 until Example.Watched is called.
        // After that, the order completes without spending Bo.
        Application.platform = RuntimePlatform.Android;
        Play.Do("click " + O + "AdReb");
        Assert.Equal(1, AR.NOpId);
        UiManager._Instance.Canvas.GetComponent<Example>().Watched();
        Engine.Step();
        Assert.Equal(2, AR.NOpId);
        Assert.Equal(0, AR.Bo);
        Assert.Equal(2012, UiManager._Instance.Troot.transform.Find("2").GetComponent<BuildAi>().Id);
        Assert.Contains("\"NOpId\":2", Saved);
    }

    [Fact]
    public void RepairCompletesItsGuideStepAndBackCloses()
    {
        Play.EnterMain();
        // GuideId 3 is set so that this repair, at (-10,-10) with two of item 1001, finishes that
        // guide step. GuideId goes to 4, GuidePar resets to 0, and the next step's text appears on
        // the main screen.
        AR.GuideId = 3;
        Tools.PlayerGatherTWO(1001, 2);
        Face(-10, -10);
        Play.Do("click " + R + "ReBuild");
        Assert.Equal(4, AR.GuideId);
        Assert.Equal(0, AR.GuidePar);
        Assert.Contains("The shop", Play.Do("show Canvas/MainPanel"));
        Assert.Contains("\"GuideId\":4", Saved);
        Face(-20, 15);
        Play.Do("click " + P + "BackBtn");
        Assert.Contains("inactive", Play.Do("show Canvas/ReBuildPanel"));
    }
}
