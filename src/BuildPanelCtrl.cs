/*
 * Shows the building count and the formatted Bo while in build mode. Back leaves build mode: it
 * clears the build and camera flags, turns the player's three sphere colliders back on, hides the
 * panel and opens the main panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 建造模式界面(MainPanelCtrl.BuildPanel 打开)：显示已有建筑数和 Bo；返回时退出建造模式，
/// 恢复 BuildPanel 关掉的主界面和玩家的三个碰撞体。
/// </summary>
public class BuildPanelCtrl : MonoBehaviour
{
    public BuildPanelManager BuildPanelmanager;

    public void Init()
    {
        BuildPanelmanager = gameObject.GetComponent<BuildPanelManager>();
    }

    public void Refresh()
    {
        BuildPanelmanager.BuildPanelview.Tips.text = UiManager._Instance.playerdata.PlayerArchitecture.Count.ToString();
        BuildPanelmanager.BuildPanelview.Bo.text = Tools.Xians(UiManager._Instance.playerdata.AcctonArchive[0].Bo);
    }

    public void Back()
    {
        UiManager._Instance.isBuild = false;
        Camera.main.GetComponent<ScaleAndMove>().istrue = false;
        // The player root, its Find child and its Body child each get their collider back.
        UiManager._Instance.player.GetComponent<SphereCollider>().enabled = true;
        UiManager._Instance.player.transform.Find("Find").GetComponent<SphereCollider>().enabled = true;
        UiManager._Instance.player.transform.Find("Body").GetComponent<SphereCollider>().enabled = true;
        gameObject.SetActive(false);
        UiManager._Instance.InitMainPanel();
    }
}
