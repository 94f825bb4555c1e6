/*
 * Adds the panel's controller and view to this object, then initializes them. Both are added
 * before either Init runs, so each can find the other.
 */
using UnityEngine;

public class AccoutDesPanelManager : MonoBehaviour
{
    public AccoutDesPanelView AccoutDesPanelview;
    public AccoutDesPanelCtrl AccoutDesPanelctrl;

    //初始化
    public void Init()
    {
        AccoutDesPanelctrl = gameObject.AddComponent<AccoutDesPanelCtrl>();
        AccoutDesPanelview = gameObject.AddComponent<AccoutDesPanelView>();
        AccoutDesPanelctrl.Init();
        AccoutDesPanelview.Init();
    }
}
