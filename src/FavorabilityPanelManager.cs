/*
 * Adds the affinity panel's controller and view to this object and initialises them, controller
 * first.
 */
using UnityEngine;

public class FavorabilityPanelManager : MonoBehaviour
{
    public FavorabilityPanelView FavorabilityPanelview;
    public FavorabilityPanelCtrl FavorabilityPanelctrl;

    //初始化
    public void Init()
    {
        FavorabilityPanelctrl = gameObject.AddComponent<FavorabilityPanelCtrl>();
        FavorabilityPanelview = gameObject.AddComponent<FavorabilityPanelView>();
        FavorabilityPanelctrl.Init();
        FavorabilityPanelview.Init();
    }
}
