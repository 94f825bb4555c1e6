/*
 * Finds the storage panel's widgets by path under Bg, loads the row prefab BoxItem from Resources
 * and binds the back button to the controller. FindUI must run before EventBind, since the binding
 * uses the button it finds.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxPanelView : MonoBehaviour
{
    public BoxPanelManager BoxPanelmanager;
    public Button BackBtn;//返回按钮
    public GameObject Content;//容器
    public GameObject BoxItem;//仓储Item预制体
    public Text Num;//存量

    //初始化
    public void Init()
    {
        BoxPanelmanager = gameObject.GetComponent<BoxPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        BoxItem = Resources.Load("BoxItem") as GameObject;
        Num = transform.Find("Bg/Num").GetComponent<Text>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(BoxPanelmanager.BoxPanelctrl.Back);
    }
}
