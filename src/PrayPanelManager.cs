/*
 * Adds the pray panel's controller and view to this object, then initialises both; the view binds
 * to that controller.
 */
using UnityEngine;

public class PrayPanelManager : MonoBehaviour
{
    public PrayPanelView PrayPanelview;
    public PrayPanelCtrl PrayPanelctrl;

    //初始化
    public void Init()
    {
        PrayPanelctrl = gameObject.AddComponent<PrayPanelCtrl>();
        PrayPanelview = gameObject.AddComponent<PrayPanelView>();
        PrayPanelctrl.Init();
        PrayPanelview.Init();
    }
}
