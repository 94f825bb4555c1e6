/*
 * Finds the rebuild panel's controls, which are split between a repair group and an order group,
 * loads the material row prefab, and binds five buttons to the controller on the sibling manager.
 * Mode shows one group at a time; BuildName, Tips and BackBtn sit directly under Bg and are left
 * alone by it. Init needs the manager's controller and UiManager's main panel already in place,
 * because EventBind reads both.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReBuildPanelView : MonoBehaviour
{
    public ReBuildPanelManager ReBuildPanelmanager;
    public GameObject Rep;//修复组：标题、费用、材料、修复/追踪按钮
    public GameObject Ord;//订单组：图标、价格、Bo/广告按钮
    public Text Title;//修复/重建标题
    public Text BuildName;//建筑名
    public Image Icon;//建筑图标
    public Text Tips;//说明
    public Text Bo;//订单价格
    public Text Gold;//修复费用
    public GameObject Container;//材料容器
    public GameObject Item;//材料Item预制体
    public Button ReBuild;//修复/重建按钮
    public Button BoReb;//Bo建造
    public Button AdReb;//广告建造
    public Button RTr;//追踪材料
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        ReBuildPanelmanager = gameObject.GetComponent<ReBuildPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Rep = transform.Find("Bg/Rep").gameObject;
        Ord = transform.Find("Bg/Ord").gameObject;
        // Children found through Rep or Ord are shown and hidden along with their group by Mode.
        Title = Rep.transform.Find("Title").GetComponent<Text>();
        BuildName = transform.Find("Bg/BuildName").GetComponent<Text>();
        Icon = Ord.transform.Find("Icon").GetComponent<Image>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Bo = Ord.transform.Find("Bo").GetComponent<Text>();
        Gold = Rep.transform.Find("Gold").GetComponent<Text>();
        Container = Rep.transform.Find("Container").gameObject;
        // If no ReBuildItem asset exists, Resources.Load gives null.
        Item = Resources.Load("ReBuildItem") as GameObject;
        ReBuild = Rep.transform.Find("ReBuild").GetComponent<Button>();
        BoReb = Ord.transform.Find("BoReb").GetComponent<Button>();
        AdReb = Ord.transform.Find("AdReb").GetComponent<Button>();
        RTr = Rep.transform.Find("RTr").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //两种模式只显示一组：修复(Refresh)或订单(Refreshc)
    public void Mode(bool rep)
    {
        Rep.SetActive(rep);
        Ord.SetActive(!rep);
    }

    //事件绑定
    public void EventBind()
    {
        ReBuild.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.RepairOK);
        // Listeners fire in the order they were added, so RepairOK runs before the main panel
        // refresh on each click.
        ReBuild.onClick.AddListener(UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh);//修复之后：主界面指引检查与进度
        BoReb.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.BoReb);
        AdReb.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.AdReb);
        RTr.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.RTr);
        BackBtn.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.BackBtn);
    }
}
