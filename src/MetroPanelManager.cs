/*
 * Adds the subway panel's controller and view to this GameObject, then initializes the controller
 * before the view.
 */
using UnityEngine;

public class MetroPanelManager : MonoBehaviour
{
    public MetroPanelView MetroPanelview;
    public MetroPanelCtrl MetroPanelctrl;

    //初始化
    public void Init()
    {
        MetroPanelctrl = gameObject.AddComponent<MetroPanelCtrl>();
        MetroPanelview = gameObject.AddComponent<MetroPanelView>();
        MetroPanelctrl.Init();
        MetroPanelview.Init();
    }
}
