/*
 * Adds SleepPanelCtrl and SleepPanelView here and initialises the controller first, since the
 * view's button binding reads it through this manager.
 */
using UnityEngine;

public class SleepPanelManager : MonoBehaviour
{
    public SleepPanelView SleepPanelview;
    public SleepPanelCtrl SleepPanelctrl;

    //初始化
    public void Init()
    {
        SleepPanelctrl = gameObject.AddComponent<SleepPanelCtrl>();
        SleepPanelview = gameObject.AddComponent<SleepPanelView>();
        SleepPanelctrl.Init();
        SleepPanelview.Init();
    }
}
