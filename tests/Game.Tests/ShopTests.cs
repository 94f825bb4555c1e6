/*
 * Tests the pedlars, the shrine and the feeders. The player walks west from the start at 5 units a
 * second and presses the action button on whatever is faced. Walks add up: 0.6 s covers 3 units to
 * pedlar 4001, and another 0.6 s reaches 4002 at 6. 1.8 s from the start reaches the hen's feeder
 * 4441 at 9, and a further 0.6 s the cow's 4442 at 12. Results are read from archive fields, hint
 * text, the feeder's FZ child and the save file.
 */
using UnityEngine;
using Xunit;

/// <summary>The pedlar, the shrine and the animal feeders. West of the start, 3 apart: pedlars 4001 and 4002,
/// the hen's feeder 4441 and the cow's 4442.</summary>
public class ShopTests
{
    /// <summary>
    /// Row ends in "#" so Row + "0" addresses the first PedlarItem clone by its index in a console
    /// path.
    /// </summary>
    const string Pd = "Canvas/PedlarPanel/Bg/", Rp = "Canvas/RaisePanel/Bg/", Row = Pd + "Content/PedlarItem(Clone)#";
    static UiManager U => UiManager._Instance;
    static Archive A => U.playerdata.AcctonArchive[0];
    /// <summary>
    /// Hint reads the hint view's text directly, so it holds the last message shown even after
    /// later clicks.
    /// </summary>
    static string Hint => U.HintPanelManager.HintPanelview.HintText.text;
    static string Show(string path) => Play.Do("show " + path);
    static void Click(string path) => Play.Do("click " + path);

