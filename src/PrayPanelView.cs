/*
 * Finds the pray panel's price and name texts, statue image and the Bo-build, ad-build and back
 * buttons under Bg, then binds the three buttons to controller methods. EventBind reads the
 * controller from the sibling manager, so the controller must be added before Init. A missing
 * child path leaves Find with null, and the GetComponent call on it then throws.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrayPanelView : MonoBehaviour
{
    public PrayPanelManager PrayPanelmanager;
    public Text BoT;//价格
    public Text Name;//神像名
    public Image Gods;//神像
    public Button BoGo;//Bo建造
    public Button AdGo;//广告建造
    public Button BackBtn;//返回按钮

    //初始化
    public void Init()
    {
        PrayPanelmanager = gameObject.GetComponent<PrayPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BoT = transform.Find("Bg/BoT").GetComponent<Text>();
        Name = transform.Find("Bg/Name").GetComponent<Text>();
        Gods = transform.Find("Bg/Gods").GetComponent<Image>();
        BoGo = transform.Find("Bg/BoGo").GetComponent<Button>();
        AdGo = transform.Find("Bg/AdGo").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BoGo.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.BoGo);
        AdGo.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.AdGo);
        BackBtn.onClick.AddListener(PrayPanelmanager.PrayPanelctrl.Back);
    }
}
