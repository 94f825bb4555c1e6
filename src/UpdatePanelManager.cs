/*
 * Adds UpdatePanelCtrl and UpdatePanelView, then initialises the controller first, since the view
 * binds both its buttons to it.
 */
using UnityEngine;

public class UpdatePanelManager : MonoBehaviour
{
    public UpdatePanelView UpdatePanelview;
    public UpdatePanelCtrl UpdatePanelctrl;

    //初始化
    public void Init()
    {
        UpdatePanelctrl = gameObject.AddComponent<UpdatePanelCtrl>();
        UpdatePanelview = gameObject.AddComponent<UpdatePanelView>();
        UpdatePanelctrl.Init();
        UpdatePanelview.Init();
    }
}
