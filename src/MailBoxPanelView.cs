/*
 * Gets MailBoxPanelManager from the same GameObject, finds the back button, title, tips and mail
 * holder, and loads the MailItem prefab. It then binds BackBtn to the controller's Back.
 */
using UnityEngine;
using UnityEngine.UI;
public class MailBoxPanelView : MonoBehaviour
{
    public MailBoxPanelManager MailBoxPanelmanager;
    public Text Title;//邮箱
    public GameObject MailBox;//邮件盒
    public GameObject Mail;
    public Button BackBtn;//返回按钮
    public Text Tips;//提示

    //初始化
    public void Init()
    {
        MailBoxPanelmanager = gameObject.GetComponent<MailBoxPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        // The naming is crossed: MailBox is the scene child "Bg/Mail", while the field Mail holds
        // the MailItem prefab.
        MailBox = transform.Find("Bg/Mail").gameObject;
        Mail = Resources.Load("MailItem") as GameObject;
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Tips.text = Tools.StrHin(690);
    }

    //事件绑定
    public void EventBind()
    {
        Title.text = Tools.StrHin(65); 
        BackBtn.onClick.AddListener(MailBoxPanelmanager.MailBoxPanelctrl.Back);
    }
}
