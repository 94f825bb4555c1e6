using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 角色信息界面：名字、账号、统计，好友列表(按好友等级用不同信纸)，头像按钮打开头像界面。
/// </summary>
public class AccoutDesPanelCtrl : MonoBehaviour
{
    public AccoutDesPanelManager AccoutDesPanelmanager;

    public void Init()
    {
        AccoutDesPanelmanager = gameObject.GetComponent<AccoutDesPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    //头像按钮
    public void IconBtn()
    {
        UiManager._Instance.InitHeadPanel();
        UiManager._Instance.HeadPanelManager.HeadPanelctrl.Refresh();
    }

    public void Refresh()
    {
        AccoutDesPanelView view = AccoutDesPanelmanager.AccoutDesPanelview;
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        view.Title.text = a.PlayerName;
        view.Hao.text = DataManager._Instance.Curret.Account;
        //统计：等级 名望 好友数
        view.Tj.text = a.LV + " / " + a.Mw + " / " + UiManager._Instance.playerdata.Frienddata.Count;
        view.IconBtn.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(a.Icon);
        for (int i = 0; i < view.Xh.transform.childCount; i++)
        {
            Destroy(view.Xh.transform.GetChild(i).gameObject);
        }
        //好友：信纸按等级 1..7 -> Xxa..Xxg
        GameObject[] xx = { view.Xxa, view.Xxb, view.Xxc, view.Xxd, view.Xxe, view.Xxf, view.Xxg };
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            FriendData f = UiManager._Instance.playerdata.Frienddata[i];
            GameObject m = Instantiate(xx[Mathf.Clamp(f.Lv, 1, 7) - 1], view.Xh.transform);
            m.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.FriendName(f.Id));
            m.transform.Find("Guan").GetComponent<Text>().text = f.Lv.ToString();
            m.transform.Find("Xin").GetComponent<Text>().text = f.Xin.ToString();
            m.transform.Find("Exp").GetComponent<Text>().text = f.Exp.ToString();
        }
    }
}
