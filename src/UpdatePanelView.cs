/*
 * Finds the tip box and two buttons under Bg and wires both buttons to UpdatePanelCtrl through the
 * sibling manager. The controller must already be stored on the manager before this Init runs, or
 * building the listeners fails.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpdatePanelView : MonoBehaviour
{
    public UpdatePanelManager UpdatePanelmanager;
    public GameObject TuanTips;//提示框
    public Button TuanBtn;//提示按钮
    public Button EnterBtn;//进入游戏

    //初始化
    public void Init()
    {
        UpdatePanelmanager = gameObject.GetComponent<UpdatePanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        TuanTips = transform.Find("Bg/TuanTips").gameObject;
        TuanTips.SetActive(false);//提示框默认关闭，TuanBtn打开
        TuanBtn = transform.Find("Bg/TuanBtn").GetComponent<Button>();
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        TuanBtn.onClick.AddListener(UpdatePanelmanager.UpdatePanelctrl.TuanBtn);
        EnterBtn.onClick.AddListener(UpdatePanelmanager.UpdatePanelctrl.EnterBtn);
    }
}
