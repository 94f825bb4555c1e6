using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ShopTests
{
    readonly ITestOutputHelper o;
    public ShopTests(ITestOutputHelper o) { this.o = o; }
    static UiManager U => UiManager._Instance;
    void P(string s) => o.WriteLine(s);
    [Fact]
    public void Explore()
    {
        Play.EnterMain();
        P(Play.Do("drag Canvas/MainPanel/Bg/Joystick -10 0 0.6"));
        P(U.player.transform.position.ToString());
        P(Play.Do("show Canvas/MainPanel/Bg/ObjBtnBox"));
        P(Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)"));
        P(Play.Do("show Canvas/PedlarPanel"));
        U.playerdata.AcctonArchive[0].Gold = 30;
        P(Play.Do("click Canvas/PedlarPanel/Bg/Content/PedlarItem(Clone)"));
        P(Play.Do("show Canvas/MainPanel/Bg/Gold"));
        P(Tools.NowPropNum(1004).ToString());
        Application.platform = RuntimePlatform.Android;
        P(Play.Do("click Canvas/PedlarPanel/Bg/AD"));
        U.Canvas.GetComponent<Example>().Watched();
        P(Play.Do("show Canvas/PedlarPanel"));
        P(Play.Do("click Canvas/PedlarPanel/Bg/BackBtn"));
        P(Play.Do("drag Canvas/MainPanel/Bg/Joystick -10 0 1.2"));
        P(U.player.transform.position.ToString());
        P(Play.Do("show Canvas/MainPanel/Bg/ObjBtnBox"));
        P(Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)"));
        P(Play.Do("show Canvas/RaisePanel"));
        P(Play.Do("click Canvas/RaisePanel/Bg/Raise"));
        P(Play.Do("show Canvas/HintPanel"));
        Tools.PlayerGatherTWO(1004, 2);
        P(Play.Do("click Canvas/RaisePanel/Bg/BackBtn"));
        P(Play.Do("click Canvas/MainPanel/Bg/ObjBtnBox/BodyBtnItem(Clone)"));
        P(Play.Do("show Canvas/RaisePanel"));
        P(Play.Do("click Canvas/RaisePanel/Bg/Raise"));
        P(Play.Do("show Canvas/RaisePanel"));
        P(Play.Do("show Canvas/MainPanel/Bg/ObjBtnBox"));
        var pa = U.playerdata.PlayerArchitecture;
        foreach (var r in pa) P($"{r.ID} {r.x} {r.isManufacture} {r.MakingObj} {r.UpTime}");
        foreach (var r in pa) r.UpTime -= 30;
        Engine.Run(1.1f);
        P(Play.Do("show"));
        Engine.Run(1.1f);
        P(Tools.NowPropNum(3054).ToString());
        foreach (var r in pa) P($"{r.ID} {r.x} {r.isManufacture} {r.MakingObj} {r.UpTime}");
        foreach (var e in Engine.Errors) o.WriteLine(e.ToString());
    }
}
