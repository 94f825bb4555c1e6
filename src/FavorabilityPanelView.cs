/*
 * Looks up the affinity panel's title, level, experience and list widgets under Bg, loads the
 * requirement row prefab from Resources, and binds the back button to the controller's Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class FavorabilityPanelView : MonoBehaviour
{
    public FavorabilityPanelManager FavorabilityPanelmanager;
    public Text Title;//好友名称
    public Text Lv;//好感等级
    public Text Exp;//好感经验
    public GameObject Content;//好感要求列表
    public GameObject Item;//要求Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        FavorabilityPanelmanager = gameObject.GetComponent<FavorabilityPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        Lv = transform.Find("Bg/Lv").GetComponent<Text>();
        Exp = transform.Find("Bg/Exp").GetComponent<Text>();
        Content = transform.Find("Bg/Content").gameObject;
        // Stays null if no Resources asset has this name.
        Item = Resources.Load("FavorabilityItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(FavorabilityPanelmanager.FavorabilityPanelctrl.Back);
    }
}
