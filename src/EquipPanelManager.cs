/*
 * Adds the equip panel's controller and view, then initializes them in that order.
 */
using UnityEngine;

public class EquipPanelManager : MonoBehaviour
{
    public EquipPanelView EquipPanelview;
    public EquipPanelCtrl EquipPanelctrl;

    //初始化
    public void Init()
    {
        EquipPanelctrl = gameObject.AddComponent<EquipPanelCtrl>();
        EquipPanelview = gameObject.AddComponent<EquipPanelView>();
        EquipPanelctrl.Init();
        EquipPanelview.Init();
    }
}
