/*
 * Adds and initialises the offline-earnings panel's controller and view on this object, controller
 * first.
 */
using UnityEngine;

public class InventoryPanelManager : MonoBehaviour
{
    public InventoryPanelView InventoryPanelview;
    public InventoryPanelCtrl InventoryPanelctrl;

    //初始化
    public void Init()
    {
        InventoryPanelctrl = gameObject.AddComponent<InventoryPanelCtrl>();
        InventoryPanelview = gameObject.AddComponent<InventoryPanelView>();
        InventoryPanelctrl.Init();
        InventoryPanelview.Init();
    }
}
