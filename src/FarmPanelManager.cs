/*
 * Adds the farm controller and view to this object and initialises both; the view binds its
 * buttons to the controller.
 */
using UnityEngine;

public class FarmPanelManager : MonoBehaviour
{
    public FarmPanelView FarmPanelview;
    public FarmPanelCtrl FarmPanelctrl;

    //初始化
    public void Init()
    {
        FarmPanelctrl = gameObject.AddComponent<FarmPanelCtrl>();
        FarmPanelview = gameObject.AddComponent<FarmPanelView>();
        FarmPanelctrl.Init();
        FarmPanelview.Init();
    }
}
