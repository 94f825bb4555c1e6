/*
 * Finds the gacha panel's price text, result icon, result text and two buttons under Bg. It then
 * binds Go and Back to the controller held by the manager, so that controller must be assigned
 * before Init runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class NiuPanelView : MonoBehaviour
{
    public NiuPanelManager NiuPanelmanager;
    public Text Bo;//价格
    public Image Icon;//得到的道具
    public Text Tips;//得到的道具名
    public Button GoBtn;//扭蛋
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        NiuPanelmanager = gameObject.GetComponent<NiuPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Bo = transform.Find("Bg/Bo").GetComponent<Text>();
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        GoBtn = transform.Find("Bg/GoBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        GoBtn.onClick.AddListener(NiuPanelmanager.NiuPanelctrl.Go);
        BackBtn.onClick.AddListener(NiuPanelmanager.NiuPanelctrl.Back);
    }
}
