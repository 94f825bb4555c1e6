/*
 * Adds the main panel's controller and view to this GameObject, then initializes the controller
 * first and the view second.
 */
using UnityEngine;

public class MainPanelManager : MonoBehaviour
{
    public MainPanelView MainPanelview;
    public MainPanelCtrl MainPanelctrl;

    //初始化
    public void Init()
    {
        MainPanelctrl = gameObject.AddComponent<MainPanelCtrl>();
        MainPanelview = gameObject.AddComponent<MainPanelView>();
        MainPanelctrl.Init();
        MainPanelview.Init();
    }
}
