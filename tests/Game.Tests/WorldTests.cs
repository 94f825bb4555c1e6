using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The player in the world: facing and acting, gathering, moving, riding, portals, sailing, items, the pet.
/// East of the start (0.5, 0.5), 3 apart: tree, rock, fishing spot, portal to Map009, sail point, portal to Map201.</summary>
public class WorldTests
{
    const string Box = "Canvas/MainPanel/Bg/ObjBtnBox";
    static UiManager U => UiManager._Instance;
    static Archive AR => U.playerdata.AcctonArchive[0];
    static PlayerMoveAi Move => U.player.GetComponent<PlayerMoveAi>();
    static MainPanelCtrl Ctrl => U.MainPanelManager.MainPanelctrl;
    static string Hint => U.HintPanelManager.HintPanelview.HintText.text;
    /// <summary>
    /// Reads the account file itself, to check what actually reached the save.
    /// </summary>
    static string Saved => File.ReadAllText(Path.Combine(Tools.AccountStr, "Accout.txt"));

    // The player steps onto (x, z) of the ground and looks at what is there.
    static void Stand(float x, float z)
    {
        // FindEB is called directly so the faced object is chosen now rather than on a later
        // frame. The step lets the UI catch up.
        U.player.transform.position = new Vector3(x, 1.6f, z);
        Move.FindEB();
        Engine.Step();
    }

    // Walks 3 units east with the joystick (5 a second), to the next object of the row.
    static void East() => Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 0.6");

    // A test-built object carrying T at (x, 30), faced by the player.
    static T Face<T>(float x, Action<T> set) where T : Component
    {
        // The object is set up before Stand so that the facing check already sees its Id. z 30
        // keeps it clear of the row at z 0.5.
        T c = new GameObject("Obj" + x).AddComponent<T>();
        c.transform.position = new Vector3(x, 0, 30);
        set(c);
        Stand(x, 30);
        return c;
    }

    [Fact]
    public void FacingAnObjectShowsItsActionsAndTheButtonActs()
    {
        Play.EnterMain();
        Assert.StartsWith("inactive", Play.Do("show " + Box));
        // 2.6 s at 5 a second is 13 units.
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 0 -10 2.6");//13 south, to the task board
        // The task board, 7011, is faced with option 3.
        Assert.Equal((7011, 3), (Move.GoId, Ctrl.Opt));
        Assert.Contains(Box + "/BodyBtnItem(Clone)/Name: Tasks", Play.Do("show " + Box));
        Play.Do("click " + Box + "/BodyBtnItem(Clone)");
        Assert.True(Play.Shows("Canvas/TaskPanel"));
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 0 10 1");//away again
        // Out of reach, the faced object, the option and the button box are all cleared.
        Assert.Null(Move.go);
        Assert.Equal(0, Ctrl.Opt);
        Assert.StartsWith("inactive", Play.Do("show " + Box));
    }

    [Fact]
    public void TheNearestObjectInReachIsFacedAndOnlyOwnBuildingsStore()
    {
        Play.EnterMain();
        Face<NpcMoveAi>(1, n => n.Id = 7004);
        Face<NpcMoveAi>(0, n => n.Id = 7011);
        // At 0.4 the distances are 0.4 and 0.6, so 7011 is faced. At 0.8 they are 0.8 and 0.2, so
        // 7004 is faced.
        Stand(0.4f, 30);
        Assert.Equal(7011, Move.GoId);
        Stand(0.8f, 30);
        Assert.Equal(7004, Move.GoId);
        // At 3.5 the nearer object is 2.5 away, which is already out of reach.
        Stand(3.5f, 30);
        Assert.Null(Move.go);
        // Facing a storage whose Id is not one of the player's gives no option.
        Face<BuildAi>(10, b => b.Id = 7003);//a storage that is not the player's
        Assert.Equal(0, Ctrl.Opt);
        Assert.DoesNotContain("Store", Play.Do("show " + Box));
    }

    [Fact]
    public void TheShrineThePrayerBuildRaisesIsFacedWithItsPrayAction()
    {
        Play.EnterMain();
        // NBuId 3 makes the next build the prayer, which opens the pray panel.
        AR.NBuId = 3;
        Play.Do("click Canvas/MainPanel/Bg/Bu");
        Play.Do("click Canvas/PrayPanel/Bg/AdGo");
        U.Canvas.GetComponent<Example>().Watched();
        // One step lets the raised shrine appear before it is faced.
        Engine.Step();
        Stand(-8, 10);
        // The shrine 2032 stands at (-8, 10) and carries option 16.
        Assert.Equal((2032, 16), (Move.GoId, Ctrl.Opt));
        Assert.Contains(Box + "/BodyBtnItem(Clone)/Name: Pray", Play.Do("show " + Box));
        Assert.Equal("God of Fortune", U.PrayPanelManager.PrayPanelview.Name.text);
        Play.Do("click Canvas/MainPanel/Bg/Tool");//the panel is refreshed for the next build (4), no prayer: it closes again
        Assert.Equal(("", false), (U.PrayPanelManager.PrayPanelview.Name.text, Play.Shows("Canvas/PrayPanel")));
    }

