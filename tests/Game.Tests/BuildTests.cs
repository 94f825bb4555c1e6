using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildTests
{
    [Fact]
    public void TheStartOpensTheEntryScreen()
    {
        Play.Start();
        Assert.Contains("[button] Canvas/UpdatePanel/Bg/EnterBtn", Play.Do("show Canvas/UpdatePanel"));
    }
}
