/*
 * Sets up the Jie panel. Init finds its buttons and texts under "Bg" and binds BackBtn to Back and
 * OBtn to EnterOk. It then writes the title, the OBtn caption and Dan from Tools.StrHin.
 */
using UnityEngine;
using UnityEngine.UI;

public class JiePanelView : MonoBehaviour
{
    public JiePanelManager JiePanelmanager;
    public Button BackBtn;//返回按钮
    public Button OBtn;//继续按钮
    public Text ShowTips;//管理员提示
    public Text NumTips;//问卷倒计时
    public Text Title;//标题
    public Text Dan;//弹出
    //初始化
    public void Init()
    {
        JiePanelmanager = gameObject.GetComponent<JiePanelManager>();
        FindUI();
        EventBind();
        // These writes need FindUI to have run first; ShowTips and NumTips are found but not
        // written here.
        Title.text = Tools.StrHin(74);
        // OBtn's caption is its child "Text", which has no field of its own.
        OBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(603);
        Dan.text = Tools.StrHin(108);
    }

    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        OBtn = transform.Find("Bg/OBtn").GetComponent<Button>();
        ShowTips = transform.Find("Bg/ShowTips").GetComponent<Text>();
        NumTips = transform.Find("Bg/NumTips").GetComponent<Text>();
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        Dan = transform.Find("Bg/Text").GetComponent<Text>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(JiePanelmanager.JiePanelctrl.Back);
        OBtn.onClick.AddListener(JiePanelmanager.JiePanelctrl.EnterOk);
    }
}
