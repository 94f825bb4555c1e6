/*
 * Finds the diary panel's ad and back buttons under Bg and binds them to the controller's AdBtn
 * and Back. FindUI must run before EventBind.
 */
using UnityEngine;
using UnityEngine.UI;

public class DiaryPanelView : MonoBehaviour
{
    public DiaryPanelManager DiaryPanelmanager;
    public Button AdBtn;//广告招游客团
    public Button BackBtn;//返回按钮

    //初始化
    public void Init()
    {
        DiaryPanelmanager = gameObject.GetComponent<DiaryPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        AdBtn = transform.Find("Bg/AdBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        AdBtn.onClick.AddListener(DiaryPanelmanager.DiaryPanelctrl.AdBtn);
        BackBtn.onClick.AddListener(DiaryPanelmanager.DiaryPanelctrl.Back);
    }
}
