using UnityEngine;
using UnityEngine.UI;

public class ReBuildPanelView : MonoBehaviour
{
    public ReBuildPanelManager ReBuildPanelmanager;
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
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        BuildName = transform.Find("Bg/BuildName").GetComponent<Text>();
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Bo = transform.Find("Bg/Bo").GetComponent<Text>();
        Gold = transform.Find("Bg/Gold").GetComponent<Text>();
        Container = transform.Find("Bg/Container").gameObject;
        Item = Resources.Load("ReBuildItem") as GameObject;
        ReBuild = transform.Find("Bg/ReBuild").GetComponent<Button>();
        BoReb = transform.Find("Bg/BoReb").GetComponent<Button>();
        AdReb = transform.Find("Bg/AdReb").GetComponent<Button>();
        RTr = transform.Find("Bg/RTr").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        ReBuild.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.RepairOK);
        BoReb.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.BoReb);
        AdReb.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.AdReb);
        RTr.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.RTr);
        BackBtn.onClick.AddListener(ReBuildPanelmanager.ReBuildPanelctrl.BackBtn);
    }
}
