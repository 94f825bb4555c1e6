/*
 * Init gets HeadPanelManager from the same GameObject, finds the head icon and back button, loads
 * the HeadPanelItem prefab from Resources and binds Back to the controller. Only after that does
 * it call the controller's Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class HeadPanelView : MonoBehaviour
{
    public HeadPanelManager HeadPanelmanager;
    public GameObject HeadIcon;//头像
    public Button Back;//返回
    public GameObject HeadPanelItem;//头像Item预制体

    //初始化
    public void Init()
    {
        HeadPanelmanager = gameObject.GetComponent<HeadPanelManager>();
        FindUI();
        EventBind();
        HeadPanelmanager.HeadPanelctrl.Refresh();
    }

    //查找UI
    public void FindUI()
    {
        HeadIcon = transform.Find("Bg/HeadIcon").gameObject;
        Back = transform.Find("Bg/Back").GetComponent<Button>();
        HeadPanelItem = Resources.Load("HeadPanelItem")as GameObject;
    }

    //事件绑定
    public void EventBind()
    {
        Back.onClick.AddListener(HeadPanelmanager.HeadPanelctrl.Back);
    }
}
