/*
 * Adds and initialises the upgrade panel's controller and view on this object, controller first.
 */
using UnityEngine;

public class IntensifyPanelManager : MonoBehaviour
{
    public IntensifyPanelView IntensifyPanelview;
    public IntensifyPanelCtrl IntensifyPanelctrl;

    //初始化
    public void Init()
    {
        IntensifyPanelctrl = gameObject.AddComponent<IntensifyPanelCtrl>();
        IntensifyPanelview = gameObject.AddComponent<IntensifyPanelView>();
        IntensifyPanelctrl.Init();
        IntensifyPanelview.Init();
    }
}
