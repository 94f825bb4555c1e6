using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The player in the world (issue 5): facing and acting, gathering, moving, riding, portals, sailing, items, the pet.</summary>
public class WorldTests
{
    const string Box = "Canvas/MainPanel/Bg/ObjBtnBox";
    static UiManager U => UiManager._Instance;
    static Archive AR => U.playerdata.AcctonArchive[0];
    static PlayerMoveAi Move => U.player.GetComponent<PlayerMoveAi>();
    static MainPanelCtrl Ctrl => U.MainPanelManager.MainPanelctrl;
    static string Hint => U.HintPanelManager.HintPanelview.HintText.text;
    static string Saved => File.ReadAllText(Path.Combine(Tools.AccountStr, "Accout.txt"));

    // The player steps onto (x, z) of the ground and looks at what is there.
    static void Stand(float x, float z)
    {
        U.player.transform.position = new Vector3(x, 1.6f, z);
        Move.FindEB();
        Engine.Step();
    }

    // A test-built object carrying T at (x, 30), faced by the player.
    static T Face<T>(float x, Action<T> set) where T : Component
    {
        T c = new GameObject("Obj" + x).AddComponent<T>();
        c.transform.position = new Vector3(x, 0, 30);
        set(c);
        Stand(x, 30);
        return c;
    }

    // The main action button with the given action.
    static void Act(int opt)
    {
        Ctrl.Opt = opt;
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Engine.Run(0.1f);
    }

    static bool Open(string panel)
    {
        string s = Play.Do("show Canvas/" + panel);
        return !s.StartsWith("not found") && !s.StartsWith("inactive");
    }

    [Fact]
    public void FacingAnObjectShowsItsActionsAndTheButtonActs()
    {
        Play.EnterMain();
        Assert.StartsWith("inactive", Play.Do("show " + Box));
        NpcMoveAi board = Face<NpcMoveAi>(0, n => n.Id = 7011);
        Assert.Equal(board.gameObject, Move.go);
        Assert.Equal(7011, Move.GoId);
        Assert.Equal(3, Ctrl.Opt);
        Assert.Contains(Box + "/BodyBtnItem(Clone)/Name: Tasks", Play.Do("show " + Box));
        Play.Do("click " + Box + "/BodyBtnItem(Clone)");
        Assert.True(Open("TaskPanel"));
        Stand(0, 25);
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
        Stand(0.4f, 30);
        Assert.Equal(7011, Move.GoId);
        Stand(0.8f, 30);
        Assert.Equal(7004, Move.GoId);
        Stand(3.5f, 30);
        Assert.Null(Move.go);
        Face<BuildAi>(10, b => b.Id = 7003);//a storage that is not the player's
        Assert.Equal(0, Ctrl.Opt);
        Assert.DoesNotContain("Store", Play.Do("show " + Box));
    }

    [Fact]
    public void EachActionOpensItsPanelWithTheFacedNpc()
    {
        Play.EnterMain();
        var rows = new (int opt, int id, string panel, Func<bool> ok)[]
        {
            (5, 7004, "SleepPanel", () => true),
            (8, 7010, "FarmPanel", () => U.FarmPanelManager.FarmPanelctrl.Farm == Move.go),
            (9, 7005, "MailBoxPanel", () => U.MailBoxPanelManager.MailBoxPanelctrl.go == Move.go),
            (10, 4001, "PedlarPanel", () => U.PedlarPanelManager.PedlarPanelctrl.NpcId == 4001),
            (13, 7006, "MatrixPanel", () => U.MatrixPanelManager.MatrixPanelctrl.NpcID == 7006),
            (14, 7007, "StudyPanel", () => U.StudyPanelManager.StudyPanelctrl.NpcId == 7007),
            (15, 7008, "IntensifyPanel", () => true),
            (16, 2032, "PrayPanel", () => true),
            (17, 3501, "FavorabilityPanel", () => true),
            (20, 7012, "NiuPanel", () => true),
        };
        for (int i = 0; i < rows.Length; i++)
        {
            Face<NpcMoveAi>(5 * i, n => n.Id = rows[i].id);
            Act(rows[i].opt);
            Assert.True(Open(rows[i].panel) && rows[i].ok(), rows[i].panel);
        }
    }

