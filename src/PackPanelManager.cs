/*
 * Adds controller and view components here and initialises both; the view's Init binds buttons to
 * the already-added controller.
 */
using UnityEngine;

public class PackPanelManager : MonoBehaviour
{
    public PackPanelView PackPanelview;
    public PackPanelCtrl PackPanelctrl;

    //初始化
    public void Init()
    {
        PackPanelctrl = gameObject.AddComponent<PackPanelCtrl>();
        PackPanelview = gameObject.AddComponent<PackPanelView>();
        PackPanelctrl.Init();
        PackPanelview.Init();
    }
}
