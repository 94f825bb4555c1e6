/*
 * Each Refresh rebuilds the mail list with one row per saved friend whose Mail is below Lv.
 * Clicking a row initialises the mail panel and refreshes it for that friend's id.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 邮局：好友每升一级寄来一封信(FriendData.Mail小于Lv)，点击信件打开邮件界面。
/// </summary>
public class MailBoxPanelCtrl : MonoBehaviour
{
    public MailBoxPanelManager MailBoxPanelmanager;
    public GameObject go;//邮局

    public void Init()
    {
        MailBoxPanelmanager = gameObject.GetComponent<MailBoxPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        GameObject box = MailBoxPanelmanager.MailBoxPanelview.MailBox;
        for (int i = 0; i < box.transform.childCount; i++)
        {
            Destroy(box.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            FriendData f = UiManager._Instance.playerdata.Frienddata[i];
            // Mail equal to or above Lv means no unread letter; for example, Mail 2 with Lv 3 gets
            // a row, but Mail 3 with Lv 3 does not.
            if (f.Mail >= f.Lv)
            {
                continue;
            }
            int id = f.Id;
            GameObject m = Instantiate(MailBoxPanelmanager.MailBoxPanelview.Mail, box.transform);
            m.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.FriendName(id));
            m.GetComponent<Button>().onClick.AddListener(() =>
            {
                // Initialises the mail panel first, then refreshes it through MailPanelManager for
                // this id.
                UiManager._Instance.InitMailPanel();
                UiManager._Instance.MailPanelManager.MailPanelctrl.Refresh(id);
            });
        }
    }
}
