/*
 * Adds and initialises the science panel's controller and view, so the view can bind its Back
 * button to the controller.
 */
using UnityEngine;

public class SciencePanelManager : MonoBehaviour
{
    public SciencePanelView SciencePanelview;
    public SciencePanelCtrl SciencePanelctrl;

    //初始化
    public void Init()
    {
        SciencePanelctrl = gameObject.AddComponent<SciencePanelCtrl>();
        SciencePanelview = gameObject.AddComponent<SciencePanelView>();
        SciencePanelctrl.Init();
        SciencePanelview.Init();
    }
}
