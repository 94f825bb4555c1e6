/*
 * Adds and initializes the panel's controller and view; both are added before either Init, since
 * the view binds buttons to the controller.
 */
using UnityEngine;

public class WhiteToPanelManager : MonoBehaviour
{
    public WhiteToPanelView WhiteToPanelview;
    public WhiteToPanelCtrl WhiteToPanelctrl;

    //初始化
    public void Init()
    {
        WhiteToPanelctrl = gameObject.AddComponent<WhiteToPanelCtrl>();
        WhiteToPanelview = gameObject.AddComponent<WhiteToPanelView>();
        WhiteToPanelctrl.Init();
        WhiteToPanelview.Init();
    }
}
