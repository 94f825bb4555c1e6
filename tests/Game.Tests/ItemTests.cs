/*
 * Exercises the item side of the game in two ways: by calling the Tools helpers and panel
 * controllers directly, and by sending scripted UI commands such as "click", "drag", "type" and
 * "show" to Play.Do as strings. Engine.Run advances simulated time between steps. Each test starts
 * from Play.EnterMain and reads the live save through Slot, so the assertions see the same Data
 * object the game changes. A "show" reply is a text dump of "path: value" lines, which the tests
 * search with Assert.Contains.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Items: the helpers, the offline income, the bag and the storage beside it, the item detail,
/// the developer panel, the collection.</summary>
public class ItemTests
{
    /// <summary>
    /// Expression-bodied, so it reads UiManager._Instance on every access and follows whatever
    /// instance holds the slot, including after the Play.Start relaunch in the offline-income test.
    /// </summary>
    static Data Slot => UiManager._Instance.playerdata;
    /// <summary>
    /// Prefix of the bag's rows; a row is addressed by appending the item id, as in Rows + "1001".
    /// </summary>
    static string Rows => "Canvas/PackPanel/Bg/Scroll View/Viewport/Content/";

    /// <summary>
    /// Two gathers of one id stack, so 3 + 2 gives 5. PlayerPackMackNumber answers whether at least
    /// the given count is held: true for 5, false for 6. Spending 2 leaves 3 on the same AcctonProp
    /// entry. The name and icon helpers return keys that StrHin and PlayerAccoutIcon then resolve.
    /// </summary>
    [Fact]
    public void TheItemHelpersCountSpendGainAndNameItems()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 3);
        Tools.PlayerGatherTWO(1001, 2);
        Assert.Equal(5, Tools.NowPropNum(1001));
        Assert.True(Tools.PlayerPackMackNumber(1001, 5));
        Assert.False(Tools.PlayerPackMackNumber(1001, 6));
        Tools.PlayerCosProp(1001, 2);
        Assert.Equal(3, Slot.AcctonProp.Find(p => p.Id == 1001).Number);
        Assert.Equal("Wood", Tools.StrHin(Tools.PropName(1001)));
        Assert.EndsWith("1001", Tools.PlayerAccoutIcon(Tools.PropIcon(1001)).name);
        Assert.Equal("Hen house", Tools.StrHin(Tools.PlayerName(4441)));
    }

    /// <summary>
    /// With Mbo 3 and ByTime set 100 seconds back, Tbo is only required to fall between 300 and
    /// 600; no exact figure is pinned.
    /// </summary>
    [Fact]
    public void TheOfflineIncomeShowsAtStartAndIsCollected()
    {
        Play.EnterMain();
        Slot.AcctonArchive[0].NBuId = 2;
        Slot.AcctonArchive[0].Mbo = 3;
        Slot.AcctonArchive[0].ByTime = DateTime.Now.AddSeconds(-100);
        // The edited archive is written out through UpdateAccount before the relaunch with
        // keepSave, so the relaunched game can load the values set above.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Play.Start(keepSave: true);
        // Each click is followed by a short Engine.Run before the next panel's button is clicked.
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Engine.Run(0.1f);
        // Both figures are captured before collecting, because the collect click changes Bo.
        long t = UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Tbo, bo = Slot.AcctonArchive[0].Bo;
        Assert.InRange(t, 300, 600);
        Assert.Contains("Canvas/InventoryPanel/Bg/Image/Bo: " + t, Play.Do("show Canvas/InventoryPanel"));
        // Collecting adds exactly Tbo to Bo and refreshes the main panel's Bo label. It also
        // closes the panel and moves ByTime to now, which the last assertion checks to within 5
        // seconds.
        Play.Do("click Canvas/InventoryPanel/Bg/Image/BoBtn");
        Assert.Equal(bo + t, Slot.AcctonArchive[0].Bo);
        Assert.Equal((bo + t).ToString(), UiManager._Instance.MainPanelManager.MainPanelview.Bo.text);
        Assert.False(UiManager._Instance.InventoryPanelManager.gameObject.activeSelf);
        Assert.InRange((DateTime.Now - Slot.AcctonArchive[0].ByTime).TotalSeconds, 0, 5);
    }

    /// <summary>
    /// The ad button alone pays nothing. The reward arrives only when Example.Watched is called on
    /// the canvas, and it then adds 2 × Tbo to Bo.
    /// </summary>
    [Fact]
    public void TheAdPaysDoubleWhatCollectingPaysAndOnlyWhenWatched()
    {
        Play.EnterMain();
        Slot.AcctonArchive[0].Mbo = 5;
        Slot.AcctonArchive[0].ByTime = DateTime.Now.AddSeconds(-100);
        Play.Do("click Canvas/MainPanel/Bg/InventoryBtn");
        long t = UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Tbo, bo = Slot.AcctonArchive[0].Bo;
        Assert.Contains("Canvas/InventoryPanel/Bg/Image/Bo: " + t, Play.Do("show Canvas/InventoryPanel"));
        Play.Do("click Canvas/InventoryPanel/Bg/Image/AdBtn");
        Assert.Equal(bo, Slot.AcctonArchive[0].Bo);
        UiManager._Instance.Canvas.GetComponent<Example>().Watched();
        Assert.Equal(bo + 2 * t, Slot.AcctonArchive[0].Bo);
        Assert.Equal("Offline income collected", UiManager._Instance.HintPanelManager.HintPanelview.HintText.text);
        Assert.False(UiManager._Instance.InventoryPanelManager.gameObject.activeSelf);
    }

    [Fact]
    public void TheFacedStorageTakesItemsFromTheBagAndGivesThemBack()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 3);
        Tools.PlayerGatherTWO(3054, 1);
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 0 -10 2.6");//south to the row, then east to the storage
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 0.6");
        // The action button for storage 7003 opens the bag beside the box panel. The bag header
        // 2/15 counts two occupied rows, for the wood and item 3054.
        Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        Engine.Run(0.1f);
        Assert.Equal(7003, UiManager._Instance.BoxPanelManager.BoxPanelctrl.str);
        Assert.Contains("Canvas/PackPanel/Bg/Num: 2/15", Play.Do("show Canvas/PackPanel"));
        // While the box is open, a bag row click moves the whole stack of 3 into storage instead
        // of opening the item detail, as it does in AClickOnABagRowShowsTheItem.
        Play.Do("click " + Rows + "1001");
        Assert.Equal(0, Tools.NowPropNum(1001));
        string box = Play.Do("show Canvas/BoxPanel");
        Assert.Contains("Content/BoxItem(Clone)/Num: 3", box);
        Assert.Contains("Canvas/BoxPanel/Bg/Num: 3", box);
        // Clicking the storage row takes the whole stack back. The storage entry stays in the list
        // with Number 0, so the Find below still returns it.
        Play.Do("click Canvas/BoxPanel/Bg/Scroll View/Viewport/Content/BoxItem(Clone)");
        Assert.Equal(3, Tools.NowPropNum(1001));
        Assert.Equal(0, Slot.PlayerStorageNumber.Find(p => p.Id == 1001).Number);
        // One back button closes both panels and clears both BoxOpen and PackOpen.
        Play.Do("click Canvas/PackPanel/Bg/BackBtn");
        Assert.False(UiManager._Instance.BoxOpen || UiManager._Instance.PackOpen);
    }

    /// <summary>
    /// With no storage open, the same kind of row click opens PropShowPanel. It fills the name,
    /// type, description and an icon whose sprite name ends with the id.
    /// </summary>
    [Fact]
    public void AClickOnABagRowShowsTheItem()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 3);
        Play.Do("click Canvas/MainPanel/Bg/Pack");
        Assert.Contains(Rows + "1001/Num: 3", Play.Do("show Canvas/PackPanel"));
        Play.Do("click " + Rows + "1001");
        string shown = Play.Do("show Canvas/PropShowPanel");
        Assert.Contains("Bg/Name: Wood", shown);
        Assert.Contains("Bg/Type: Material", shown);
        Assert.Contains("Bg/Des: Cut from trees", shown);
        Assert.EndsWith("1001", UiManager._Instance.PropShowPanelManager.PropShowPanelview.Icon.sprite.name);
        Play.Do("click Canvas/PropShowPanel/Bg/BackBtn");
        Assert.False(UiManager._Instance.PropShowPanelManager.gameObject.activeSelf);
    }

    /// <summary>
    /// The two input fields take the id and the count; EnterBtn grants 4 of item 1002 straight into
    /// the bag.
    /// </summary>
    [Fact]
    public void TheDeveloperPanelFromSettingsGrantsAnItem()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/SetBtn");
        Play.Do("click Canvas/SetPanel/Bg/WhiteTo");
        Play.Do("type Canvas/WhiteToPanel/Bg/InputFieldId 1002");
        Play.Do("type Canvas/WhiteToPanel/Bg/InputFieldNumber 4");
        Play.Do("click Canvas/WhiteToPanel/Bg/EnterBtn");
        Assert.Equal(4, Tools.NowPropNum(1002));
        Play.Do("click Canvas/WhiteToPanel/Bg/BackBtn");
        Assert.False(UiManager._Instance.WhiteToPanelManager.gameObject.activeSelf);
    }

    /// <summary>
    /// The counter reads held/total. Only 3054 is held, so it shows 1 over the size of
    /// DataManager.prop, and one row is built per item definition.
    /// </summary>
    [Fact]
    public void TheCollectionListsEveryItemAndCountsTheOnesHeld()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(3054, 2);
        Play.Do("click Canvas/MainPanel/Bg/Pack");
        Play.Do("click Canvas/PackPanel/Bg/GatherBtn");
        string shown = Play.Do("show Canvas/GatherPanel");
        Assert.Contains("Canvas/GatherPanel/Bg/Image/Text: 1/" + DataManager._Instance.prop.Count, shown);
        Assert.Contains("/Name: Egg", shown);
        Transform rows = UiManager._Instance.GatherPanelManager.GatherPanelview.Content.transform;
        Assert.Equal(DataManager._Instance.prop.Count, rows.childCount);
        Play.Do("click Canvas/GatherPanel/Bg/BackBtn");
        Assert.False(UiManager._Instance.GatherPanelManager.gameObject.activeSelf);
    }

    /// <summary>
    /// With GridNumber 1 the bag takes only one distinct item: 1002 is refused with the "Bag is
    /// full" hint, while more 1001 still stacks (1 + 2 = 3). Spending 5 of 3 removes the row
    /// entirely. Spending an item that is not held leaves its count at 0.
    /// </summary>
    [Fact]
    public void AFullBagRefusesANewItemButStacksAndOverspendingEmptiesTheRow()
    {
        Play.EnterMain();
        Slot.AcctonArchive[0].GridNumber = 1;
        Tools.PlayerGatherTWO(1001, 1);
        Tools.PlayerGatherTWO(1002, 1);
        Assert.Equal(0, Tools.NowPropNum(1002));
        Assert.Equal("Bag is full", UiManager._Instance.HintPanelManager.HintPanelview.HintText.text);
        Tools.PlayerGatherTWO(1001, 2);
        Assert.Equal(3, Tools.NowPropNum(1001));
        Tools.PlayerCosProp(1001, 5);
        Assert.Empty(Slot.AcctonProp);
        Tools.PlayerCosProp(1002, 1);
        Assert.Equal(0, Tools.NowPropNum(1002));
    }

    /// <summary>
    /// Refresh with an id missing from the item table blanks the name and description but keeps the
    /// icon from the preceding Refresh(1001). That earlier call is what gives the icon something to
    /// keep.
    /// </summary>
    [Fact]
    public void AnUnknownItemLeavesTheDetailsBlankAndKeepsTheIcon()
    {
        Play.EnterMain();
        UiManager._Instance.InitPropShowPanel();
        PropShowPanelCtrl ctrl = UiManager._Instance.PropShowPanelManager.PropShowPanelctrl;
        ctrl.Refresh(1001);
        ctrl.Refresh(9999);
        Assert.Equal("", ctrl.PropShowPanelmanager.PropShowPanelview.Name.text);
        Assert.Equal("", ctrl.PropShowPanelmanager.PropShowPanelview.Des.text);
        Assert.EndsWith("1001", ctrl.PropShowPanelmanager.PropShowPanelview.Icon.sprite.name);
    }

    /// <summary>
    /// Each pair is typed and submitted in turn. A blank id, a blank count and a count of 0 must
    /// all leave the bag empty.
    /// </summary>
    [Fact]
    public void TheDeveloperPanelRefusesAnEmptyIdAnEmptyCountAndACountUnderOne()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/SetBtn");
        Play.Do("click Canvas/SetPanel/Bg/WhiteTo");
        foreach (string[] f in new[] { new[] { "", "2" }, new[] { "1001", "" }, new[] { "1001", "0" } })
        {
            Play.Do("type Canvas/WhiteToPanel/Bg/InputFieldId " + f[0]);
            Play.Do("type Canvas/WhiteToPanel/Bg/InputFieldNumber " + f[1]);
            Play.Do("click Canvas/WhiteToPanel/Bg/EnterBtn");
        }
        Assert.Empty(Slot.AcctonProp);
    }

    /// <summary>
    /// Setting GoId and calling Storing opens storage 7003 without walking there. Item 3054 is
    /// refused with a hint and stays in the bag. Then, with a one-slot bag already holding 3054,
    /// Take(1002) cannot place the new item, so the bag gets none and the storage entry keeps all
    /// 5.
    /// </summary>
    [Fact]
    public void StorageRefusesItemsItDoesNotTakeAndKeepsWhatAFullBagCannotHold()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(3054, 1);
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().GoId = 7003;
        UiManager._Instance.MainPanelManager.MainPanelctrl.Storing();
        Engine.Run(0.1f);
        Play.Do("click " + Rows + "3054");
        Assert.Equal(1, Tools.NowPropNum(3054));
        Assert.Equal("This storage does not take that item", UiManager._Instance.HintPanelManager.HintPanelview.HintText.text);
        Slot.PlayerStorageNumber.Add(new AcctonProp { Id = 1002, Number = 5 });
        Slot.AcctonArchive[0].GridNumber = 1;
        UiManager._Instance.BoxPanelManager.BoxPanelctrl.Take(1002);
        Assert.Equal(0, Tools.NowPropNum(1002));
        Assert.Equal(5, Slot.PlayerStorageNumber[0].Number);
    }
}