    [Fact]
    public void ActionsOnBuildingsShopsAndNpcsOpenTheirPanels()
    {
        Play.EnterMain();
        Face<ObjectControlManager>(0, o => o.Id = 7003);//own storage: the Store button
        Play.Do("click " + Box + "/BodyBtnItem(Clone)");
        Engine.Run(0.1f);
        Assert.True(Open("PackPanel") && Open("BoxPanel") && U.BoxPanelManager.BoxPanelctrl.str == 7003);
        Face<BuildAi>(5, b => b.Id = 2051);
        Act(12);
        Assert.True(Open("ReBuildPanel"));
        Face<ShopNpcMove>(10, s => { s.shopid = 1; s.isGoods = true; });
        Act(18);
        Assert.True(Open("NpcRequirePanel"));
        Face<BuildAi>(15, b => b.Category = 19);
        Act(22);
        Assert.True(Open("MetroPanel") && U.MetroPanelManager.MetroPanelctrl.JC == Move.go);
        Face<NpcMoveAi>(20, n => { n.Category = 8; n.Id = 4001; });
        Act(23);
        Assert.True(Open("RecPanel") && U.RecPanelManager.RecPanelctrl.NpcID == 4001);
        Face<NpcMoveAi>(25, n => { n.Category = 9; n.Id = 4002; });
        Act(24);
        Assert.True(Open("EntPanel") && U.EntPanelManager.EntPanelctrl.NpcID == 4002);
        GameObject site = new GameObject("Site");//a workshop: its record is keyed by the parent's position
        ObjectControlManager w = new GameObject("Workshop").AddComponent<ObjectControlManager>();
        w.Id = 7009;
        w.transform.SetParent(site.transform);
        site.transform.position = new Vector3(30, 0, 30);
        U.playerdata.PlayerArchitecture.Add(new PlayerArchitecture { ID = 7009, x = 30, z = 30 });
        Stand(30, 30);
        Act(7);
        Assert.True(Open("MakePanel") && U.MakePanelManager.MakePanelctrl.Type == 7009);
        Raise hen = new GameObject("Hen").AddComponent<Raise>();//a feeding machine's animal, two below its building
        hen.Id = 4441;
        hen.transform.SetParent(new GameObject("X").transform);
        hen.transform.parent.SetParent(new GameObject("Coop").transform);
        hen.transform.position = new Vector3(35, 0, 30);
        Engine.Run(0.1f);//the hen and its DWji start
        hen.GetComponent<DWji>().Zt = 1;
        Stand(35, 30);
        Act(19);
        Assert.True(Open("RaisePanel") && U.RaisePanelManager.RaisePanelctrl.NpcID == 4441);
    }

    [Fact]
    public void AttackWorkAndFishGiveTheObjectsItemsForEnergy()
    {
        Play.EnterMain();
        Stand(6.5f, 0.5f);//the rock
        Assert.Equal(1, Ctrl.Opt);
        Act(1);
        Assert.Equal(1, Tools.NowPropNum(1002));
        Stand(3.5f, 0.5f);//the tree: its stock goes down
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(1, Tools.NowPropNum(1001));
        Assert.Equal(9, U.playerdata.mapPn.Find(m => m.Id == 7001).Num);
        Stand(9.5f, 0.5f);//the fishing spot: cast, wait for the bite, reel in
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(1, Ctrl.fish);
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(0, Tools.NowPropNum(1003));
        Engine.Run(2);
        Assert.Equal(2, Ctrl.fish);
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(0, Ctrl.fish);
        Assert.Equal(1, Tools.NowPropNum(1003));
        Assert.Equal(97, AR.PlayerPower);
        Assert.Contains("Canvas/MainPanel/Bg/EpNumShow: 97 / 100", Play.Do("show Canvas/MainPanel"));
        Assert.Contains("{\"Id\":1003,\"Number\":1}", Saved);
    }

    [Fact]
    public void GatheringNeedsEnergyAndTheMapsStock()
    {
        Play.EnterMain();
        Stand(3.5f, 0.5f);
        AR.PlayerPower = 0;
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal("Not enough energy", Hint);
        AR.PlayerPower = 5;
        U.playerdata.mapPn.Find(m => m.Id == 7001).Num = 0;
        Play.Do("click Canvas/MainPanel/Bg/Tool");
        Assert.Equal(0, Tools.NowPropNum(1001));
        Assert.Equal(5, AR.PlayerPower);
        Assert.False(Move.isPlayerGatherL);
    }

    [Fact]
    public void TheJoystickMovesThePlayerWhoKeepsThePosition()
    {
        Play.EnterMain();
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 0.6");
        Assert.InRange(U.player.transform.position.x, 3.4f, 3.7f);
        Assert.Equal(U.player.transform.position.x, AR.PlaceX);
        Assert.False(Ctrl.isMove);
        Assert.Contains(Box + "/BodyBtnItem(Clone)/Name: Work", Play.Do("show " + Box));
        Play.Do("click Canvas/MainPanel/Bg/Tool");//working saves the account
        Play.Start(true);
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Assert.InRange(U.player.transform.position.x, 3.4f, 3.7f);
        Assert.Equal("Tree", Move.go.name);
    }

