/*
 * Adds and initialises the feeding panel's controller and view; the view binds its buttons to the
 * controller added first.
 */
using UnityEngine;

public class RaisePanelManager : MonoBehaviour
{
    public RaisePanelView RaisePanelview;
    public RaisePanelCtrl RaisePanelctrl;

    //初始化
    public void Init()
    {
        RaisePanelctrl = gameObject.AddComponent<RaisePanelCtrl>();
        RaisePanelview = gameObject.AddComponent<RaisePanelView>();
        RaisePanelctrl.Init();
        RaisePanelview.Init();
    }
}
