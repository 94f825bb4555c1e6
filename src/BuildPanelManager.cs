/*
 * Adds the build panel's controller and view, then initializes them in that order.
 */
using UnityEngine;

public class BuildPanelManager : MonoBehaviour
{
    public BuildPanelView BuildPanelview;
    public BuildPanelCtrl BuildPanelctrl;

    //初始化
    public void Init()
    {
        BuildPanelctrl = gameObject.AddComponent<BuildPanelCtrl>();
        BuildPanelview = gameObject.AddComponent<BuildPanelView>();
        BuildPanelctrl.Init();
        BuildPanelview.Init();
    }
}
