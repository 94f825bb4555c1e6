/*
 * Adds the gacha panel's controller and view to this GameObject, then initializes the controller
 * first.
 */
using UnityEngine;

public class NiuPanelManager : MonoBehaviour
{
    public NiuPanelView NiuPanelview;
    public NiuPanelCtrl NiuPanelctrl;

    //初始化
    public void Init()
    {
        NiuPanelctrl = gameObject.AddComponent<NiuPanelCtrl>();
        NiuPanelview = gameObject.AddComponent<NiuPanelView>();
        NiuPanelctrl.Init();
        NiuPanelview.Init();
    }
}
