/*
 * Attaches the controller and view for the prop detail panel and initialises them, so the view's
 * buttons can reach the controller.
 */
using UnityEngine;

public class PropShowPanelManager : MonoBehaviour
{
    public PropShowPanelView PropShowPanelview;
    public PropShowPanelCtrl PropShowPanelctrl;

    //初始化
    public void Init()
    {
        PropShowPanelctrl = gameObject.AddComponent<PropShowPanelCtrl>();
        PropShowPanelview = gameObject.AddComponent<PropShowPanelView>();
        PropShowPanelctrl.Init();
        PropShowPanelview.Init();
    }
}
