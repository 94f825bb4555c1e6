/*
 * Holds references to the equipment panel's widgets and binds its buttons. Init gets the
 * EquipPanelManager on the same object, FindUI resolves each child by a fixed path under Bg (or
 * under lvMax or Strong for their inner widgets), and EventBind routes the back, upgrade and
 * ad-upgrade buttons to the manager's EquipPanelctrl. The two prefabs come from Resources rather
 * than from the hierarchy.
 */
using UnityEngine;
using UnityEngine.UI;

public class EquipPanelView : MonoBehaviour
{
    public EquipPanelManager EquipPanelmanager;
    public Button BackBtn;//返回按钮
    public GameObject AContent;//装备容器
    public GameObject EquipItem;//装备Item预制体
    public Text NTip;//套装总等级
    public GameObject Ts;//选择提示
    public GameObject lvMax;//最大极限
    public Text AddDataText;//添加属性
    public GameObject StarContent;//星容器
    public GameObject Strong;//强化
    public Text NumberVealue;//当前属性值
    public Text Vealue;//下一级属性
    public Text RateTips;//成功率
    public Text IntBo;//强化费用
    public GameObject OStarContent;//当前星容器
    public GameObject PStarContent;//下级星容器
    public GameObject Xing;//星
    public Button IntensifyBtn;//强化按钮
    public Button AdEqu;//广告强化

    //初始化
    public void Init()
    {
        // The manager must already be on this GameObject; EventBind dereferences it and its
        // EquipPanelctrl, so the controller has to be assigned before Init runs.
        EquipPanelmanager = gameObject.GetComponent<EquipPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        // transform.Find returns null for a missing path, so a renamed child makes the
        // GetComponent or .gameObject on the same line throw.
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        AContent = transform.Find("Bg/AContent").gameObject;
        // Resources.Load returns null if no asset has this name, and the as cast then leaves the
        // field null.
        EquipItem = Resources.Load("EquipItem") as GameObject;
        NTip = transform.Find("Bg/NTip").GetComponent<Text>();
        Ts = transform.Find("Bg/Ts").gameObject;
        // 同强化界面：lvMax、Strong两组，各自的内容在其下面；未选装备时两组都关闭
        lvMax = transform.Find("Bg/lvMax").gameObject;
        // These lookups are relative to lvMax and Strong, so each parent must be found before its
        // children.
        AddDataText = lvMax.transform.Find("AddDataText").GetComponent<Text>();
        StarContent = lvMax.transform.Find("StarContent").gameObject;
        Strong = transform.Find("Bg/Strong").gameObject;
        NumberVealue = Strong.transform.Find("NumberVealue").GetComponent<Text>();
        Vealue = Strong.transform.Find("Vealue").GetComponent<Text>();
        RateTips = Strong.transform.Find("RateTips").GetComponent<Text>();
        IntBo = Strong.transform.Find("IntBo").GetComponent<Text>();
        OStarContent = Strong.transform.Find("OStarContent").gameObject;
        PStarContent = Strong.transform.Find("PStarContent").gameObject;
        IntensifyBtn = Strong.transform.Find("Intensify").GetComponent<Button>();
        AdEqu = Strong.transform.Find("AdEqu").GetComponent<Button>();
        // Both groups start hidden, so no upgrade details show until an item is chosen.
        lvMax.SetActive(false);
        Strong.SetActive(false);
        Xing = Resources.Load("XingItem") as GameObject;
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(EquipPanelmanager.EquipPanelctrl.Back);
        IntensifyBtn.onClick.AddListener(EquipPanelmanager.EquipPanelctrl.Intensify);
        AdEqu.onClick.AddListener(EquipPanelmanager.EquipPanelctrl.AdEqu);
    }
}
