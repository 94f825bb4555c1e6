/*
 * Finds the request panel's dish icon, dish text, reward text and two buttons under Bg. It then
 * binds Give and Back to the controller held by the manager, which must be assigned before Init
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NpcRequirePanelView : MonoBehaviour
{
    public NpcRequirePanelManager NpcRequirePanelmanager;
    public Image Icon;//要的菜
    public Text Tips;//菜名与数量
    public Text Bo;//报酬
    public Button GiveBtn;//交出
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        NpcRequirePanelmanager = gameObject.GetComponent<NpcRequirePanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Bo = transform.Find("Bg/Bo").GetComponent<Text>();
        GiveBtn = transform.Find("Bg/GiveBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        GiveBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.Give);
        BackBtn.onClick.AddListener(NpcRequirePanelmanager.NpcRequirePanelctrl.Back);
    }
}
