/*
 * Adds the recycle panel's controller and view and initialises both; the view's Back button binds
 * to that controller.
 */
using UnityEngine;

public class RecPanelManager : MonoBehaviour
{
    public RecPanelView RecPanelview;
    public RecPanelCtrl RecPanelctrl;

    //初始化
    public void Init()
    {
        RecPanelctrl = gameObject.AddComponent<RecPanelCtrl>();
        RecPanelview = gameObject.AddComponent<RecPanelView>();
        RecPanelctrl.Init();
        RecPanelview.Init();
    }
}
