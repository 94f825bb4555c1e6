/*
 * Adds and initialises the guide panel's controller and view on this object, controller first.
 */
using UnityEngine;

public class GuidePanelManager : MonoBehaviour
{
    public GuidePanelView GuidePanelview;
    public GuidePanelCtrl GuidePanelctrl;

    //初始化
    public void Init()
    {
        GuidePanelctrl = gameObject.AddComponent<GuidePanelCtrl>();
        GuidePanelview = gameObject.AddComponent<GuidePanelView>();
        GuidePanelctrl.Init();
        GuidePanelview.Init();
    }
}
