/*
 * Checks equipment strengthening through two panels: the equipment panel opened from the main
 * screen, and the intensify panel reached by walking to the forge. The tests cover listing, row
 * selection, coin cost, success rate, ad-paid levels, failure hints, the level cap and the random
 * up-or-down roll. Open writes AcctonBook[0].lv and the archive's Mbo and Bo before the panel is
 * opened. Each test then reads results back from player data, the saved account file and the text
 * the panel shows.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EquipTests
{
    const string P = "Canvas/EquipPanel/Bg";
    const string I = "Canvas/IntensifyPanel/Bg";

    //进主界面(头盔等级 lv、每秒收益 mbo、柏 bo)，点装备按钮
    static EquipPanelView Open(int lv = 1, long mbo = 0, long bo = 0)
    {
        Play.EnterMain();
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        // These values are set after EnterMain so they replace whatever it loaded, and before the
        // click so the panel is built from them.
        a.Mbo = mbo;
        a.Bo = bo;
        UiManager._Instance.playerdata.AcctonBook[0].lv = lv;
        Play.Do("click Canvas/MainPanel/Bg/EquipBtn");
        return UiManager._Instance.EquipPanelManager.EquipPanelview;
    }

    //点第一行(头盔)，返回面板显示的文字
    static string Select()
    {
        // Every row is named EquipItem(Clone), so the #n suffix picks one by position, as in the
        // show output.
        Play.Do("click " + P + "/AContent/EquipItem(Clone)#0");
        return Play.Do("show " + P);
    }

    static int Lv() => UiManager._Instance.playerdata.AcctonBook[0].lv;
    static long Bo() => UiManager._Instance.playerdata.AcctonArchive[0].Bo;
    /// <summary>
    /// Parses Accout.txt back through JSON, so it confirms the new level was saved and not only
    /// changed in memory.
    /// </summary>
    static int SavedLv() => JsonConvert.DeserializeObject<List<AcctonModel>>(Tools.LoadFile("Accout.txt"))[0].AcctonData[0].AcctonBook[0].lv;
    static string Hint() => UiManager._Instance.HintPanelManager.HintPanelview.HintText.text;

    //一排星的图标id
    static string[] Names(Transform box)
    {
        string[] n = new string[box.childCount];
        for (int i = 0; i < n.Length; i++) n[i] = box.GetChild(i).GetComponent<Image>().sprite.name;
        return n;
    }

    [Fact]
    public void EquipButtonListsTheSetWithStarsAndTotal()
    {
        EquipPanelView v = Open(lv: 5);
        string s = Play.Do("show " + P);
        Assert.Contains(P + "/AContent/EquipItem(Clone)#0/Text: " + Tools.StrHin(1601), s);
        Assert.Contains(P + "/AContent/EquipItem(Clone)#1/Text: " + Tools.StrHin(1602), s);
        Assert.DoesNotContain("EquipItem(Clone)#2", s);
        Assert.Contains(P + "/NTip: 4", s);
        Transform row = v.AContent.transform.GetChild(0);
        Assert.Equal("6001", row.Find("Icon").GetComponent<Image>().sprite.name);
        Assert.Equal(new[] { "13", "12", "12" }, Names(row.Find("Star")));
        Assert.False(row.Find("Image").gameObject.activeSelf);
    }

    [Fact]
    public void ClickingARowHighlightsItAndShowsRateCostAndLevels()
    {
        EquipPanelView v = Open(mbo: 101);
        string s = Select();
        Assert.Same(v.AContent.transform.GetChild(0).gameObject, UiManager._Instance.EquipPanelManager.EquipPanelctrl.Item);
        Assert.True(v.AContent.transform.GetChild(0).Find("Image").gameObject.activeSelf);
        Assert.False(v.AContent.transform.GetChild(1).Find("Image").gameObject.activeSelf);
        Assert.False(v.Ts.activeSelf);
        Assert.Contains(P + "/Strong/RateTips: " + Tools.StrHin(775) + "100%", s);
        // Mbo is 101 here, yet the expected level-1 cost is 50, the same as for Mbo 100, so the
        // odd unit is expected to be dropped.
        Assert.Contains(P + "/Strong/IntBo: " + Tools.Xians(50), s);
        Assert.Contains(P + "/Strong/NumberVealue: 1", s);
        Assert.Contains(P + "/Strong/Vealue: 2", s);
        Assert.Equal(new[] { "12", "11", "11" }, Names(v.PStarContent.transform));
        Assert.Contains("[button] " + P + "/Strong/Intensify", s);
    }

    [Fact]
    public void StrengtheningPaysCoinsRaisesTheLevelAndSaves()
    {
        EquipPanelView v = Open(mbo: 100, bo: 120);
        Select();
        // The click's reply and the panel's text are joined, so one Contains search covers both.
        string s = Play.Do("click " + P + "/Strong/Intensify") + Play.Do("show " + P);
        // 120 coins minus the level-1 cost of 50 at Mbo 100 leaves 70.
        Assert.Equal(70, Bo());
        Assert.Equal(2, Lv());
        Assert.Equal(2, SavedLv());
        Assert.Equal(1, UiManager._Instance.playerdata.AcctonTree[0].state);
        Assert.Contains(P + "/NTip: 1", s);
        Assert.Contains(P + "/Strong/IntBo: " + Tools.Xians(100), s);
        Assert.Equal(2, v.AContent.transform.GetChild(0).GetComponent<EquipItem>().Lv);
        Assert.Contains("Bo: 70", Play.Do("show Canvas/MainPanel/Bg/Gbg"));
    }

    [Fact]
    public void AnAdRaisesOneLevelWithoutCoinsOrRoll()
    {
        EquipPanelView v = Open(lv: 2, mbo: 100, bo: 0);
        Select();
        // The click alone must not raise the level. The level changes only when Example.Watched
        // reports the ad as finished.
        Play.Do("click " + P + "/Strong/AdEqu");
        Assert.Equal(2, Lv());
        UiManager._Instance.Canvas.GetComponent<Example>().Watched();
        Assert.Equal(3, Lv());
        Assert.Equal(3, SavedLv());
        Assert.Equal(0, Bo());
        //3 级成功率为 0：满级显示
        Assert.True(v.lvMax.activeSelf);
        Assert.False(v.Strong.activeSelf);
    }

    [Fact]
    public void BackClosesThePanelOpenedFromTheMainScreen()
    {
        EquipPanelView v = Open();
        Select();
        Assert.DoesNotContain("error", Play.Do("click " + P + "/BackBtn"));
        Assert.False(v.gameObject.activeSelf);
        Play.Do("click Canvas/MainPanel/Bg/EquipBtn");
        // Reopening shows the tip view with no row selected, so Back is expected to clear the
        // previous selection.
        Assert.True(v.Ts.activeSelf);
        Assert.False(v.Strong.activeSelf);
        Assert.Null(UiManager._Instance.EquipPanelManager.EquipPanelctrl.Item);
    }

    [Fact]
    public void IntensifyPanelListsSelectsAndStrengthens()
    {
        Play.EnterMain();
        UiManager._Instance.playerdata.AcctonArchive[0].Mbo = 100;
        UiManager._Instance.playerdata.AcctonArchive[0].Bo = 50;
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 24 -13 5.46");//to the forge (24.5, -12.5)
        // Near the forge a single object button is offered, which is why no #n suffix is needed;
        // clicking it opens the intensify panel.
        Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)");
        string row = I + "/OptionalEquip/Scroll View/Viewport/Content/IntensifyItem(Clone)#";
        string list = Play.Do("show " + I);
        Assert.Contains(row + "2/Text: " + Tools.StrHin(1603), list);
        // The strengthen section stays hidden until a row is clicked.
        Assert.DoesNotContain(I + "/Strong", list);
        Play.Do("click " + row + "0");
        string s = Play.Do("show " + I);
        Assert.Contains(I + "/Strong/Tips: " + Tools.StrHin(775) + "100%", s);
        Assert.Contains(I + "/Strong/Ep: " + Tools.Xians(50), s);
        Assert.Equal(3, UiManager._Instance.IntensifyPanelManager.IntensifyPanelview.OStarContent.transform.childCount);
        Play.Do("click " + I + "/Strong/IntensifyBtn");
        Assert.Equal(2, Lv());
        // Bo 50 exactly covers the level-1 cost at Mbo 100, leaving 0.
        Assert.Equal(0, Bo());
        Assert.Equal(1, UiManager._Instance.playerdata.AcctonTree[0].state);
        Assert.Contains(I + "/Strong/Present/NumberVealue: 2", Play.Do("show " + I));
        Play.Do("click " + I + "/BackBatn");
        Assert.False(UiManager._Instance.IntensifyPanelManager.gameObject.activeSelf);
    }

    [Fact]
    public void TooFewCoinsGivesHint39AndRateZeroGivesHint777()
    {
        // At level 3 with Mbo 100, Bo 149 is one short of the expected cost and 150 is exactly
        // enough. The first click can therefore fail only on coins, and the second only on the
        // rate.
        Open(lv: 3, mbo: 100, bo: 149);
        Select();
        Play.Do("click " + P + "/Strong/Intensify");
        Assert.Equal(Tools.StrHin(39), Hint());
        // Hint 39 appears rather than 777 even though level 3's rate is 0, so the coin check is
        // expected to come before the rate check.
        Assert.Equal(149, Bo());
        UiManager._Instance.playerdata.AcctonArchive[0].Bo = 150;
        Play.Do("click " + P + "/Strong/Intensify");
        Assert.Equal(Tools.StrHin(777), Hint());
        Assert.Equal(150, Bo());
        Assert.Equal(3, Lv());
    }

    [Fact]
    public void Level19ShowsTheMaxViewAndNeitherPathStrengthens()
    {
        EquipPanelView v = Open(lv: 19, mbo: 100, bo: 5000);
        string s = Select();
        Assert.True(v.lvMax.activeSelf);
        Assert.DoesNotContain("Strong/Intensify", s);
        Assert.Contains(P + "/lvMax/AddDataText: " + Tools.StrHin(3), s);
        Assert.Equal(new[] { "17", "17", "17" }, Names(v.StarContent.transform));
        // The controller methods are called directly because at the maximum level the Intensify
        // button is not shown to click.
        UiManager._Instance.EquipPanelManager.EquipPanelctrl.Intensify();
        UiManager._Instance.EquipPanelManager.EquipPanelctrl.AdInt();
        Assert.Equal(19, Lv());
        Assert.Equal(5000, Bo());
    }

    [Fact]
    public void TheRollRaisesOrLowersOneLevelNeverBelowOne()
    {
        Open(mbo: 2, bo: 100000);
        // The rate table is replaced with 50 for levels 1 to 18, so rises and falls are both
        // likely. The loop stops as soon as both have been seen, or after 200 tries.
        DataManager._Instance.improve.Clear();
        for (int l = 1; l <= 18; l++) DataManager._Instance.improve.Add(new Improve { Lv = l, Rate = 50 });
        Select();
        bool up = false, down = false;
        for (int i = 0; i < 200 && !(up && down); i++)
        {
            int lv = Lv();
            long bo = Bo();
            Play.Do("click " + P + "/Strong/Intensify");
            // With Mbo 2, each attempt is expected to cost exactly the current level in Bo; for
            // example level 3 costs 3.
            Assert.Equal(bo - lv, Bo());
            // A failure at level 1 leaves the level at 1 (a change of 0), since it never drops
            // below one.
            Assert.Contains(Lv() - lv, lv > 1 ? new[] { -1, 1 } : new[] { 0, 1 });
            up |= Lv() > lv;
            down |= Lv() < lv;
        }
        Assert.True(up && down);
    }
}
