/*
 * Shows one gift mail from a friend and settles it. Refresh finds the friend by id in the save's
 * friend list and sets the gift to the friend's level times 10, so a level 3 friend gives 30 gold.
 * Claiming adds that gold to the first archive and refreshes the main panel's numbers. Returning
 * gives no gold. Both paths then run Done.
 */
using UnityEngine;

/// <summary>
/// 一封信：好友寄来的金币(好友等级x10)，领取加到存档Gold，退回或删除不收；都处理掉这封信。
/// </summary>
public class MailPanelCtrl : MonoBehaviour
{
    public MailPanelManager MailPanelmanager;
    public FriendData friend;//寄信的好友
    public int Gold;//获赠金额

    public void Init()
    {
        MailPanelmanager = gameObject.GetComponent<MailPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh(int id)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            if (UiManager._Instance.playerdata.Frienddata[i].Id == id)
            {
                friend = UiManager._Instance.playerdata.Frienddata[i];
                Gold = friend.Lv * 10;
                MailPanelmanager.MailPanelview.HeadIcon.sprite = Tools.PlayerAccoutIcon(id);
                MailPanelmanager.MailPanelview.Name.text = Tools.StrHin(Tools.FriendName(id));
                MailPanelmanager.MailPanelview.MailText.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerName;
                MailPanelmanager.MailPanelview.Text.text = Tools.StrHin(692);
                MailPanelmanager.MailPanelview.MailGold.text = Gold + Tools.StrHin(106);
                // Stops at the first matching friend. If no id matches, friend and Gold keep
                // whatever values they held before.
                return;
            }
        }
    }

    //领取
    public void OnMail()
    {
        UiManager._Instance.playerdata.AcctonArchive[0].Gold += Gold;
        UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();
        Done();
    }

    //退回
    public void OffMail()
    {
        Done();
    }

    void Done()
    {
        // Done writes the friend's current level into Mail, saves the account, hides this panel
        // and asks the mail box controller to refresh.
        friend.Mail = friend.Lv;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Back();
        UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.Refresh();
    }
}
