/*
 * Adds the enterprise panel's controller and view, then initializes them in that order.
 */
using UnityEngine;

public class EntPanelManager : MonoBehaviour
{
    public EntPanelView EntPanelview;
    public EntPanelCtrl EntPanelctrl;

    //初始化
    public void Init()
    {
        EntPanelctrl = gameObject.AddComponent<EntPanelCtrl>();
        EntPanelview = gameObject.AddComponent<EntPanelView>();
        EntPanelctrl.Init();
        EntPanelview.Init();
    }
}
