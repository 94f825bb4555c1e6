/*
 * Walks the player along a row of targets placed by Boot.BuildScene. At each target it checks
 * which object FindEB chose (GoId), which action code the main panel set (Opt), and that the Tool
 * button opens the matching panel loaded with that target's data. The rows array must be in the
 * west-to-east order of the targets, because each step only moves one spacing east.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The first scene (Boot.BuildScene): the row south of the start holds a target for each action the button reaches.</summary>
public class SceneTests
{
    [Fact]
    public void EachTargetSouthOfTheStartIsAWalkAwayAndOpensItsPanel()
    {
        Play.EnterMain();
        UiManager U = UiManager._Instance;
        PlayerMoveAi p = U.player.GetComponent<PlayerMoveAi>();
        // kept checks that PlayerArchitecture holds an entry with this id whose x equals the x of
        // the faced object's parent.
        Func<int, bool> kept = id => U.playerdata.PlayerArchitecture.Exists(a => a.ID == id && a.x == p.go.transform.parent.position.x);
        var rows = new (int id, int opt, string panel, Func<bool> ok)[]
        {
            (7011, 3, "TaskPanel", () => true),
            (7003, 4, "BoxPanel", () => U.BoxPanelManager.BoxPanelctrl.str == 7003),
            (7004, 5, "SleepPanel", () => true),
            (7009, 7, "MakePanel", () => U.MakePanelManager.MakePanelctrl.Type == 7009 && kept(7009)),
            (7010, 8, "FarmPanel", () => U.FarmPanelManager.FarmPanelctrl.Farm == p.go && kept(7010)),
            (7005, 9, "MailBoxPanel", () => U.MailBoxPanelManager.MailBoxPanelctrl.go == p.go),
            (7006, 13, "MatrixPanel", () => U.MatrixPanelManager.MatrixPanelctrl.NpcID == 7006),
            (7007, 14, "StudyPanel", () => U.StudyPanelManager.StudyPanelctrl.NpcId == 7007),
            (7008, 15, "IntensifyPanel", () => true),
            (7014, 20, "NiuPanel", () => true),
            (7015, 22, "MetroPanel", () => U.MetroPanelManager.MetroPanelctrl.JC == p.go),
            (5001, 17, "FavorabilityPanel", () => U.FavorabilityPanelManager.FavorabilityPanelview.Title.text == "Old Lin"),
            (4003, 23, "RecPanel", () => U.RecPanelManager.RecPanelctrl.NpcID == 4003),
            (4004, 24, "EntPanel", () => U.EntPanelManager.EntPanelctrl.NpcID == 4004),
            (1, 18, "NpcRequirePanel", () => U.NpcRequirePanelManager.NpcRequirePanelview.Bo.text == "50"),
        };
        Play.Do("drag Canvas/MainPanel/Bg/Joystick 0 -10 2.6");//13 units south, to the row
        foreach (var r in rows)
        {
            // GoId and Opt are checked before the click, so a wrong walk distance fails on the
            // target rather than on the panel.
            Assert.Equal((r.id, r.opt), (p.GoId, U.MainPanelManager.MainPanelctrl.Opt));
            Play.Do("click Canvas/MainPanel/Bg/Tool");
            Engine.Run(0.1f);
            // The panel name is the assert message, so a failure says which row broke.
            Assert.True(Play.Shows("Canvas/" + r.panel) && r.ok(), r.panel);
            Play.Do("drag Canvas/MainPanel/Bg/Joystick 10 0 0.6");//3 units east, to the next
        }
    }
}
