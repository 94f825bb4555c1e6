/*
 * Adds the mail panel's controller and view to this GameObject, then initializes the controller
 * first and the view second.
 */
using UnityEngine;

public class MailPanelManager : MonoBehaviour
{
    public MailPanelView MailPanelview;
    public MailPanelCtrl MailPanelctrl;

    //初始化
    public void Init()
    {
        MailPanelctrl = gameObject.AddComponent<MailPanelCtrl>();
        MailPanelview = gameObject.AddComponent<MailPanelView>();
        MailPanelctrl.Init();
        MailPanelview.Init();
    }
}
