/*
 * Finds the list container and back button under Bg, loads the EntItem prefab from Resources and
 * binds the back button to the controller. FindUI must run before EventBind.
 */
using UnityEngine;
using UnityEngine.UI;

public class EntPanelView : MonoBehaviour
{
    public EntPanelManager EntPanelmanager;
    public GameObject Content;//企业列表
    public GameObject Item;//企业Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        EntPanelmanager = gameObject.GetComponent<EntPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("EntItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(EntPanelmanager.EntPanelctrl.Back);
    }
}
