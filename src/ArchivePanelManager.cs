/*
 * Adds the save panel's controller and view, then initializes them in that order, so each can find
 * the other.
 */
using UnityEngine;

public class ArchivePanelManager : MonoBehaviour
{
    public ArchivePanelView ArchivePanelview;
    public ArchivePanelCtrl ArchivePanelctrl;

    //初始化
    public void Init()
    {
        ArchivePanelctrl = gameObject.AddComponent<ArchivePanelCtrl>();
        ArchivePanelview = gameObject.AddComponent<ArchivePanelView>();
        ArchivePanelctrl.Init();
        ArchivePanelview.Init();
    }
}
