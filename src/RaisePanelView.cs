/*
 * Finds the feeding panel's time, stamina cost and name texts, the input and output icons and
 * counts, and the feed and back buttons under Bg. It then binds those buttons to the controller on
 * the sibling manager, so the manager must have added the controller before Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaisePanelView : MonoBehaviour
{
    public RaisePanelManager RaisePanelmanager;
    public Text Time;//时间（类内遮住UnityEngine.Time）
    public Text Ep;//消耗体力
    public Text Name;//名称
    public Image OutP;//产出道具
    public Image InP;//饲料道具
    public Text OutPNum;//产出数量
    public Text InPNum;//饲料数量
    public Button Raise;//喂养按钮
    public Button BackBtn;//返回按钮

    //初始化
    public void Init()
    {
        RaisePanelmanager = gameObject.GetComponent<RaisePanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Time = transform.Find("Bg/Time").GetComponent<Text>();
        Ep = transform.Find("Bg/Ep").GetComponent<Text>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        OutP = transform.Find("Bg/OutP").GetComponent<Image>();
        InP = transform.Find("Bg/InP").GetComponent<Image>();
        OutPNum = transform.Find("Bg/OutPNum").GetComponent<Text>();
        InPNum = transform.Find("Bg/InPNum").GetComponent<Text>();
        Raise = transform.Find("Bg/Raise").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        // The Raise field is the button; the listener is the controller's Raise method.
        Raise.onClick.AddListener(RaisePanelmanager.RaisePanelctrl.Raise);
        BackBtn.onClick.AddListener(RaisePanelmanager.RaisePanelctrl.Back);
    }
}
