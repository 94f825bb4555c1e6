/*
 * Drives the game through Play.Do click, drag and show commands and checks the UiManager
 * singleton, the first archive, the hint text and the active scene. The tests cover the world map
 * panel, fast travel, the Diary panel's tour group and its timeline, ad rewards and analytics
 * logging. Ad rewards are chosen by U.dreamType, which must be set before the ad is loaded and
 * shown; Watch then pays that reward and resets the type to 0.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>World map and fast travel, the Diary panel, the tourist group, the ad rewards, analytics.</summary>
public class WorldMapTests
{
    static UiManager U => UiManager._Instance;
    /// <summary>
    /// The current save is always the first archive, so map, position and currency checks read slot
    /// 0.
    /// </summary>
    static Archive A => U.playerdata.AcctonArchive[0];
    /// <summary>
    /// Reads the hint by its path under Canvas, so it holds whatever hint was shown last.
    /// </summary>
    static string Hint => GameObject.Find("Canvas").transform.Find("HintPanel/Bg/HintText").GetComponent<Text>().text;

    //看完一个已展示的广告(广告替身)
    static void Watch() => U.Canvas.GetComponent<Example>().Watched();

    //请求广告并看完：只测奖励分发(发起广告的按钮由各面板的测试负责)
    static void Ad(int type)
    {
        // Set first: the reward paid on Watch is picked from this value, not from the panel that
        // is open.
        U.dreamType = type;
        U.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        U.Canvas.GetComponent<Example>().ShowExpressRewardAd();
        Watch();
    }

    [Fact]
    public void WorldMapListsMapsHighlightsCurrentAndShowsPicked()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/WMap");
        Transform content = U.WMapPanelManager.WMapPanelview.Content.transform;
        // Three map entries. The current map (Map100) is tinted white and the others are clear.
        Assert.Equal(3, content.childCount);
        Assert.Equal(Color.white, content.Find("Map100/Image").GetComponent<Image>().color);
        Assert.Equal(Color.clear, content.Find("Map009/Image").GetComponent<Image>().color);
        Assert.Contains("ShowMap/Name: Home Town", Play.Do("show Canvas/WMapPanel"));
        Play.Do("click Canvas/WMapPanel/Bg/Content/Map009");
        string shown = Play.Do("show Canvas/WMapPanel/Bg/ShowMap");
        Assert.Contains("Name: Forest", shown);
        Assert.Contains("Res: Woods to the west", shown);
        Play.Do("click Canvas/WMapPanel/Bg/BackBtn");
        // BackBtn clears the picked map and the current map's tint, so a reopened panel starts
        // fresh.
        Assert.Null(U.WMapPanelManager.WMapPanelctrl.MapName);
        Assert.Equal(Color.clear, content.Find("Map100/Image").GetComponent<Image>().color);
        Assert.False(U.WMapPanelManager.gameObject.activeSelf);
    }

    [Fact]
    public void FastTravelPaysATicketAndLoadsTheMap()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(251, 1);
        // Completed entry 5 with Npcid 2042 counts as a built travel point; without it the hint
        // "not built yet" appears (see FastTravelHints).
        U.playerdata.completed.Find(c => c.Id == 5).Npcid = 2042;//传送点已建
        Play.Do("click Canvas/MainPanel/Bg/WMap");
        Play.Do("click Canvas/WMapPanel/Bg/Content/Map009");
        Play.Do("click Canvas/WMapPanel/Bg/Fei");
        Assert.Equal("Map009", SceneManager.GetActiveScene().name);
        // The one ticket (prop 251) is spent, so 1 becomes 0.
        Assert.Equal(0, Tools.NowPropNum(251));
        // The saved position is the travel point of Map009, (-20, 15), and the player is placed
        // there after loading.
        Assert.Equal((-20f, 15f), (A.PlaceX, A.PlaceZ));
        Engine.Run(0.2f);
        // The new map only starts after the archive panel's start button is clicked.
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Engine.Run(0.2f);
        string main = Play.Do("show Canvas/MainPanel");
        Assert.Contains("Canvas/MainPanel/Bg/MapName/Text: Forest", main);
        // The Forest map has no build button.
        Assert.DoesNotContain("BuildBtn", main);
        Assert.Equal(new Vector3(-20, 0, 15), U.player.transform.position);
        Assert.Equal("Map009", A.PlayerSence);
    }

    [Fact]
    public void FastTravelHints()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/WMap");
        Play.Do("click Canvas/WMapPanel/Bg/Fei");
        // The checks run in this order: same map, ticket, travel point built, map has a travel
        // point. The first one that fails gives its hint and stops.
        Assert.Equal("You are already on this map", Hint);
        Play.Do("click Canvas/WMapPanel/Bg/Content/Map009");
        Play.Do("click Canvas/WMapPanel/Bg/Fei");
        Assert.Equal("You need a travel ticket", Hint);
        Tools.PlayerGatherTWO(251, 1);
        Play.Do("click Canvas/WMapPanel/Bg/Fei");
        Assert.Equal("The travel point is not built yet", Hint);
        Play.Do("click Canvas/WMapPanel/Bg/Content/Map201");
        Play.Do("click Canvas/WMapPanel/Bg/Fei");
        Assert.Equal("This map has no travel point", Hint);
        // Failed attempts keep the ticket and the scene.
        Assert.Equal(1, Tools.NowPropNum(251));
        Assert.Equal("Map100", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void DiaryStartsAGroupInTheEditorAtOnceAndOnDevicesThroughTheAd()
    {
        Play.EnterMain();
        // In the editor the ad button starts the group at once, with no ad.
        Application.platform = RuntimePlatform.WindowsEditor;
        Play.Do("click Canvas/MainPanel/Bg/DAsleep");
        Play.Do("click Canvas/DiaryPanel/Bg/AdBtn");
        Assert.True(U.Mnpc.GetComponent<TuanGo>().enabled);
        Assert.Equal("A tour group is on its way!", Hint);
        Assert.False(U.DiaryPanelManager.gameObject.activeSelf);
        // After re-entering, the same button only requests the ad: the panel closes but the group
        // waits for Watch.
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/DAsleep");
        Play.Do("click Canvas/DiaryPanel/Bg/AdBtn");
        Assert.False(U.Mnpc.GetComponent<TuanGo>().enabled);//广告未看完
        Assert.False(U.DiaryPanelManager.gameObject.activeSelf);
        Watch();
        Assert.True(U.Mnpc.GetComponent<TuanGo>().enabled);
        // TuanOK stays 1 while a group is here, and dreamType is reset once the reward is paid.
        Assert.Equal((1, 0), (U.TuanOK, U.dreamType));
        Assert.Equal("A tour group is on its way!", Hint);
    }

    [Fact]
    public void TouristGroupWalksSpeaksFallsCountsAndLeaves()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/DAsleep");
        Play.Do("click Canvas/DiaryPanel/Bg/AdBtn");
        Watch();
        // Starting a group moves MGC to (172, 2, 92).
        Assert.Equal(new Vector3(172, 2, 92), U.MGC.transform.position);
        Engine.Run(4);
        Assert.Contains("/SpeakPanel(Clone)/DBack/Dialogue: What a view!", Play.Do("show Mnpc"));
        UPCanvasRota bubble = U.Mnpc.GetComponentInChildren<UPCanvasRota>();
        GameObject tourist = bubble.transform.parent.gameObject;
        Engine.Run(2.1f);
        // A destroyed Unity object compares as false, so this checks the bubble is gone while the
        // tourist object remains.
        Assert.False(bubble);//气泡淡出消失，游客还在
        Assert.True(tourist);
        // The group leaves at about 15 seconds in (4 + 2.1 + 9), and by then the customer count
        // has reached its cap.
        Engine.Run(9);
        Assert.Equal("The tour group has left", Hint);
        Assert.Equal(0, U.TuanOK);
        Assert.Equal(A.MPp, A.NPp);//顾客数到上限
        Assert.Equal(A.NPp.ToString(), U.MainPanelManager.MainPanelview.NPpN.text);
        Engine.Run(10);//落水的游客都离开了
        Assert.Equal(0, U.Mnpc.transform.childCount);
    }

    [Fact]
    public void TuanOKBlocksASecondGroupUntilTheFirstEnds()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/DAsleep");
        Play.Do("click Canvas/DiaryPanel/Bg/AdBtn");
        Watch();
        Play.Do("click Canvas/MainPanel/Bg/DAsleep");
        Assert.Equal("A tour group is already here", Hint);
        Assert.False(U.DiaryPanelManager.gameObject.activeSelf);
        // 16 seconds is longer than a group's stay, so TuanOK is back to 0 and the Diary panel
        // opens again.
        Engine.Run(16);
        Play.Do("click Canvas/MainPanel/Bg/DAsleep");
        Assert.True(U.DiaryPanelManager.gameObject.activeSelf);
        // A group started through the ad while the panel is open makes the panel's own button
        // refuse a second one.
        Ad(8);//DAsleep广告的旅行团，面板还开着
        Play.Do("click Canvas/DiaryPanel/Bg/AdBtn");
        Assert.Equal("A tour group is already here", Hint);
        Assert.True(U.DiaryPanelManager.gameObject.activeSelf);
    }

    //每种请求看完广告得到它的奖励(各面板的广告按钮由它们的测试走一遍)
    [Fact]
    public void AdRewardsGoByTheRequestedType()
    {
        Play.EnterMain();
        // Calling DAsleep directly requests the ad just as the button does.
        U.MainPanelManager.MainPanelctrl.DAsleep();
        Watch();
        Assert.Equal((1, 0), (U.TuanOK, U.dreamType));
        // For type 2 the reward reads keji. It is set to the archive's NOpId, and completed entry
        // 2 then shows Npcid 2012.
        U.keji = A.NOpId;
        Ad(2);
        Assert.Equal(2012, U.playerdata.completed.Find(c => c.Id == 2).Npcid);
        long bo = A.Bo;
        U.InitInventoryPanel();
        // With tad at 60, type 3 adds 600 to Bo and closes the inventory panel.
        Tools.tad = 60;
        Ad(3);
        Assert.Equal((bo + 600, false), (A.Bo, U.InventoryPanelManager.gameObject.activeSelf));
        U.InitPedlarPanel();
        Ad(5);
        // Type 5 with the pedlar panel open halves the price.
        Assert.Equal(0.5f, U.Rebate);
        U.PedlarPanelManager.PedlarPanelctrl.Back();
        int nbu = A.NBuId;
        Ad(5);
        // Type 5 with the panel closed raises NBuId by one and leaves Rebate at 1.
        Assert.Equal((nbu + 1, 1f), (A.NBuId, U.Rebate));
        Play.Do("click Canvas/MainPanel/Bg/EquipBtn");
        EquipItem item = U.EquipPanelManager.EquipPanelview.AContent.transform.GetChild(0).GetComponent<EquipItem>();
        item.Click();
        // Type 6 levels up the equip item picked last, from 1 to 2 in its book entry.
        Ad(6);
        Assert.Equal(2, U.playerdata.AcctonBook.Find(b => b.Id == item.id).lv);
    }

    [Fact]
    public void AnalyticsCallsAreLoggedAndTheGameGoesOn()
    {
        // Analytics calls are written to the console, so it is redirected. It is restored in
        // finally so a failing step does not leave later tests writing into this log.
        TextWriter o = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Play.EnterMain();
            Play.Do("click Canvas/MainPanel/Bg/DAsleep");
            Play.Do("click Canvas/DiaryPanel/Bg/AdBtn");
            Play.Do("click Canvas/MainPanel/Bg/Bu");//第一座建筑：任务1完成
        }
        finally { Console.SetOut(o); }
        string s = log.ToString();
        // Mission 0 begins with the Diary ad, and mission 1 completes with the first building.
        Assert.Contains("TDGAMission.OnBegin 0", s);
        Assert.Contains("TDGAMission.OnCompleted 1", s);
        // Charge requests use an order id that starts with the device id and an underscore, the
        // same prefix as U.OdID.
        Assert.Contains("TDGAVirtualCurrency.OnChargeRequest " + TalkingDataGA.GetDeviceId() + "_", s);
        Assert.StartsWith(TalkingDataGA.GetDeviceId() + "_", U.OdID);
        Assert.True(U.MainPanelManager.gameObject.activeSelf);
    }
}
