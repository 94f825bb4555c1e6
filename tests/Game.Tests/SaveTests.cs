/*
 * Checks what survives a restart with the same save file. Tests change progress, either write it
 * with Tools.UpdateAccount or let game actions save it, then call Play.Start(keepSave: true) and
 * pass the entry and archive screens again. Saved parses the file as a list of AcctonModel and
 * picks the current account's entry, so asserts read the stored copy rather than the live objects.
 * Models returns distinct BuildAi ids at a spot, so old and new models standing together would
 * show up as two ids.
 */
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveTests
{
    static AcctonModel Saved()
    {
        // Find gives null when the current account is not in the file, and the caller then fails
        // on member access.
        return JsonConvert.DeserializeObject<System.Collections.Generic.List<AcctonModel>>(Tools.LoadFile("Accout.txt"))
            .Find(a => a.Account == UiManager._Instance.Account);
    }

    // 同一存档再开一局，进到主界面
    static void Restart()
    {
        Play.Start(keepSave: true);
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        // No frames are run after StarGameBtn, unlike Play.EnterMain, so a test sees the state
        // right after the main screen opens.
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
    }

    // 站到那里(FindEB 找到面前的物体)，按它的动作按钮
    static void Face(float x, float z, string button = "ObjBtnBox/BodyBtnItem(Clone)")
    {
        UiManager._Instance.player.transform.position = new Vector3(x, 0, z);
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
        // Unlike RebuildTests.Face, no frame is stepped. The button argument lets a test press
        // Tool to talk to a customer instead of the building action button.
        Play.Do("click Canvas/MainPanel/Bg/" + button);
    }

    static int[] Models(float x, float z) => Object.FindObjectsOfType<BuildAi>().Where(b => b.transform.position == new Vector3(x, 0, z)).Select(b => b.Id).Distinct().ToArray();

    [Fact]
    public void ASecondStartShowsWhatWasBuiltUpgradedAndRepaired()
    {
        Play.EnterMain();
        UiManager._Instance.playerdata.AcctonArchive[0].Bo = 1000;
        Tools.PlayerGatherTWO(1001, 6);
        Tools.PlayerGatherTWO(1002, 2);
        // The loop's increment runs Engine.Run(1) after each Bu click, so every build gets a
        // second of frames before the next click.
        for (int i = 0; i < 3; i++, Engine.Run(1)) Play.Do("click Canvas/MainPanel/Bg/Bu");
        Play.Do("click Canvas/PrayPanel/Bg/BoGo");
        Play.Do("click Canvas/MainPanel/Bg/Op");
        Play.Do("click Canvas/ReBuildPanel/Bg/Ord/BoReb");
        Face(-20, 15);
        Play.Do("click Canvas/ReBuildPanel/Bg/Rep/ReBuild");
        Face(-10, -10);
        Play.Do("click Canvas/ReBuildPanel/Bg/Rep/ReBuild");
        Restart();
        Assert.Equal(new[] { 2002 }, Models(0, 10));
        Assert.Equal(new[] { 2013 }, Models(8, 10));
        Assert.Equal(new[] { 2032 }, Models(-8, 10));
        Assert.Equal(new[] { 2042 }, Models(-20, 15));
        Assert.Equal(new[] { 2052 }, Models(-10, -10));
        Assert.True(Play.Shows("Mnpc/MrNpc"));
        Face(-20, 15);
        Face(-10, -10);
        // Facing both repaired buildings after the restart must not open the Rebuild panel.
        Assert.False(Play.Shows("Canvas/ReBuildPanel"));
        // Item 1001 goes 6 - 3 - 2 = 1: three for the repair at (-20,15) and two for the one at
        // (-10,-10). This shows both repairs were paid once and not again on restart.
        Assert.Equal(1, Tools.NowPropNum(1001));
    }

    [Fact]
    public void AServedCustomerLeavesAndAStartBeginsWithoutCustomers()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/Np");
        // The state is written before the restart, so a customer present at save time would be in
        // the file. The restart must still begin with Npp 0.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Restart();
        Assert.Contains("Npp: 0", Play.Do("show Canvas/MainPanel/Bg/Cbg"));
        Tools.PlayerGatherTWO(1001, 1);
        Tools.PlayerGatherTWO(1002, 1);
        Play.Do("click Canvas/MainPanel/Bg/Np");
        Assert.Contains("Npp: 1", Play.Do("show Canvas/MainPanel/Bg/Cbg"));
        Vector3 at = UiManager._Instance.Mnpc.GetComponentInChildren<ShopNpcMove>().transform.position;
        Face(at.x, at.z, "Tool");
        Play.Do("click Canvas/NpcRequirePanel/Bg/GiveBtn");
        Assert.Contains("Npp: 0", Play.Do("show Canvas/MainPanel/Bg/Cbg"));
        Assert.False(Play.Shows("Mnpc/ShopNpc"));
        // The stored archive is read back, so the served customer's count of 0 is confirmed on
        // disk and not only on screen.
        Assert.Equal(0, Saved().AcctonData[0].AcctonArchive[0].NPp);
    }

    [Fact]
    public void EnterCreatesTheAccountWithThreeSlotsAndStartsANewSave()
    {
        Play.Start();
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        AcctonModel saved = Saved();
        Assert.Equal(3, saved.AcctonData.Count);
        Assert.Equal(1, saved.AcctonData[0].Type);
        Archive archive = saved.AcctonData[0].AcctonArchive[0];
        Assert.Equal(1, archive.GuideId);
        // MaxHp is taken from the level table row whose Lv matches the new archive's LV. The tool
        // list holds one entry per tool row with State 2, and the completed list one per mapreb
        // row.
        Assert.Equal(DataManager._Instance.level.Find(l => l.Lv == archive.LV).Hp, archive.MaxHp);
        Assert.Equal(DataManager._Instance.tool.FindAll(t => t.State == 2).Count, saved.AcctonData[0].AcctonTool.Count);
        Assert.Equal(DataManager._Instance.mapreb.Count, saved.AcctonData[0].completed.Count);
        Assert.False(UiManager._Instance.UpdatePanelManager.gameObject.activeSelf);
        Engine.Run(0.1f);
        // The update panel hides on the click itself, but the scene switch needs frames before the
        // active scene's name equals PlayerSence.
        Assert.Equal(archive.PlayerSence, UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Contains("[button] Canvas/ArchivePanel/Bg/StarGameBtn", Play.Do("show Canvas/ArchivePanel"));
    }

    [Fact]
    public void ASecondStartFindsTheAccountAndItsProgress()
    {
        Play.EnterMain();
        UiManager._Instance.playerdata.AcctonArchive[0].Bo = 1234;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        string before = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Play.Start(keepSave: true);
        // Comparing serialized JSON checks that a start with the kept save loads the accounts
        // unchanged before Enter is pressed.
        Assert.Equal(before, JsonConvert.SerializeObject(DataManager._Instance.acc));
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Assert.Equal(1234, UiManager._Instance.playerdata.AcctonArchive[0].Bo);
        // Enter finds the existing account instead of adding a second one, so acc still holds one
        // entry and Bo is still 1234.
        Assert.Single(DataManager._Instance.acc);
    }

    [Fact]
    public void AnOldSaveGainsNewTableRowsOnceByIdAndKeepsItsOwn()
    {
        Play.EnterMain();
        UiManager._Instance.playerdata.completed[0].Npcid = 999;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Play.Start(keepSave: true);
        // The rows are added to the tables after the save is loaded but before Enter, which is
        // when an old save is merged with the tables.
        DataManager._Instance.product.Add(new Product { Id = 9901 });
        DataManager._Instance.mapreb.Add(new MapReb { Id = 9902, NpcId = 7 });
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Data slot = Saved().AcctonData[0];
        Assert.Single(slot.AcctonBook.FindAll(b => b.Id == 9901));
        Assert.Equal(7, slot.completed.Find(c => c.Id == 9902).Npcid);
        Assert.Equal(999, slot.completed[0].Npcid);
        // The merge adds rows by Id. Book entry 9901 appears once, completed row 9902 takes its
        // Npcid from NpcId (7), and the existing row keeps its edited 999. The count equals the
        // table's, so no row is doubled.
        Assert.Equal(DataManager._Instance.mapreb.Count, slot.completed.Count);
    }

    [Fact]
    public void TheTipsButtonTogglesTheTips()
    {
        Play.Start();
        UpdatePanelView view = UiManager._Instance.UpdatePanelManager.UpdatePanelview;
        Play.Do("click Canvas/UpdatePanel/Bg/TuanBtn");
        Assert.True(view.TuanTips.activeSelf);
        // Each press flips both the tips' visibility and the button text colour, yellow when shown
        // and white when hidden.
        Assert.Equal(Color.yellow, view.TuanBtn.transform.Find("Text").GetComponent<Text>().color);
        Play.Do("click Canvas/UpdatePanel/Bg/TuanBtn");
        Assert.False(view.TuanTips.activeSelf);
        Assert.Equal(Color.white, view.TuanBtn.transform.Find("Text").GetComponent<Text>().color);
    }

    [Fact]
    public void TheArchiveScreenTakesTheSlotAndLeadsToTheMainScreenOrBack()
    {
        Play.Start();
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        // Assert.Same checks that playerdata is the slot object itself, not a copy, so edits
        // through either reach the same data.
        Assert.Same(DataManager._Instance.Curret.AcctonData[0], UiManager._Instance.playerdata);
        Assert.Contains("Name: " + UiManager._Instance.playerdata.DaName, Play.Do("show Canvas/ArchivePanel"));
        Play.Do("click Canvas/ArchivePanel/Bg/ReturnBtn");
        Assert.Contains("[button] Canvas/UpdatePanel/Bg/EnterBtn", Play.Do("show Canvas/UpdatePanel"));
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Assert.False(UiManager._Instance.ArchivePanelManager.gameObject.activeSelf);
        Assert.True(UiManager._Instance.MainPanelManager.gameObject.activeSelf);
    }
}
