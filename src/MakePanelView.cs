/*
 * Finds the workshop panel's widgets by fixed child paths under Bg and binds its buttons to the
 * controller. The Make, Gather and Back buttons call the controller through the manager, so the
 * manager must already hold the controller when Init runs. The list item prefab is loaded from
 * Resources under the name MakeItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakePanelView : MonoBehaviour
{
    public MakePanelManager MakePanelmanager;
    public GameObject List;//配方页
    public GameObject Content;//产品列表
    public GameObject Item;//产品Item预制体
    public Text Tips;//选中产品的材料与时间
    public Button MakeBtn;//生产
    public GameObject Order;//订单页
    public Text Name;//产品
    public Image Icon;
    public Text Time;//剩余时间
    public Button GatherBtn;//收取
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        MakePanelmanager = gameObject.GetComponent<MakePanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        // The recipe page (List) and the order page (Order) are sibling objects that the
        // controller switches between.
        List = transform.Find("Bg/List").gameObject;
        Content = transform.Find("Bg/List/Content").gameObject;
        Item = Resources.Load("MakeItem") as GameObject;
        Tips = transform.Find("Bg/List/Tips").GetComponent<Text>();
        MakeBtn = transform.Find("Bg/List/MakeBtn").GetComponent<Button>();
        Order = transform.Find("Bg/Order").gameObject;
        Name = transform.Find("Bg/Order/Name").GetComponent<Text>();
        Icon = transform.Find("Bg/Order/Icon").GetComponent<Image>();
        Time = transform.Find("Bg/Order/Time").GetComponent<Text>();
        GatherBtn = transform.Find("Bg/Order/GatherBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        MakeBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Making);
        GatherBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Gather);
        BackBtn.onClick.AddListener(MakePanelmanager.MakePanelctrl.Back);
    }
}
