/*
 * Adds the customer request panel's controller and view to this GameObject, then initializes the
 * controller before the view.
 */
using UnityEngine;

public class NpcRequirePanelManager : MonoBehaviour
{
    public NpcRequirePanelView NpcRequirePanelview;
    public NpcRequirePanelCtrl NpcRequirePanelctrl;

    //初始化
    public void Init()
    {
        NpcRequirePanelctrl = gameObject.AddComponent<NpcRequirePanelCtrl>();
        NpcRequirePanelview = gameObject.AddComponent<NpcRequirePanelView>();
        NpcRequirePanelctrl.Init();
        NpcRequirePanelview.Init();
    }
}
