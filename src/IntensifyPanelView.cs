/*
 * Builds the view of the intensify panel. FindUI resolves the equipment slot, the
 * optional-equipment list, the lvMax block and the Strong block with their texts and star
 * containers, loads four prefabs from Resources and writes two fixed labels from Tools.StrHin.
 * EventBind then ties BackBatn, IntensifyBtn and SelectBtn to the controller's Back, Intensify and
 * EquipRefresh. Init runs the steps in that order, since EventBind reads both the found buttons
 * and the manager's controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class IntensifyPanelView : MonoBehaviour
{
    public IntensifyPanelManager IntensifyPanelmanager;
    public Button BackBatn;//返回按钮
    public Button SelectBtn;//选择按钮
    public Image Equip;//装备
    public GameObject OptionalEquip;//可选装备
    public GameObject Content;//容器
    public GameObject IntensifyItem;//强化Item预制体
    public GameObject PropContent;//属性容器
    public GameObject StarContent;//星容器
    public GameObject OStarContent;//当前星容器
    public GameObject PStarContent;//下级星容器
    public GameObject lvMax;//最大极限
    public Text AddDataText;//添加属性
    public GameObject Strong;//强化
    public Text NumberVealue;//当前属性值
    public Text Vealue;//下一级属性
    public Text Ep;//消耗体力
    public Text RateTips;//成功率
    public Button IntensifyBtn;//确定按钮

    public GameObject ShowItem;//显示Item
    public GameObject Grid;//容器
    public GameObject Xing;//星
    //初始化
    public void Init()
    {
        IntensifyPanelmanager = gameObject.GetComponent<IntensifyPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BackBatn = transform.Find("Bg/BackBatn").GetComponent<Button>();
        SelectBtn = transform.Find("Bg/SelectBtn").GetComponent<Button>();
        Equip = transform.Find("Bg/Equip").GetComponent<Image>();
        OptionalEquip = transform.Find("Bg/OptionalEquip").gameObject;
        // Content sits inside OptionalEquip, so OptionalEquip must be found first; the same holds
        // for the children of lvMax and Strong below.
        Content = OptionalEquip.transform.Find("Scroll View/Viewport/Content").gameObject;
        IntensifyItem = Resources.Load("IntensifyItem") as GameObject;
        lvMax = transform.Find("Bg/lvMax").gameObject;
        AddDataText = lvMax.transform.Find("AddDataText").GetComponent<Text>();
        // The label written is the child "Text" of AddDataText, not AddDataText's own text.
        AddDataText.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(777);
        Strong = transform.Find("Bg/Strong").gameObject;
        Strong.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(776);
        NumberVealue = Strong.transform.Find("Present/NumberVealue").GetComponent<Text>();
        // Vealue comes from the child named "Value" under NextLevel, while NumberVealue comes from
        // Present; the field spelling differs from the path.
        Vealue = Strong.transform.Find("NextLevel/Value").GetComponent<Text>();
        Ep = Strong.transform.Find("Ep").GetComponent<Text>();
        IntensifyBtn = Strong.transform.Find("IntensifyBtn").GetComponent<Button>();
        RateTips = Strong.transform.Find("Tips").GetComponent<Text>();
        PropContent = Strong.transform.Find("Scroll View/Viewport/Content").gameObject;

        ShowItem = Resources.Load("ShowItem") as GameObject;
        Grid = Resources.Load("Grid") as GameObject;
        Xing = Resources.Load("XingItem") as GameObject;
        StarContent = lvMax.transform.Find("StarScroll/Viewport/Content").gameObject;
        OStarContent = Strong.transform.Find("Present/OStar/Viewport/Content").gameObject;
        PStarContent = Strong.transform.Find("NextLevel/PStar/Viewport/Content").gameObject;
    }

    //事件绑定
    public void EventBind()
    {
        BackBatn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.Back);
        IntensifyBtn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.Intensify);
        SelectBtn.onClick.AddListener(IntensifyPanelmanager.IntensifyPanelctrl.EquipRefresh);
    }
}
