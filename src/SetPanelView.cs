/*
 * Finds three buttons under Bg by path and hooks each one to a method on SetPanelCtrl, reached
 * through the sibling SetPanelManager. Init must run after the manager has added and stored the
 * controller, or building the listener delegates fails on a null reference.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetPanelView : MonoBehaviour
{
    public SetPanelManager SetPanelmanager;
    public Button WhiteTo;//开发者
    public Button Jie;//问卷
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        SetPanelmanager = gameObject.GetComponent<SetPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        WhiteTo = transform.Find("Bg/WhiteTo").GetComponent<Button>();
        Jie = transform.Find("Bg/Jie").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        WhiteTo.onClick.AddListener(SetPanelmanager.SetPanelctrl.WhiteTo);
        Jie.onClick.AddListener(SetPanelmanager.SetPanelctrl.Jie);
        BackBtn.onClick.AddListener(SetPanelmanager.SetPanelctrl.Back);
    }
}
