/*
 * Adds the diary panel's controller and view, then initializes them in that order.
 */
using UnityEngine;

public class DiaryPanelManager : MonoBehaviour
{
    public DiaryPanelView DiaryPanelview;
    public DiaryPanelCtrl DiaryPanelctrl;

    //初始化
    public void Init()
    {
        DiaryPanelctrl = gameObject.AddComponent<DiaryPanelCtrl>();
        DiaryPanelview = gameObject.AddComponent<DiaryPanelView>();
        DiaryPanelctrl.Init();
        DiaryPanelview.Init();
    }
}
