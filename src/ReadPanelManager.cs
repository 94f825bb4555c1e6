/*
 * Adds and initialises the read panel's controller and view; adding the controller first lets the
 * view bind Back to it.
 */
using UnityEngine;

public class ReadPanelManager : MonoBehaviour
{
    public ReadPanelView ReadPanelview;
    public ReadPanelCtrl ReadPanelctrl;

    //初始化
    public void Init()
    {
        ReadPanelctrl = gameObject.AddComponent<ReadPanelCtrl>();
        ReadPanelview = gameObject.AddComponent<ReadPanelView>();
        ReadPanelctrl.Init();
        ReadPanelview.Init();
    }
}
