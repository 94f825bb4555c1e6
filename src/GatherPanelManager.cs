/*
 * Adds and initialises the collection panel's controller and view on this object, controller
 * first.
 */
using UnityEngine;

public class GatherPanelManager : MonoBehaviour
{
    public GatherPanelView GatherPanelview;
    public GatherPanelCtrl GatherPanelctrl;

    //初始化
    public void Init()
    {
        GatherPanelctrl = gameObject.AddComponent<GatherPanelCtrl>();
        GatherPanelview = gameObject.AddComponent<GatherPanelView>();
        GatherPanelctrl.Init();
        GatherPanelview.Init();
    }
}
