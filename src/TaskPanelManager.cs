/*
 * Adds TaskPanelCtrl and TaskPanelView, initialising the controller before the view, whose Init
 * both binds to it and calls its Refresh.
 */
using UnityEngine;

public class TaskPanelManager : MonoBehaviour
{
    public TaskPanelView TaskPanelview;
    public TaskPanelCtrl TaskPanelctrl;

    //初始化
    public void Init()
    {
        TaskPanelctrl = gameObject.AddComponent<TaskPanelCtrl>();
        TaskPanelview = gameObject.AddComponent<TaskPanelView>();
        TaskPanelctrl.Init();
        TaskPanelview.Init();
    }
}