    [Fact]
    public void RidingNeedsACarAndAMapThatAllowsIt()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/Ride");
        Assert.True(Open("AccoutDesPanel"));
        AR.Car = 3201;
        Play.Do("click Canvas/MainPanel/Bg/Ride");
        Assert.Equal(1, U.isplayerMount);
        Assert.True(AR.isMount);
        Assert.Equal(0, AR.Attack);
        Assert.True(U.player.transform.Find("Car").gameObject.activeSelf);
        Act(0);//the action button gets off first
        Assert.Equal(0, U.isplayerMount);
        Assert.Equal(10, AR.Attack);
        Assert.Contains("not found", Play.Do("show Player/Car"));
        SceneManager.LoadScene("Map201");
        Play.Do("click Canvas/MainPanel/Bg/Ride");
        Assert.Equal("You cannot ride here", Hint);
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
        Assert.Contains("\"PlayerSence\":\"Map009\",\"PlaceX\":12.5", Saved);
        Assert.Contains("[button] Canvas/ArchivePanel/Bg/StarGameBtn", Play.Do("show Canvas/ArchivePanel"));
    }

    [Fact]
    public void SailingBoardsTheShipThatWorksAndFiresItsCannons()
    {
        Play.EnterMain();
        Stand(15.5f, 0.5f);
        Play.Do("click " + Box + "/BodyBtnItem(Clone)");
        Assert.StartsWith("[button] Canvas/MainPanel/Bg/SailT", Play.Do("show Canvas/MainPanel/Bg/SailT"));
        Assert.StartsWith("inactive", Play.Do("show Canvas/MainPanel/Bg/Tool"));
        Assert.Equal(2, Move.speed);
        Play.Do("drag Canvas/MainPanel/Bg/Joystick -10 0 1");//two units west, the bow to the west
        Play.Do("click Canvas/MainPanel/Bg/SailBtn/SailL");
        Assert.Null(U.player.transform.Find("Ship").GetComponent<ShipAi>().Hit);
        Play.Do("click Canvas/MainPanel/Bg/SailBtn/SailP");//the rock lies 8 ahead
        Assert.Equal("Rock", U.player.transform.Find("Ship").GetComponent<ShipAi>().Hit.name);
        Assert.Equal(1, Tools.NowPropNum(1002));
        Stand(3.5f, 0.5f);
        Play.Do("click Canvas/MainPanel/Bg/SailT");
        Assert.Equal(1, Tools.NowPropNum(1001));
    }

    [Fact]
    public void ShortcutItemsAreUsedAndARangedWeaponAimsWhileHeld()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/Shortcut_A");
        Assert.Equal("No item in this slot", Hint);
        Tools.PlayerGatherTWO(1003, 2);
        AR.ShortcutB = 1003;
        AR.Hp = 50;
        Play.Do("click Canvas/MainPanel/Bg/Shortcut_B");
        Assert.Equal(70, AR.Hp);
        Assert.Equal(1, Tools.NowPropNum(1003));
        AR.Weapon = 3001;//melee: no aim
        Play.Do("drag Canvas/MainPanel/Bg/Tool 0 0 0.2");
        Assert.False(Move.Laser.enabled);
        AR.Weapon = 3002;//ranged, 2 to 8
        Stand(6.5f, 0.5f);
        U.player.transform.LookAt(new Vector3(10, 1.6f, 0.5f));
        Play.Do("drag Canvas/MainPanel/Bg/Tool 0 0 1");
        Assert.True(Move.Laser.enabled);
        Assert.InRange(Ctrl.longPress, 3.5f, 4.5f);
        Assert.Equal(6.5f + Ctrl.longPress, Move.Laser.GetPosition(1).x, 3);
        Play.Do("click Canvas/MainPanel/Bg/Tool");//the release shoots the fishing spot at the line's end
        Assert.False(Move.Laser.enabled);
        Assert.Equal(2, Tools.NowPropNum(1003));
        Assert.Equal(0, Tools.NowPropNum(1002));
        Play.Do("drag Canvas/MainPanel/Bg/Tool 0 0 4");//held long, the line stops at MaxRange
        Assert.Equal(8f, Ctrl.longPress);
    }

    [Fact]
    public void ThePetOfTheSaveWalksWithThePlayerWhoHoldsTheTool()
    {
        Play.EnterMain();
        AR.Pet = 3501;
        AR.Tool = 3101;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Play.Start(true);
        Play.Do("click Canvas/UpdatePanel/Bg/EnterBtn");
        Engine.Run(0.1f);
        Play.Do("click Canvas/ArchivePanel/Bg/StarGameBtn");
        Transform pet = U.player.transform.Find("Pet");
        Vector3 was = pet.position;
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 0.6");
        Assert.InRange(pet.position.x - was.x, 1f, 3f);
        Assert.Equal(1.414f, Vector3.Distance(pet.position, U.player.transform.position), 2);
        Assert.Equal("3101", U.WeaponLeft.transform.GetChild(0).name);//facing the tree, the tool in hand
    }
}
