/*
 * Adds the workshop panel's controller and view to this GameObject, then initializes the
 * controller before the view.
 */
using UnityEngine;

public class MakePanelManager : MonoBehaviour
{
    public MakePanelView MakePanelview;
    public MakePanelCtrl MakePanelctrl;

    //初始化
    public void Init()
    {
        MakePanelctrl = gameObject.AddComponent<MakePanelCtrl>();
        MakePanelview = gameObject.AddComponent<MakePanelView>();
        MakePanelctrl.Init();
        MakePanelview.Init();
    }
}
