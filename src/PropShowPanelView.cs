/*
 * Finds the prop detail texts, icon and back button under Bg and binds the back button to the
 * controller. The sibling manager must already hold that controller when Init runs, since
 * EventBind reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PropShowPanelView : MonoBehaviour
{
    public PropShowPanelManager PropShowPanelmanager;
    public Text Name;//道具名
    public Text Type;//类型
    public Text Des;//描述
    public Image Icon;//图标
    public Button BackBtn;//返回按钮

    //初始化
    public void Init()
    {
        PropShowPanelmanager = gameObject.GetComponent<PropShowPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Type = transform.Find("Bg/Type").GetComponent<Text>();
        Des = transform.Find("Bg/Des").GetComponent<Text>();
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PropShowPanelmanager.PropShowPanelctrl.Back);
    }
}
