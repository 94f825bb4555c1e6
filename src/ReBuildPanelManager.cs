/*
 * Adds the rebuild panel's controller and view, then initialises them; the view's Init binds
 * buttons to the controller created here.
 */
using UnityEngine;

public class ReBuildPanelManager : MonoBehaviour
{
    public ReBuildPanelView ReBuildPanelview;
    public ReBuildPanelCtrl ReBuildPanelctrl;

    //初始化
    public void Init()
    {
        ReBuildPanelctrl = gameObject.AddComponent<ReBuildPanelCtrl>();
        ReBuildPanelview = gameObject.AddComponent<ReBuildPanelView>();
        ReBuildPanelctrl.Init();
        ReBuildPanelview.Init();
    }
}
