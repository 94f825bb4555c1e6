/*
 * Sets up the mail detail view. FindUI finds the header, sender and body texts, the icon and three
 * action buttons under "Bg". EventBind writes the title and the three button captions from
 * Tools.StrHin, then binds the back and action buttons to MailPanelctrl. HeadIcon, MailText, Name,
 * Text and MailGold are only found here, not filled.
 */
using UnityEngine;
using UnityEngine.UI;

public class MailPanelView : MonoBehaviour
{
    public MailPanelManager MailPanelmanager;
    public Button BackBtn;//返回按钮

    public Text Title;//邮件
    public Image HeadIcon;//头像
    public Text MailText;//邮箱名称
    public Text Name;//发件人名字
    public Text Text;//邮件文本
    public Text MailGold;//获赠金额
    public Button ON;//领取按钮
    public Button OFF;//退回按钮
    public Button Del;//删除按钮

    //初始化
    public void Init()
    {
        MailPanelmanager = gameObject.GetComponent<MailPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        HeadIcon = transform.Find("Bg/HeadIcon").GetComponent<Image>();
        MailText = transform.Find("Bg/MailText").GetComponent<Text>();
        // The field named Text does not hide the type: GetComponent<Text> still names
        // UnityEngine.UI.Text, because a type argument is looked up only among types.
        Text = transform.Find("Bg/Text").GetComponent<Text>();
        ON = transform.Find("Bg/ON").GetComponent<Button>();
        OFF = transform.Find("Bg/OFF").GetComponent<Button>();
        Del = transform.Find("Bg/Del").GetComponent<Button>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        // MailGold reads from the child "Gold", not "MailGold".
        MailGold = transform.Find("Bg/Gold").GetComponent<Text>();
    }

    //事件绑定
    public void EventBind()
    {
        Title.text = Tools.StrHin(66);
        ON.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(625);
        OFF.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(577);
        Del.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(626);
        BackBtn.onClick.AddListener(MailPanelmanager.MailPanelctrl.Back);
        // ON calls OnMail on MailPanelctrl; OFF and Del both call OffMail, which drops the mail without its gold.
        ON.onClick.AddListener(MailPanelmanager.MailPanelctrl.OnMail);
        OFF.onClick.AddListener(MailPanelmanager.MailPanelctrl.OffMail);
        Del.onClick.AddListener(MailPanelmanager.MailPanelctrl.OffMail);
    }
}
