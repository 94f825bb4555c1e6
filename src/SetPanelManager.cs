/*
 * Adds the controller and view components to this object, then runs controller Init before view
 * Init, because the view binds its buttons to the controller.
 */
using UnityEngine;

public class SetPanelManager : MonoBehaviour
{
    public SetPanelView SetPanelview;
    public SetPanelCtrl SetPanelctrl;

    //初始化
    public void Init()
    {
        SetPanelctrl = gameObject.AddComponent<SetPanelCtrl>();
        SetPanelview = gameObject.AddComponent<SetPanelView>();
        SetPanelctrl.Init();
        SetPanelview.Init();
    }
}