    [Fact]
    public void AttackWorkAndFishGiveTheObjectsItemsForEnergy()
    {
        Play.EnterMain();
        East();//the tree: its stock goes down
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(1, Tools.NowPropNum(1001));
        // One piece of wood takes one from the map's stock.
        Assert.Equal(9, U.playerdata.mapPn.Find(m => m.Id == 7001).Num);
        East();//the rock
        Assert.Equal(1, Ctrl.Opt);
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(1, Tools.NowPropNum(1002));
        East();//the fishing spot: cast, wait for the bite, reel in
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        // fish is 1 after the cast, 2 once it bites about 2 s later, and 0 after reeling in.
        Assert.Equal(1, Ctrl.fish);
        // Clicking before the bite gives no fish.
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(0, Tools.NowPropNum(1003));
        Engine.Run(2);
        Assert.Equal(2, Ctrl.fish);
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal((0, 1), (Ctrl.fish, Tools.NowPropNum(1003)));
        // Energy is 100 less 3 after the tree, the rock and the fish.
        Assert.Contains("Canvas/MainPanel/Bg/EpNumShow: 97 / 100", Play.Do("show Canvas/MainPanel"));
        // The catch is saved at once.
        Assert.Contains("{\"Id\":1003,\"Number\":1}", Saved);
    }

    [Fact]
    public void GatheringNeedsEnergyAndTheMapsStock()
    {
        Play.EnterMain();
        // 3.5 east of the start is the tree.
        Stand(3.5f, 0.5f);
        AR.PlayerPower = 0;
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal("Not enough energy", Hint);
        AR.PlayerPower = 5;
        U.playerdata.mapPn.Find(m => m.Id == 7001).Num = 0;
        // Empty stock gives nothing, spends no energy and starts no gathering.
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(0, Tools.NowPropNum(1001));
        Assert.Equal(5, AR.PlayerPower);
        Assert.False(Move.isPlayerGatherL);
        U.playerdata.mapPn.Find(m => m.Id == 7001).Num = 10;
        for (int i = U.playerdata.AcctonProp.Count; i < AR.GridNumber; i++) U.playerdata.AcctonProp.Add(new AcctonProp { Id = 2000 + i, Number = 1 });//15 kinds
        Play.Do("click Canvas/MainPanel/Bg/Tool");//a full bag costs nothing
        Assert.Equal(("Bag is full", 5, 10), (Hint, AR.PlayerPower, U.playerdata.mapPn.Find(m => m.Id == 7001).Num));
    }

    [Fact]
    public void TheJoystickMovesThePlayerWhoKeepsThePosition()
    {
        Play.EnterMain();
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 0.6");
        // 0.6 s at 5 a second is 3 units, with some slack.
        Assert.InRange(U.player.transform.position.x, 3.4f, 3.7f);
        // The save follows the player's position.
        Assert.Equal(U.player.transform.position.x, AR.PlaceX);
        Assert.False(Ctrl.isMove);
        Assert.Contains(Box + "/BodyBtnItem(Clone)/Name: Work", Play.Do("show " + Box));
        Play.Do("click Canvas/MainPanel/Bg/Tool");//working saves the account
        // The restart reads back the saved place and the object faced there.
        Play.Start(true);
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Assert.InRange(U.player.transform.position.x, 3.4f, 3.7f);
        Assert.Equal("Tree", Move.go.name);
    }

    [Fact]
    public void TheActionButtonDismountsAndAMapWithoutRidingRefusesIt()
    {
        Play.EnterMain();
        // Car 3201 lets the player ride on this map.
        AR.Car = 3201;
        Stand(-14, -10);//the torn tent
        Play.Do("click Canvas/MainPanel/Bg/Ride");
        // Riding sets Attack to 0, and getting off gives back 10.
        Assert.Equal((1, true, 0), (U.isplayerMount, AR.isMount, AR.Attack));
        Play.Do("click Canvas/MainPanel/Bg/Tool");//the action button gets off first, then acts on the tent still faced
        Assert.Equal((0, 10), (U.isplayerMount, AR.Attack));
        Assert.Contains("BuildName: Torn tent", Play.Do("show Canvas/ReBuildPanel/Bg/BuildName"));
        // Getting off removes the car model.
        Assert.Contains("not found", Play.Do("show Player/Car"));
        Stand(18.5f, 0.5f);//the portal to Map201
        Play.Do("click " + Box + "/BodyBtnItem(Clone)");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Play.Do("click Canvas/MainPanel/Bg/Ride");
        Assert.Equal("You cannot ride here", Hint);
        // A refused mount leaves isMount false.
        Assert.False(AR.isMount);
    }

