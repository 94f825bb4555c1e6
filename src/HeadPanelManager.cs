/*
 * Adds and initialises the avatar panel's controller and view on this object, controller first.
 */
using UnityEngine;

public class HeadPanelManager : MonoBehaviour
{
    public HeadPanelView HeadPanelview;
    public HeadPanelCtrl HeadPanelctrl;

    //初始化
    public void Init()
    {
        HeadPanelctrl = gameObject.AddComponent<HeadPanelCtrl>();
        HeadPanelview = gameObject.AddComponent<HeadPanelView>();
        HeadPanelctrl.Init();
        HeadPanelview.Init();
    }
}
