/*
 * Controller that SleepPanelView's buttons call. It reads and writes the first archive entry, and
 * Sleep hands off to Wake through a one-second Invoke.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 休眠：显示生命和体力；睡觉时主界面隐藏(IsSleep(1))，生命、体力回满并存档，一秒后醒来主界面恢复(IsSleep(0))并关闭本界面。
/// </summary>
public class SleepPanelCtrl : MonoBehaviour
{
    public SleepPanelManager SleepPanelmanager;

    public void Init()
    {
        SleepPanelmanager = gameObject.GetComponent<SleepPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        SleepPanelmanager.SleepPanelview.Hp.text = a.Hp + " / " + a.MaxHp;
        SleepPanelmanager.SleepPanelview.Ep.text = a.PlayerPower + " / " + a.MaxPlayerPower;
    }

    //睡觉
    public void Sleep()
    {
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        a.Hp = a.MaxHp;
        a.PlayerPower = a.MaxPlayerPower;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(1);
        // Hiding the sleep button for that second blocks a second Sleep call until Wake shows it
        // again.
        SleepPanelmanager.SleepPanelview.SleepBtn.gameObject.SetActive(false);
        Refresh();
        // Invoke looks the method up by name, so this string must follow any rename of Wake.
        Invoke("Wake", 1f);
    }

    //醒来
    private void Wake()
    {
        SleepPanelmanager.SleepPanelview.SleepBtn.gameObject.SetActive(true);
        UiManager._Instance.MainPanelManager.MainPanelctrl.IsSleep(0);
        Back();
    }
}
