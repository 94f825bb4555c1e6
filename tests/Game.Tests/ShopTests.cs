using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ShopTests
{
    readonly ITestOutputHelper o;
    public ShopTests(ITestOutputHelper o) { this.o = o; }
    [Fact]
    public void Explore()
    {
        Play.Start();
        Engine.Run(2f);
        foreach (var e in Engine.Errors) o.WriteLine(e.ToString());
        Play.EnterMain();
        Engine.Run(1.5f);
        o.WriteLine(UiManager._Instance.player.transform.position.ToString());
        foreach (var e in Engine.Errors) o.WriteLine(e.ToString());
        o.WriteLine(GameObject.Find("Animal").GetComponent<DWji>().Zt.ToString());
    }
}
