/*
 * Adds and initialises the popup's controller and view on this object, controller first.
 */
using UnityEngine;

public class JiePanelManager : MonoBehaviour
{
    public JiePanelView JiePanelview;
    public JiePanelCtrl JiePanelctrl;

    //初始化
    public void Init()
    {
        JiePanelctrl = gameObject.AddComponent<JiePanelCtrl>();
        JiePanelview = gameObject.AddComponent<JiePanelView>();
        JiePanelctrl.Init();
        JiePanelview.Init();
    }
}
