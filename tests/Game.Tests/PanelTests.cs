/*
 * Drives the panels opened from the HUD and from objects in the world, and checks what they change
 * in the save. Act moves the player to the i-th object of the row south of the start, calls
 * FindEB, then presses the Tool action key to open that object's panel. Order reads a building's
 * PlayerArchitecture entry. The farm and workshop tests edit its UpTime and isManufacture to
 * finish production without waiting. Show and Click prefix paths with "Canvas/", and Open reports
 * whether the panel shows.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PanelTests
{
    static Data Save => UiManager._Instance.playerdata;
    static Archive A => UiManager._Instance.playerdata.AcctonArchive[0];
    static MainPanelCtrl Main => UiManager._Instance.MainPanelManager.MainPanelctrl;
    static PlayerMoveAi P => UiManager._Instance.player.GetComponent<PlayerMoveAi>();
    static string Hint => UiManager._Instance.HintPanelManager.HintPanelview.HintText.text;
    static string Show(string panel) => Play.Do("show Canvas/" + panel);
    static string Click(string path) => Play.Do("click Canvas/" + path);

    static bool Open(string panel) => Play.Shows("Canvas/" + panel);

    // 站到起点南边一排(z -12.5，相隔 3)第 i 个物体前，按动作键：0任务板 2床 3工坊 4农田 5邮局 6教官 7书院 9扭蛋 10地铁 11好友 12回收 13企业 14客栈顾客
    static void Act(int i)
    {
        // For i = 5 the player stands at x = 15.5, z = -12.5; the spacing of 3 must match the
        // object layout, or Act faces the wrong object.
        P.transform.position = new Vector3(0.5f + 3 * i, 0, -12.5f);
        P.FindEB();
        Click("MainPanel/Bg/Tool");
    }
    /// <summary>
    /// List.Find returns null when no entry has that ID, so callers rely on the building being in
    /// the save.
    /// </summary>
    static PlayerArchitecture Order(int id) => Save.PlayerArchitecture.Find(p => p.ID == id);

    /// <summary>
    /// The first Tj figure follows A.LV: 1 at first, 3 after the change on reopening. Friend 0
    /// appears in an Xkxb row, and friend 1's Lv of 7 appears in an Xkxg row.
    /// </summary>
    [Fact]
    public void TheCharacterPanelShowsTheNameCountsAndFriendLetters()
    {
        Play.EnterMain();
        Save.Frienddata[1].Lv = 7;
        Click("MainPanel/Bg/PlayerBtn");
        string shown = Show("AccoutDesPanel");
        Assert.Contains("Bg/Image/Title: " + A.PlayerName, shown);
        Assert.Contains("Bg/Image/Tj: 1 / 0 / 2", shown);
        Assert.Contains("Content/Xkxb(Clone)/Name: " + Tools.StrHin(Tools.FriendName(Save.Frienddata[0].Id)), shown);
        Assert.Contains("Content/Xkxg(Clone)/Guan: 7", shown);
        Click("AccoutDesPanel/Bg/BackBtn");
        Assert.False(Open("AccoutDesPanel"));
        A.LV = 3;
        Click("MainPanel/Bg/PlayerBtn");
        Assert.Contains("Bg/Image/Tj: 3 / 0 / 2", Show("AccoutDesPanel"));
    }

    /// <summary>
    /// The panel builds 8 icon buttons. The clone at #2 sets Icon 3, and the choice is written to
    /// Accout.txt at once.
    /// </summary>
    [Fact]
    public void TheAvatarPanelSetsThePlayersIcon()
    {
        Play.EnterMain();
        Click("MainPanel/Bg/PlayerBtn");
        Click("AccoutDesPanel/Bg/Image/IconBtn");
        Assert.Equal(8, GameObject.Find("Canvas").transform.Find("HeadPanel/Bg/HeadIcon").childCount);
        Click("HeadPanel/Bg/HeadIcon/HeadPanelItem(Clone)#2");
        Assert.Equal(3, A.Icon);
        Assert.Contains("\"Icon\":3", Tools.LoadFile("Accout.txt"));
        Click("HeadPanel/Bg/Back");
        Assert.False(Open("HeadPanel"));
    }

    /// <summary>
    /// Letter #0 carries 20 gold: ON adds it and closes the letter. OFF on the next letter closes
    /// it without paying, and both letters leave the list. Del on a letter also pays nothing and
    /// removes it.
    /// </summary>
    [Fact]
    public void ThePostOfficeListsLettersAndALetterGivesOrReturnsItsGold()
    {
        Play.EnterMain();
        Act(5);
        Assert.Contains("Mail/MailItem(Clone)#1/Name: " + Tools.StrHin(1992), Show("MailBoxPanel"));
        Click("MailBoxPanel/Bg/Mail/MailItem(Clone)#0");
        Assert.Contains("Bg/Gold: 20" + Tools.StrHin(106), Show("MailPanel"));
        int gold = A.Gold;
        Click("MailPanel/Bg/ON");
        Assert.Equal((gold + 20, false), (A.Gold, Open("MailPanel")));
        Assert.Contains("Bg/Gold: " + (gold + 20), Show("MainPanel/Bg/Gold"));
        Click("MailBoxPanel/Bg/Mail/MailItem(Clone)");
        Click("MailPanel/Bg/OFF");
        Assert.Equal(gold + 20, A.Gold);
        Assert.DoesNotContain("MailItem", Show("MailBoxPanel"));
        Save.Frienddata[0].Lv++;//a new letter, deleted unread
        Act(5);
        Click("MailBoxPanel/Bg/Mail/MailItem(Clone)");
        Click("MailPanel/Bg/Del");
        Assert.Equal((gold + 20, false), (A.Gold, Open("MailPanel")));
        Assert.DoesNotContain("MailItem", Show("MailBoxPanel"));
        Click("MailBoxPanel/Bg/BackBtn");
        Assert.False(Open("MailBoxPanel"));
    }

    /// <summary>
    /// The overlay opens at start on its ReBuild section and is gone after 3.1 seconds. Writing
    /// Npcid 2002 to the first completed entry and calling MDiaryR moves GuideId to 2 and reopens
    /// the overlay on the Tool section.
    /// </summary>
    [Fact]
    public void TheGuideOverlayShowsTheSectionOfTheCurrentStep()
    {
        Play.EnterMain();
        GuidePanelView v = UiManager._Instance.GuidePanelManager.GuidePanelview;
        Assert.Equal((true, true, false), (Open("GuidePanel"), v.ReBuild.activeSelf, v.Tool.activeSelf));
        Engine.Run(3.1f);
        Assert.False(Open("GuidePanel"));
        Save.completed[0].Npcid = 2002;
        Main.MDiaryR();
        Assert.Equal((2, true, true, false), (A.GuideId, Open("GuidePanel"), v.Tool.activeSelf, v.ReBuild.activeSelf));
    }

    /// <summary>
    /// The count starts at 5 after one Step. OBtn does nothing before the 5 seconds pass and closes
    /// the panel after them. Reopening restarts the count at 5, and BackBtn closes the panel
    /// without waiting.
    /// </summary>
    [Fact]
    public void TheJiePanelCountsDownBeforeContinueCloses()
    {
        Play.EnterMain();
        Click("MainPanel/Bg/SetBtn");
        Click("SetPanel/Bg/Jie");
        Engine.Step();
        Assert.Contains("Bg/NumTips: 5", Show("JiePanel"));
        Assert.Contains("Bg/ShowTips: " + Tools.StrHin(604), Show("JiePanel"));
        Click("JiePanel/Bg/OBtn");
        Assert.True(Open("JiePanel"));
        Engine.Run(5.1f);
        Click("JiePanel/Bg/OBtn");
        Assert.False(Open("JiePanel"));
        UiManager._Instance.InitJiePanel();
        Engine.Step();
        Assert.Contains("Bg/NumTips: 5", Show("JiePanel"));
        Click("JiePanel/Bg/BackBtn");
        Assert.False(Open("JiePanel"));
    }

    [Fact]
    public void TalentsListTheSavesTalents()
    {
        Play.EnterMain();
        Save.Talentdata[0].Lv = 3;
        Click("MainPanel/Bg/Talent");
        Assert.Contains("Content/Talent1/Lv: Lv 3", Show("TalentPanel"));
        Click("TalentPanel/Bg/BackBtn");
        Assert.False(Open("TalentPanel"));
    }

    /// <summary>
    /// The friend at Act(11) shows at Lv 2, and its first friendship requirement is drawn red.
    /// </summary>
    [Fact]
    public void FavorabilityShowsTheFacedFriendAndItsRequirements()
    {
        Play.EnterMain();
        Act(11);
        string shown = Show("FavorabilityPanel");
        Assert.Contains("Bg/Title: " + Tools.StrHin(1991), shown);
        Assert.Contains("Bg/Lv: Lv 2", shown);
        Assert.Equal(Color.red, GameObject.Find("Canvas").transform.Find("FavorabilityPanel/Bg/Content/Friendship1/Lv").GetComponent<Text>().color);
        Click("FavorabilityPanel/Bg/BackBtn");
        Assert.False(Open("FavorabilityPanel"));
    }

    /// <summary>
    /// Study1 costs 100 Bo, so 1000 becomes 900. It raises talent 1 from 1 to 2, and the row
    /// disappears from the list.
    /// </summary>
    [Fact]
    public void StudyingPaysBoAndRaisesTheTalent()
    {
        Play.EnterMain();
        A.Bo = 1000;
        Act(7);
        Click("StudyPanel/Bg/Content/Study1");
        Assert.Equal((2, 900L), (Save.Talentdata[0].Lv, A.Bo));
        Assert.DoesNotContain("Study1", Show("StudyPanel"));
    }

    /// <summary>
    /// At NBuId 1 the instructor shows no GoBtn. At 2 it shows title StrHin(1701), and GoBtn swaps
    /// the panel for ReBuildPanel.
    /// </summary>
    [Fact]
    public void TheInstructorShowsTheNextOrderAndLeadsToIt()
    {
        Play.EnterMain();
        Act(6);
        Assert.DoesNotContain("GoBtn", Show("MatrixPanel"));
        A.NBuId = 2;
        Act(6);
        Assert.Contains("Bg/Title: " + Tools.StrHin(1701), Show("MatrixPanel"));
        Click("MatrixPanel/Bg/GoBtn");
        Assert.Equal((false, true), (Open("MatrixPanel"), Open("ReBuildPanel")));
    }

    /// <summary>
    /// Talent 1 at Lv 2 turns the Science1 row white with " Lv 2" appended, and the tips count
    /// reads 1 / 2.
    /// </summary>
    [Fact]
    public void ScienceMarksTheTechsTheTalentsReach()
    {
        Play.EnterMain();
        Save.Talentdata[0].Lv = 2;
        Click("MainPanel/Bg/Architecture");
        Text row = GameObject.Find("Canvas").transform.Find("SciencePanel/Bg/Content/Science1/Name").GetComponent<Text>();
        Assert.Equal((Tools.StrHin(2411) + " Lv 2", Color.white), (row.text, row.color));
        Assert.Contains("Bg/Tips: 1 / 2", Show("SciencePanel"));
        Click("SciencePanel/Bg/BackBtn");
        Assert.False(Open("SciencePanel"));
    }

    [Fact]
    public void SettingsLeadToTheDeveloperPanel()
    {
        Play.EnterMain();
        Click("MainPanel/Bg/SetBtn");
        Click("SetPanel/Bg/WhiteTo");
        Assert.Equal((false, true), (Open("SetPanel"), Open("WhiteToPanel")));
        Click("MainPanel/Bg/SetBtn");
        Click("SetPanel/Bg/BackBtn");
        Assert.False(Open("SetPanel"));
    }

    /// <summary>
    /// Sleeping refills Hp and PlayerPower to 100 and hides the main panel. After 1.1 seconds the
    /// main panel is back and SleepPanel is closed.
    /// </summary>
    [Fact]
    public void SleepingRestoresHpAndEnergyWhileTheScreenSleeps()
    {
        Play.EnterMain();
        A.Hp = 10;
        A.PlayerPower = 5;
        Act(2);
        Assert.Contains("Bg/Hp: 10 / 100", Show("SleepPanel"));
        Click("SleepPanel/Bg/SleepBtn");
        Assert.Equal((100, 100, false), (A.Hp, A.PlayerPower, Open("MainPanel")));
        Engine.Run(1.1f);
        Assert.Equal((true, false), (Open("MainPanel"), Open("SleepPanel")));
    }

    /// <summary>
    /// Taking task 2 records it in PlayrTask, sets GuideTask to 2, shows the 0/3 counter and saves
    /// it at once.
    /// </summary>
    [Fact]
    public void TheTaskBoardTakesATaskAndTracksIt()
    {
        Play.EnterMain();
        Act(0);
        Click("TaskPanel/Bg/Content/Task2");
        Assert.Equal((2, 2), (Save.PlayrTask[0].Id, Main.GuideTask));
        Assert.Contains("Content/Task2/Num: 0/3", Show("TaskPanel"));
        Assert.Contains("\"PlayrTask\":[{\"Id\":2", Tools.LoadFile("Accout.txt"));
    }

    /// <summary>
    /// Planting consumes the seed and 2 energy (100 to 98) and shows a 20-second timer. UpTime is
    /// pulled back 20 seconds, and one Step lets the plot see it finished. Harvesting yields 3
    /// seeds and frees the plot, with energy still at 98.
    /// </summary>
    [Fact]
    public void AFarmPlotGrowsAndIsHarvested()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1004, 1);
        Act(4);
        Click("FarmPanel/Bg/Content/Seed1004");
        Assert.Contains("Bg/Tips: " + Tools.StrHin(2415) + " Time: 20 s", Show("FarmPanel"));
        Assert.Contains("Bg/EpNumShow: 98 / 100", Show("MainPanel"));
        Order(7010).UpTime -= 20;
        Engine.Step();
        Click("FarmPanel/Bg/GatherBtn");
        Assert.Equal((3, 0, 98), (Tools.NowPropNum(1004), Order(7010).isManufacture, A.PlayerPower));
    }

    /// <summary>
    /// The recipe uses both pieces of wood and runs 30 seconds. After UpTime is pulled back and the
    /// panel reopened, collecting sets AcctonBook[0].state to 2, frees the workshop and brings
    /// MakeBtn back.
    /// </summary>
    [Fact]
    public void AWorkshopMakesARecipeAndTheProductIsCollected()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 2);
        Act(3);
        Click("MakePanel/Bg/List/MakeBtn");
        Assert.Contains("Bg/Order/Time: Time: 30 s", Show("MakePanel"));
        Assert.Equal((0, 1), (Tools.NowPropNum(1001), Order(7009).isManufacture));
        Click("MakePanel/Bg/BackBtn");
        Order(7009).UpTime -= 30;
        Act(3);
        Click("MakePanel/Bg/Order/GatherBtn");
        Assert.Equal((2, 0), (Save.AcctonBook[0].state, Order(7009).isManufacture));
        Assert.Contains("[button] Canvas/MakePanel/Bg/List/MakeBtn", Show("MakePanel"));
    }

    /// <summary>
    /// Each draw costs 100, so 150 leaves 50 and one item. A second draw with 50 is refused with
    /// StrHin(49).
    /// </summary>
    [Fact]
    public void TheGachaPaysBoForARandomItem()
    {
        Play.EnterMain();
        A.Bo = 150;
        Act(9);
        Click("NiuPanel/Bg/GoBtn");
        Assert.Equal((50L, 1), (A.Bo, Save.AcctonProp.Count));
        Assert.Contains("Bg/Tips: " + Tools.StrHin(Tools.PropName(Save.AcctonProp[0].Id)) + " x 1", Show("NiuPanel"));
        Click("NiuPanel/Bg/GoBtn");
        Assert.Equal((50L, Tools.StrHin(49)), (A.Bo, Hint));
        A.Bo = 150;
        Save.AcctonProp.Clear();
        A.GridNumber = 0;//背包已满：不付钱，不显示奖品
        Click("NiuPanel/Bg/GoBtn");
        Assert.Equal((150L, 0, Tools.StrHin(673)), (A.Bo, Save.AcctonProp.Count, Hint));
        Assert.DoesNotContain("Bg/Tips", Show("NiuPanel"));
    }

    /// <summary>
    /// The guest asks for one of item 1001. Giving it pays 50 Bo, empties the stack, clears isGoods
    /// and closes the panel.
    /// </summary>
    [Fact]
    public void TheInnGuestTakesItsDishAndPays()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 1);
        Act(14);
        ShopNpcMove guest = P.go.GetComponent<ShopNpcMove>();
        Assert.Contains("Bg/Tips: " + Tools.StrHin(1102) + " × 1 (1)", Show("NpcRequirePanel"));
        Click("NpcRequirePanel/Bg/GiveBtn");
        Assert.Equal((50L, 0, false, false), (A.Bo, Tools.NowPropNum(1001), guest.isGoods, Open("NpcRequirePanel")));
    }

    /// <summary>
    /// Each click sells one item for 10 Bo, and the row updates to the remaining 2.
    /// </summary>
    [Fact]
    public void TheRecyclerBuysItems()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1001, 3);
        Act(12);
        Click("RecPanel/Bg/Content/Prop1001");
        Assert.Equal((10L, 2), (A.Bo, Tools.NowPropNum(1001)));
        Assert.Contains("Prop1001/Name: " + Tools.StrHin(1102) + " × 2", Show("RecPanel"));
    }

    /// <summary>
    /// Joining consumes the one item 1003 and sets the first family entry's state to 1.
    /// </summary>
    [Fact]
    public void TheEnterpriseTakesItsItemsToJoin()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1003, 1);
        Act(13);
        Click("EntPanel/Bg/Content/Ent1");
        Assert.Equal((1, 0), (Save.myfamily[0].state, Tools.NowPropNum(1003)));
        Assert.Contains("Ent1/Prop: " + Tools.StrHin(2402), Show("EntPanel"));
    }

    /// <summary>
    /// Setting completed entry 5 to Npcid 2042 makes station Map009 listed. Riding loads that scene
    /// and sets PlaceZ to 15 and MapId to 9.
    /// </summary>
    [Fact]
    public void TheMetroRidesToABuiltStation()
    {
        Play.EnterMain();
        Save.completed.Find(c => c.Id == 5).Npcid = 2042;
        Act(10);
        Assert.Contains("Content/Map009/Name: " + Tools.StrHin(1402), Show("MetroPanel"));
        Click("MetroPanel/Bg/Content/Map009");
        Assert.Equal(("Map009", 15f, 9), (SceneManager.GetActiveScene().name, A.PlaceZ, Save.MapId));
    }

    /// <summary>
    /// A balance of 1500 is shown as "1K". Leaving clears isBuild and shows the main panel again.
    /// </summary>
    [Fact]
    public void TheBuildPanelShowsTheCountAndLeavesBuildMode()
    {
        Play.EnterMain();
        A.Bo = 1500;
        Click("MainPanel/Bg/BuildBtn");
        Assert.Contains("Bg/Bo: 1K", Show("BuildPanel"));
        Click("BuildPanel/Bg/BackBtn");
        Assert.Equal((false, true, false), (UiManager._Instance.isBuild, Open("MainPanel"), Open("BuildPanel")));
    }

    /// <summary>
    /// A HUD handler such as WMap closes the read panel as well as its own back button does.
    /// </summary>
    [Fact]
    public void TheReadPanelIsClosedByTheHandlersAndItsButton()
    {
        Play.EnterMain();
        UiManager._Instance.InitReadPanel();
        Assert.True(UiManager._Instance.ReadPanel);
        Click("MainPanel/Bg/WMap");
        Assert.Equal((false, false), (UiManager._Instance.ReadPanel, Open("ReadPanel")));
        UiManager._Instance.InitReadPanel();
        Click("ReadPanel/Bg/BackBtn");
        Assert.Equal((false, false), (UiManager._Instance.ReadPanel, Open("ReadPanel")));
    }

    [Fact]
    public void RulesTheCharacterMapWorkshopAndPaymentsKeep()
    {
        Play.EnterMain();
        SceneManager.LoadScene("Map201");
        Click("MainPanel/Bg/Ride");//没有坐骑：打开角色界面
        Assert.False(Open("AccoutDesPanel"));
        SceneManager.LoadScene("Map100");
        Click("MainPanel/Bg/Ride");
        Assert.True(Open("AccoutDesPanel"));
        // MakeBtn with no recipe chosen gives StrHin(511). Choosing product 6003 without its
        // materials gives StrHin(2401).
        Act(3);
        Click("MakePanel/Bg/List/MakeBtn");
        Assert.Equal(Tools.StrHin(511), Hint);
        Click("MakePanel/Bg/List/Content/Product6003");
        Click("MakePanel/Bg/List/MakeBtn");
        Assert.Equal(Tools.StrHin(2401), Hint);
        Order(7009).isManufacture = 2;
        Order(7009).MakingObj = 6002;
        Act(3);//完成的订单打开时就收取
        Assert.Equal((2, 0), (Save.AcctonBook[1].state, Order(7009).isManufacture));
        // With Bo 0, studying is refused with StrHin(49) and the talent stays at 1. With 1 energy,
        // against the 2 planting costs, the plot is refused with StrHin(513) and stays empty.
        Act(7);
        Click("StudyPanel/Bg/Content/Study1");
        Assert.Equal((1, Tools.StrHin(49)), (Save.Talentdata[0].Lv, Hint));
        A.PlayerPower = 1;
        Tools.PlayerGatherTWO(1004, 1);
        Act(4);
        Click("FarmPanel/Bg/Content/Seed1004");
        Assert.Equal((0, Tools.StrHin(513)), (Order(7010).isManufacture, Hint));
    }
}
