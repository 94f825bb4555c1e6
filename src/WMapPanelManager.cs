/*
 * Adds WMapPanelCtrl and WMapPanelView, initialising the controller before the view, which binds
 * to it and calls NowPlayer.
 */
using UnityEngine;

public class WMapPanelManager : MonoBehaviour
{
    public WMapPanelView WMapPanelview;
    public WMapPanelCtrl WMapPanelctrl;

    //初始化
    public void Init()
    {
        WMapPanelctrl = gameObject.AddComponent<WMapPanelCtrl>();
        WMapPanelview = gameObject.AddComponent<WMapPanelView>();
        WMapPanelctrl.Init();
        WMapPanelview.Init();
    }
}
