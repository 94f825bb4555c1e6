/*
 * Adds and initialises the hint popup's controller and view on this object, controller first.
 */
using UnityEngine;

public class HintPanelManager : MonoBehaviour
{
    public HintPanelView HintPanelview;
    public HintPanelCtrl HintPanelctrl;

    //初始化
    public void Init()
    {
        HintPanelctrl = gameObject.AddComponent<HintPanelCtrl>();
        HintPanelview = gameObject.AddComponent<HintPanelView>();
        HintPanelctrl.Init();
        HintPanelview.Init();
    }
}