    // Walks west with the joystick (5 a second) and taps the action button of what the player faces.
    static void WalkAndAct(float seconds)
    {
        Play.Do("drag Canvas/MainPanel/Bg/Joystick -10 0 " + seconds);
        Click("Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
    }

    /// <summary>
    /// Order returns null when no PlayerArchitecture entry has that id.
    /// </summary>
    static PlayerArchitecture Order(int id) => U.playerdata.PlayerArchitecture.Find(p => p.ID == id);
    /// <summary>
    /// GameObject.Find only finds active objects, so FZ needs the animal's Npc object to be active.
    /// </summary>
    static Transform FZ(int id) => GameObject.Find("Npc" + id).transform.Find("Feeder/FZ");

    // Gives the hen's feed and feeds it.
    static void FeedHen()
    {
        // Two of item 1004 is the amount the hen's feeder asks for, so the Raise click succeeds.
        Tools.PlayerGatherTWO(1004, 2);
        WalkAndAct(1.8f);
        Click(Rp + "Raise");
    }

    [Fact]
    public void ThePedlarListsHisOffersAndBackEndsTheDiscount()
    {
        Play.EnterMain();
        WalkAndAct(0.6f);
        string s = Show("Canvas/PedlarPanel");
        Assert.Contains(Pd + "Title: Pedlar", s);
        Assert.Contains(Pd + "Tips: " + Tools.StrHin(542), s);
        Assert.Contains("[button] " + Pd + "AD", s);
        Assert.Contains(Row + "0/Name: Grain", s);
        Assert.Contains(Row + "0/Qty: 5", s);
        Assert.Contains(Row + "2/Price: 100 Gold", s);
        Assert.DoesNotContain(Row + "3", s);
        U.Rebate = 0.5f;
        Click(Pd + "BackBtn");
        // Back restores the discount to 1 and clears the pedlar's NpcId, so a later pedlar does
        // not inherit either.
        Assert.Equal((1f, 0), (U.Rebate, U.PedlarPanelManager.PedlarPanelctrl.NpcId));
        Assert.StartsWith("inactive", Show("Canvas/PedlarPanel"));
    }

    [Fact]
    public void BuyingARowPaysItsPriceAndGivesTheItem()
    {
        Play.EnterMain();
        A.Gold = 30;
        WalkAndAct(0.6f);
        Click(Row + "1");
        // Row 1 costs 20 gold here: 30 - 20 leaves 10, and the row gives 5 of item 1005. The
        // purchase is written to the save at once.
        Assert.Equal((10, 5), (A.Gold, Tools.NowPropNum(1005)));
        Assert.Contains("Bg/Gold: 10", Show("Canvas/MainPanel/Bg/Gold"));
        Assert.Contains("{\"Id\":1005,\"Number\":5}", Tools.LoadFile("Accout.txt"));
    }

    [Fact]
    public void WatchingTheAdHalvesThePrices()
    {
        Play.EnterMain();
        A.Gold = 30;
        WalkAndAct(0.6f);
        Click(Pd + "AD");
        // The ad button only records dreamType 5. The halved prices appear once Example.Watched
        // runs and a frame passes.
        Assert.Equal(5, U.dreamType);
        U.Canvas.GetComponent<Example>().Watched();
        Engine.Step();
        Assert.Contains(Row + "0/Price: 10 Gold", Show("Canvas/PedlarPanel"));
        Click(Row + "0");
        Click(Row + "0");
        // Two buys of row 0 at 10 each take 30 down to 10, and at 5 per buy give 10 of item 1004.
        Assert.Equal((10, 10), (A.Gold, Tools.NowPropNum(1004)));
    }

    [Fact]
    public void TheShrineShowsItsPriceAndIsBuiltWithBo()
    {
        Play.EnterMain();
        // NBuId 3 makes Bu open the shrine's panel. Paying 300 of the 500 Bo leaves 200 and moves
        // NBuId to 4.
        A.NBuId = 3;
        A.Bo = 500;
        Click("Canvas/MainPanel/Bg/Bu");
        string s = Show("Canvas/PrayPanel");
        Assert.Contains("Bg/BoT: 300", s);
        Assert.Contains("Bg/Name: God of Fortune", s);
        Assert.Equal("1032", U.PrayPanelManager.PrayPanelview.Gods.sprite.name);
        Click("Canvas/PrayPanel/Bg/BoGo");
        Assert.Equal((4, 200L), (A.NBuId, A.Bo));
        Assert.StartsWith("inactive", Show("Canvas/PrayPanel"));
        Assert.Contains("\"NBuId\":4", Tools.LoadFile("Accout.txt"));
    }

    [Fact]
    public void FeedingAHenPaysFeedAndEnergyAndStartsItsOrder()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1004, 2);
        WalkAndAct(1.8f);
        string s = Show("Canvas/RaisePanel");
        Assert.Contains(Rp + "Name: Hen feed", s);
        Assert.Contains(Rp + "Time: Time: 30 s", s);
        Assert.Contains(Rp + "Ep: Energy: 5", s);
        Assert.Contains(Rp + "InPNum: Grain × 2", s);
        Assert.Contains(Rp + "OutPNum: 1", s);
        Assert.Equal(Color.white, U.RaisePanelManager.RaisePanelview.InPNum.color);
        Click(Rp + "Raise");
        // The feed goes 2 - 2 = 0 and energy drops by the shown 5, from 100 to 95. The feeder's
        // order then starts with product 3054 and a 30 second timer.
        Assert.Equal((0, 95), (Tools.NowPropNum(1004), A.PlayerPower));
        Assert.Equal((1, 3054, 30), (Order(4441).isManufacture, Order(4441).MakingObj, Order(4441).MakingTime));
        Assert.Equal(2, GameObject.Find("Animal").GetComponent<DWji>().Zt);
        Assert.StartsWith("inactive", Show("Canvas/RaisePanel"));
    }

    [Fact]
    public void TheOrderLaysItsProductWhichIsCollectedNearby()
    {
        Play.EnterMain();
        FeedHen();
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 1");//away from the hen
        // Moving UpTime back 30 seconds makes the 30 second order due without waiting real time.
        Order(4441).UpTime -= 30;
        Engine.Run(2f);
        // While the player is away, the laid product stays under FZ and the item count is 0.
        // Walking back collects it, empties FZ and ends the order.
        Assert.Equal("JD", FZ(4441).GetChild(0).name);
        Assert.Equal(0, Tools.NowPropNum(3054));
        Play.Do("drag Canvas/MainPanel/Bg/Joystick -10 0 1");//back to it
        Engine.Run(1f);
        Assert.Equal((1, 0, 0), (Tools.NowPropNum(3054), FZ(4441).childCount, Order(4441).isManufacture));
        Assert.Contains("{\"Id\":3054,\"Number\":1}", Tools.LoadFile("Accout.txt"));
        // With the order finished, the action button offers the feeder again.
        Click("Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");//ready again
        Assert.Contains(Rp + "Name: Hen feed", Show("Canvas/RaisePanel"));
    }

    [Fact]
    public void PedlarRulesTypeFourAndTooLittleToPay()
    {
        Play.EnterMain();
        WalkAndAct(0.6f);
        // With no gold, buying row 0 only shows hint 536 and gives nothing.
        Click(Row + "0");
        Assert.Equal((Tools.StrHin(536), 0), (Hint, Tools.NowPropNum(1004)));
        Click(Pd + "BackBtn");
        U.Rebate = 0.5f;
        // The discount of 0.5 and 8 Bo are set before walking on, to show that pedlar 4002 charges
        // Bo and ignores the discount. 8 - 5 leaves 3 Bo, which is too little for row 1.
        A.Bo = 8;
        WalkAndAct(0.6f);//pedlar 4002: prices in Bo, no ad, no discount
        string s = Show("Canvas/PedlarPanel");
        Assert.Contains(Pd + "Tips: " + Tools.StrHin(543), s);
        Assert.DoesNotContain(Pd + "AD", s);
        Assert.Contains(Row + "0/Price: 5 Bo", s);
        Click(Row + "0");
        Assert.Equal((3L, 10), (A.Bo, Tools.NowPropNum(1001)));
        Click(Row + "1");
        Assert.Equal((Tools.StrHin(39), 0), (Hint, Tools.NowPropNum(1002)));
    }

    [Fact]
    public void ShrineRulesTooLittleBoAndTheAdBuild()
    {
        Play.EnterMain();
        A.NBuId = 3;
        Click("Canvas/MainPanel/Bg/Bu");
        Click("Canvas/PrayPanel/Bg/BoGo");
        // With no Bo, BoGo shows hint 49 and NBuId stays 3.
        Assert.Equal((Tools.StrHin(49), 3), (Hint, A.NBuId));
        Click("Canvas/PrayPanel/Bg/BackBtn");
        Assert.StartsWith("inactive", Show("Canvas/PrayPanel"));
        Application.platform = RuntimePlatform.WindowsEditor;
        Click("Canvas/MainPanel/Bg/Bu");
        Click("Canvas/PrayPanel/Bg/AdGo");//the editor builds it free at once
        Assert.Equal((4, 0L), (A.NBuId, A.Bo));
        A.NBuId = 3;
        // NBuId is set back to 3 and frames are run so the Android path starts from the same
        // state.
        Engine.Run(1f);
        Application.platform = RuntimePlatform.Android;
        Click("Canvas/MainPanel/Bg/Bu");
        Click("Canvas/PrayPanel/Bg/AdGo");
        // On Android, AdGo closes the panel and builds nothing until Example.Watched is called.
        // The build then happens without a frame step.
        Assert.Equal((3, false), (A.NBuId, U.PrayPanelManager.gameObject.activeSelf));
        U.Canvas.GetComponent<Example>().Watched();
        Assert.Equal(4, A.NBuId);
    }

    [Fact]
    public void FeederRulesShortfallsAndAnimalsNotReady()
    {
        Play.EnterMain();
        A.PlayerPower = 3;
        WalkAndAct(1.8f);
        // With no feed and 3 energy against a need of 5, both texts turn red. The first Raise
        // reports hint 511.
        Assert.Equal((Color.red, Color.red), (U.RaisePanelManager.RaisePanelview.InPNum.color, U.RaisePanelManager.RaisePanelview.Ep.color));
        Click(Rp + "Raise");
        Assert.Equal(Tools.StrHin(511), Hint);
        Tools.PlayerGatherTWO(1004, 2);
        Click(Rp + "BackBtn");
        Click("Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        Click(Rp + "Raise");
        // With the feed but still too little energy, Raise reports hint 513 and keeps the 2 feed.
        Assert.Equal((Tools.StrHin(513), 2), (Hint, Tools.NowPropNum(1004)));
        A.PlayerPower = 100;
        Click(Rp + "BackBtn");
        Click("Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        Click(Rp + "Raise");
        // Once the hen is fed, pressing its action again gives hint 679 instead of a new panel.
        Click("Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");//the hen is busy
        Assert.Equal(Tools.StrHin(679), Hint);
        Tools.PlayerGatherTWO(1005, 2);
        WalkAndAct(0.6f);//the cow
        Click(Rp + "Raise");
        // The cow behaves the same way while its order runs, but with hint 724.
        Click("Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        Assert.Equal(Tools.StrHin(724), Hint);
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 1");//away, so the product stays
        Engine.Run(2f);
        // After two seconds of frames the cow's order is not yet due, so nothing is laid. Only
        // after UpTime is moved back 30 seconds does product 3054 appear under its FZ.
        Assert.Equal(0, FZ(4442).childCount);
        Order(4442).UpTime -= 30;
        Engine.Run(2f);
        Assert.Equal((3054, "JD"), (Order(4442).MakingObj, FZ(4442).GetChild(0).name));
    }
}
