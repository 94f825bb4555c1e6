/*
 * Finds the station list container and the back button under Bg and loads the MetroItem prefab
 * from Resources. It binds Back to the controller through the manager, which must already hold
 * that controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class MetroPanelView : MonoBehaviour
{
    public MetroPanelManager MetroPanelmanager;
    public GameObject Content;//站列表
    public GameObject Item;//站Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        MetroPanelmanager = gameObject.GetComponent<MetroPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("MetroItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(MetroPanelmanager.MetroPanelctrl.Back);
    }
}
