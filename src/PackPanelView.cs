/*
 * Finds the pack panel's widgets by fixed child paths under Bg, loads the item prefab from
 * Resources, and binds the back, gather and two shortcut buttons to the controller on the sibling
 * manager. Init needs that manager to already hold its controller, because EventBind reads it to
 * build the listeners.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackPanelView : MonoBehaviour
{
    public PackPanelManager PackPanelmanager;
    public Button BackBtn;//返回按钮
    public Button GatherBtn;//收集按钮
    public GameObject Content;//容器
    public GameObject PackItem;//道具Item预制体
    public Text Num;//格子数
    public Button SetA, SetB;//放入快捷栏A/B

    //初始化
    public void Init()
    {
        PackPanelmanager = gameObject.GetComponent<PackPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        GatherBtn = transform.Find("Bg/GatherBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        // If no PackItem asset exists, Resources.Load gives null and the as-cast leaves PackItem
        // null instead of throwing.
        PackItem = Resources.Load("PackItem") as GameObject;
        Num = transform.Find("Bg/Num").GetComponent<Text>();
        SetA = transform.Find("Bg/SetA").GetComponent<Button>();
        SetB = transform.Find("Bg/SetB").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Back);
        GatherBtn.onClick.AddListener(PackPanelmanager.PackPanelctrl.Gather);
        SetA.onClick.AddListener(PackPanelmanager.PackPanelctrl.SetA);
        SetB.onClick.AddListener(PackPanelmanager.PackPanelctrl.SetB);
    }
}
