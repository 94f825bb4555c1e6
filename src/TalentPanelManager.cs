/*
 * Adds TalentPanelCtrl and TalentPanelView and initialises the controller first, so the view can
 * bind its back button to it.
 */
using UnityEngine;

public class TalentPanelManager : MonoBehaviour
{
    public TalentPanelView TalentPanelview;
    public TalentPanelCtrl TalentPanelctrl;

    //初始化
    public void Init()
    {
        TalentPanelctrl = gameObject.AddComponent<TalentPanelCtrl>();
        TalentPanelview = gameObject.AddComponent<TalentPanelView>();
        TalentPanelctrl.Init();
        TalentPanelview.Init();
    }
}
