/*
 * Sets up the gather panel's view. Init takes the GatherPanelManager on the same GameObject, then
 * FindUI looks up the back button, title and content holder under "Bg" and loads the GatherItem
 * prefab from Resources. Last, EventBind hooks the back button to the controller's Back.
 */
using UnityEngine;
using UnityEngine.UI;

public class GatherPanelView : MonoBehaviour
{
    public GatherPanelManager GatherPanelmanager;
    public Button BackBtn;//返回按钮
    public Text Title;//收集标题
    public GameObject Content;//容器
    public GameObject GatherItem;//收集Item预制体

    //初始化
    public void Init()
    {
        GatherPanelmanager = gameObject.GetComponent<GatherPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        GatherItem = Resources.Load("GatherItem")as GameObject;
        Title = transform.Find("Bg/Image/Text").GetComponent<Text>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(GatherPanelmanager.GatherPanelctrl.Back);
    }
}
