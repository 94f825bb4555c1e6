/*
 * Adds StudyPanelCtrl and StudyPanelView, then runs the controller's Init before the view's,
 * because the view binds its back button to the controller.
 */
using UnityEngine;

public class StudyPanelManager : MonoBehaviour
{
    public StudyPanelView StudyPanelview;
    public StudyPanelCtrl StudyPanelctrl;

    //初始化
    public void Init()
    {
        StudyPanelctrl = gameObject.AddComponent<StudyPanelCtrl>();
        StudyPanelview = gameObject.AddComponent<StudyPanelView>();
        StudyPanelctrl.Init();
        StudyPanelview.Init();
    }
}