    [Fact]
    public void APortalLoadsItsMap()
    {
        Play.EnterMain();
        Stand(12.5f, 0.5f);
        Assert.Contains("Name: Enter", Play.Do("show " + Box));
        Play.Do("click " + Box + "/BodyBtnItem(Clone)");
        Engine.Run(0.1f);
        Assert.Equal("Map009", SceneManager.GetActiveScene().name);
        Assert.Equal(9, U.playerdata.MapId);
        // Scene and place are saved before the load, and the place is the portal's own spot.
        Assert.Contains("\"PlayerSence\":\"Map009\",\"PlaceX\":12.5", Saved);
        Assert.Contains("[button] Canvas/ArchivePanel/Bg/StarGameBtn", Play.Do("show Canvas/ArchivePanel"));
    }

    [Fact]
    public void SailingBoardsTheShipThatWorksAndFiresItsCannons()
    {
        Play.EnterMain();
        Stand(15.5f, 0.5f);
        Play.Do("click " + Box + "/BodyBtnItem(Clone)");
        // At sea, SailT replaces the action button and the player moves at 2.
        Assert.StartsWith("[button] Canvas/MainPanel/Bg/SailT", Play.Do("show Canvas/MainPanel/Bg/SailT"));
        Assert.StartsWith("inactive", Play.Do("show Canvas/MainPanel/Bg/Tool"));
        Assert.Equal(2, Move.speed);
        Play.Do("drag Canvas/MainPanel/Bg/Joystick -10 0 1");//two units west, the bow to the west
        Play.Do("click Canvas/MainPanel/Bg/SailBtn/SailL");//nothing 8 to the left
        Assert.Equal(0, Tools.NowPropNum(1002));
        Play.Do("click Canvas/MainPanel/Bg/SailBtn/SailP");//the rock lies 8 ahead
        Assert.Equal(1, Tools.NowPropNum(1002));
        // Standing on the tree at sea, SailT gathers wood.
        Stand(3.5f, 0.5f);
        Play.Do("click Canvas/MainPanel/Bg/SailT");
        Assert.Equal(1, Tools.NowPropNum(1001));
        Stand(18.5f, 0.5f);//through the portal at sea: the player walks on Map201
        Play.Do("click Canvas/MainPanel/Bg/SailT");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        // Coming out on Map201 puts the player back on foot at speed 5 and drops the ship.
        Assert.Equal((true, 5f), (Play.Shows("Player/Body"), Move.speed));
        Assert.StartsWith("not found", Play.Do("show Player/Ship"));
    }

    [Fact]
    public void AnEmptySlotHintsAndOnlyARangedWeaponAimsWithinItsRange()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/Shortcut_A");
        Assert.Equal("No item in this slot", Hint);
        AR.Weapon = 3001;//melee: no aim
        // A melee weapon never shows the aim line.
        Play.Do("drag Canvas/MainPanel/Bg/Tool 0 0 0.2");
        Assert.False(Move.Laser.enabled);
        AR.Weapon = 3002;//ranged, 2 to 8
        Stand(3.5f, 0.5f);
        Play.Do("drag Canvas/MainPanel/Bg/Tool 0 0 1");//released at the tree (work, no shot): the line goes off
        Assert.Equal((false, 0f), (Move.Laser.enabled, Ctrl.longPress));
        Stand(6.5f, 0.5f);
        // The player faces straight east along the row.
        U.player.transform.LookAt(new Vector3(10, 1.6f, 0.5f));
        Play.Do("drag Canvas/MainPanel/Bg/Tool 0 0 1");
        Assert.True(Move.Laser.enabled);
        // After 1 s held the aim is about 4 ahead, so from 6.5 the line ends near 10.5, past the
        // fishing spot at 9.5.
        Assert.InRange(Ctrl.longPress, 3.5f, 4.5f);
        // The line's end lies that far ahead on x, to three places.
        Assert.Equal(6.5f + Ctrl.longPress, Move.Laser.GetPosition(1).x, 3);
        Play.Do("click Canvas/MainPanel/Bg/Tool");//the release shoots the fishing spot at the line's end
        Assert.False(Move.Laser.enabled);
        Assert.Equal((1, 0), (Tools.NowPropNum(1003), Tools.NowPropNum(1002)));
        Play.Do("click Canvas/MainPanel/Bg/Tool");//a later attack hits the rock faced
        Assert.Equal(1, Tools.NowPropNum(1002));
        Play.Do("drag Canvas/MainPanel/Bg/Tool 0 0 4");//held long: MaxRange, or one step past it for a frame
        Assert.InRange(Ctrl.longPress, 8f, 8.05f);
    }

    [Fact]
    public void ThePetOfTheSaveWalksWithThePlayerWhoHoldsTheTool()
    {
        Play.EnterMain();
        AR.Pet = 3501;
        AR.Tool = 3101;
        // Pet and tool go to the save first, since the restart reads them back.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Play.Start(true);
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Transform pet = U.player.transform.Find("Pet");
        Vector3 was = pet.position;
        East();
        // The pet covers 1 to 3 units of the player's 3-unit walk.
        Assert.InRange(pet.position.x - was.x, 1f, 3f);
        // It keeps √2, about 1.414, from the player.
        Assert.Equal(1.414f, Vector3.Distance(pet.position, U.player.transform.position), 2);
        Assert.Equal("3101", U.WeaponLeft.transform.GetChild(0).name);//facing the tree, the tool in hand
    }
}
