/*
 * Drives the character info panel. Refresh fills in the name, the account, a
 * level/fame/friend-count line, the avatar and one letter-paper row per friend. The four gear
 * buttons cycle the equipped weapon, pet, mount and tool through the items the save owns. Each
 * cycle goes through Next, which writes the new id straight into AcctonArchive[0], refreshes the
 * main panel and saves the current account; the caller then updates only its own button. Init must
 * wire in the manager before Refresh can run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 角色信息界面：名字、账号、统计，好友列表(按好友等级用不同信纸)，头像按钮打开头像界面；武器/宠物/坐骑/工具按钮换装。
/// </summary>
public class AccoutDesPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by Init and null until then; OnEnable relies on that null.
    /// </summary>
    public AccoutDesPanelManager AccoutDesPanelmanager;

    public void Init()
    {
        AccoutDesPanelmanager = gameObject.GetComponent<AccoutDesPanelManager>();
    }

    //再次打开时刷新(第一次由View.Init刷新)
    void OnEnable()
    {
        // AddComponent on an active object calls OnEnable at once, before Init has set the
        // manager, so that first call is skipped here.
        if (AccoutDesPanelmanager != null)
        {
            Refresh();
        }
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

    //换装：cur换成已拥有(own)的下一个(循环)，刷新主界面(手上的武器/工具随之更换)并保存；没有已拥有的返回false
    bool Next(ref int cur, List<int> own)
    {
        if (own.Count == 0)
        {
            return false;
        }
        // IndexOf gives -1 when cur is not owned, so the first owned id is picked. Example: with
        // own {3,5,8} and cur 8, (2+1)%3 = 0 selects 3.
        cur = own[(own.IndexOf(cur) + 1) % own.Count];
        // The main panel is refreshed and the account saved before the caller updates its button
        // label.
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        Tools.UpdateAccount(DataManager._Instance.Curret);
        return true;
    }

    //武器
    public void Weapon()
    {
        Data d = UiManager._Instance.playerdata;
        // Only weapons with State 2 (owned) are offered; cur is passed by ref, so Next writes into
        // the archive entry itself.
        if (Next(ref d.AcctonArchive[0].Weapon, d.AcctonWeapon.FindAll(w => w.State == 2).ConvertAll(w => w.Id)))
        {
            AccoutDesPanelmanager.AccoutDesPanelview.Weapon.transform.Find("Text").GetComponent<Text>().text =
                Tools.StrHin(DataManager._Instance.weapon.Find(w => w.Id == d.AcctonArchive[0].Weapon).NameTX);
        }
    }

    //宠物：跟在身边
    public void Pet()
    {
        Data d = UiManager._Instance.playerdata;
        if (Next(ref d.AcctonArchive[0].Pet, d.AcctonPet.FindAll(p => p.State == 2).ConvertAll(p => p.Id)))
        {
            // PetJudge runs after the new pet id is already stored in the archive.
            Tools.PetJudge();
            AccoutDesPanelmanager.AccoutDesPanelview.Pet.transform.Find("Text").GetComponent<Text>().text =
                Tools.StrHin(DataManager._Instance.pet.Find(p => p.Id == d.AcctonArchive[0].Pet).NameTX);
        }
    }

    //坐骑：骑乘中则换上新坐骑
    public void Mount()
    {
        Data d = UiManager._Instance.playerdata;
        if (Next(ref d.AcctonArchive[0].Car, d.AcctonCar.FindAll(c => c.State == 2).ConvertAll(c => c.Id)))
        {
            Tools.PlayerHZ();
            AccoutDesPanelmanager.AccoutDesPanelview.Mount.transform.Find("Text").GetComponent<Text>().text =
                Tools.StrHin(DataManager._Instance.car.Find(c => c.Id == d.AcctonArchive[0].Car).NameTX);
        }
    }

    //工具：工具表没有名称，按钮显示图标(同主界面)
    public void Instrument()
    {
        Data d = UiManager._Instance.playerdata;
        // Tools are not filtered by State: every AcctonTool entry counts as owned.
        if (Next(ref d.AcctonArchive[0].Tool, d.AcctonTool.ConvertAll(t => t.Id)))
        {
            AccoutDesPanelmanager.AccoutDesPanelview.Instrument.GetComponent<Image>().sprite =
                Tools.PlayerAccoutIcon(DataManager._Instance.tool.Find(t => t.Id == d.AcctonArchive[0].Tool).IconId);
        }
    }

    public void Refresh()
    {
        AccoutDesPanelView view = AccoutDesPanelmanager.AccoutDesPanelview;
        // The character is always read from entry 0 of AcctonArchive.
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        view.Title.text = a.PlayerName;
        view.Hao.text = DataManager._Instance.Curret.Account;
        //统计：等级 名望 好友数
        view.Tj.text = a.LV + " / " + a.Mw + " / " + UiManager._Instance.playerdata.Frienddata.Count;
        view.IconBtn.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(a.Icon);
        // Old friend rows are removed before new ones are added under Xh.
        for (int i = 0; i < view.Xh.transform.childCount; i++)
        {
            Destroy(view.Xh.transform.GetChild(i).gameObject);
        }
        //好友：信纸按等级 1..7 -> Xxa..Xxg
        GameObject[] xx = { view.Xxa, view.Xxb, view.Xxc, view.Xxd, view.Xxe, view.Xxf, view.Xxg };
        for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)
        {
            FriendData f = UiManager._Instance.playerdata.Frienddata[i];
            // The level is clamped to 1..7 and shifted to an array index, so Lv 0 uses Xxa and Lv
            // 9 uses Xxg.
            GameObject m = Instantiate(xx[Mathf.Clamp(f.Lv, 1, 7) - 1], view.Xh.transform);
            m.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.FriendName(f.Id));
            m.transform.Find("Guan").GetComponent<Text>().text = f.Lv.ToString();
            m.transform.Find("Xin").GetComponent<Text>().text = f.Xin.ToString();
            m.transform.Find("Exp").GetComponent<Text>().text = f.Exp.ToString();
        }
    }
}
