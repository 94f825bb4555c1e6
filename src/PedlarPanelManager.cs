/*
 * Adds the pedlar panel's controller and view here, then initialises them so the view can bind to
 * the existing controller.
 */
using UnityEngine;

public class PedlarPanelManager : MonoBehaviour
{
    public PedlarPanelView PedlarPanelview;
    public PedlarPanelCtrl PedlarPanelctrl;

    //初始化
    public void Init()
    {
        PedlarPanelctrl = gameObject.AddComponent<PedlarPanelCtrl>();
        PedlarPanelview = gameObject.AddComponent<PedlarPanelView>();
        PedlarPanelctrl.Init();
        PedlarPanelview.Init();
    }
}
