/*
 * Drives the main screen through Play.Do text commands to check equipping: the character panel's
 * Mount, Weapon and Pet buttons, and the bag's shortcut slot A. Each test then checks the archive
 * fields, the scene objects under the player and the account file written to disk.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Choosing what the player uses: the character panel's slot buttons and the bag's shortcut slots.</summary>
public class EquipSlotTests
{
    const string Des = "Canvas/AccoutDesPanel/Bg/Image/";
    static UiManager U => UiManager._Instance;
    static Archive AR => U.playerdata.AcctonArchive[0];
    /// <summary>
    /// Reads the file from disk on each use, so an assertion on it proves the action saved, not
    /// just that memory changed.
    /// </summary>
    static string Saved => File.ReadAllText(Path.Combine(Tools.AccountStr, "Accout.txt"));

    [Fact]
    public void WithoutACarRideOpensTheCharacterPanelWhereMountEquipsAnOwnedOne()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/Ride");
        Play.Do("click " + Des + "Mount");//no car owned yet: nothing to equip
        Assert.Contains("not found", Play.Do("show Player/Car"));
        U.playerdata.AcctonCar[0].State = 2;//built through a rebuild order
        Play.Do("click " + Des + "Mount");
        Assert.Equal(3201, AR.Car);
        Assert.Contains(Des + "Mount/Text: Horse", Play.Do("show " + Des + "Mount"));
        Assert.Contains("\"Car\":3201", Saved);
        Play.Do("click Canvas/AccoutDesPanel/Bg/BackBtn");
        U.player.transform.position = new Vector3(-8.5f, 0, 0.5f);//facing the chicken feeder (Opt 19)
        U.player.GetComponent<PlayerMoveAi>().FindEB();
        // Once a car is equipped, the Ride click returns no text from Play.Do, and the player
        // mounts instead of the character panel opening.
        Assert.Equal("", Play.Do("click Canvas/MainPanel/Bg/Ride"));
        Assert.Equal(1, U.isplayerMount);
        Assert.DoesNotContain("not found", Play.Do("show Player/Car"));
    }

    [Fact]
    public void WeaponAndPetButtonsCycleOwnedOnesIntoTheHandAndBesideThePlayer()
    {
        Play.EnterMain();
        Play.Do("click Canvas/MainPanel/Bg/PlayerBtn");
        U.playerdata.AcctonWeapon[1].State = 2;//the bow, from a rebuild order
        Play.Do("click " + Des + "Weapon");
        Assert.Equal("3001", U.WeaponRig.transform.GetChild(U.WeaponRig.transform.childCount - 1).name);
        Play.Do("click " + Des + "Weapon");
        // The replaced weapon model is only queued by Destroy, which the engine applies at the end
        // of a Step. Stepping once therefore leaves the single child 3002.
        Engine.Step();
        Assert.Equal((3002, 1), (AR.Weapon, U.WeaponRig.transform.childCount));
        Assert.Equal("3002", U.WeaponRig.transform.GetChild(0).name);
        Assert.Contains(Des + "Weapon/Text: Bow", Play.Do("show " + Des + "Weapon"));
        Play.Do("click " + Des + "Weapon");//after the last comes the first again
        Assert.Equal(3001, AR.Weapon);
        U.playerdata.AcctonPet[0].State = 2;
        Play.Do("click " + Des + "Pet");
        Assert.Equal(3501, AR.Pet);
        Assert.DoesNotContain("not found", Play.Do("show Player/Pet"));
    }

    [Fact]
    public void TheBagPutsTheSelectedItemIntoSlotAWhichUseAUses()
    {
        Play.EnterMain();
        Tools.PlayerGatherTWO(1003, 2);
        // Hp is lowered so the item's effect can be measured: using one 1003 takes Hp from 50 to
        // 70, and the count from 2 to 1.
        AR.Hp = 50;
        Play.Do("click Canvas/MainPanel/Bg/Pack");
        Play.Do("click Canvas/PackPanel/Bg/Scroll View/Viewport/Content/1003");
        Play.Do("click Canvas/PackPanel/Bg/SetA");
        Assert.Contains("\"ShortcutA\":1003", Saved);
        Play.Do("click Canvas/PackPanel/Bg/BackBtn");
        Assert.Contains("Shortcut_A/Text: 2", Play.Do("show Canvas/MainPanel/Bg/Shortcut_A"));
        Play.Do("click Canvas/MainPanel/Bg/Shortcut_A");
        Assert.Equal((70, 1), (AR.Hp, Tools.NowPropNum(1003)));
        Assert.Contains("{\"Id\":1003,\"Number\":1}", Saved);
        Assert.Contains("Shortcut_A/Text: 1", Play.Do("show Canvas/MainPanel/Bg/Shortcut_A"));
    }
}
