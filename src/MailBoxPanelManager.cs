/*
 * Adds the mail box panel's controller and view components to this same GameObject, then
 * initializes the controller before the view.
 */
using UnityEngine;

public class MailBoxPanelManager : MonoBehaviour
{
    public MailBoxPanelView MailBoxPanelview;
    public MailBoxPanelCtrl MailBoxPanelctrl;

    //初始化
    public void Init()
    {
        MailBoxPanelctrl = gameObject.AddComponent<MailBoxPanelCtrl>();
        MailBoxPanelview = gameObject.AddComponent<MailBoxPanelView>();
        MailBoxPanelctrl.Init();
        MailBoxPanelview.Init();
    }
}
