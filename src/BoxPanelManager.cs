/*
 * Adds the storage panel's controller and view, then initializes both in that order.
 */
using UnityEngine;

public class BoxPanelManager : MonoBehaviour
{
    public BoxPanelView BoxPanelview;
    public BoxPanelCtrl BoxPanelctrl;

    //初始化
    public void Init()
    {
        BoxPanelctrl = gameObject.AddComponent<BoxPanelCtrl>();
        BoxPanelview = gameObject.AddComponent<BoxPanelView>();
        BoxPanelctrl.Init();
        BoxPanelview.Init();
    }
}
