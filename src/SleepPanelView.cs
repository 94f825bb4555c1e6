/*
 * Looks up the two stat texts and two buttons under Bg and wires the buttons to SleepPanelCtrl. Hp
 * and Ep are filled by the controller's Refresh, not here.
 */
using UnityEngine;
using UnityEngine.UI;

public class SleepPanelView : MonoBehaviour
{
    public SleepPanelManager SleepPanelmanager;
    public Text Hp;//生命
    public Text Ep;//体力
    public Button SleepBtn;//睡觉
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        SleepPanelmanager = gameObject.GetComponent<SleepPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Hp = transform.Find("Bg/Hp").GetComponent<Text>();
        Ep = transform.Find("Bg/Ep").GetComponent<Text>();
        SleepBtn = transform.Find("Bg/SleepBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        // SleepPanelctrl must already be stored on the manager, which SleepPanelManager.Init does
        // before calling this Init.
        SleepBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.Sleep);
        BackBtn.onClick.AddListener(SleepPanelmanager.SleepPanelctrl.Back);
    }
}
