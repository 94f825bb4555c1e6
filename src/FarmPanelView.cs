/*
 * Finds the farm panel's widgets by path under Bg, loads the seed row prefab from Resources, and
 * binds the gather and back buttons to FarmPanelctrl.
 */
using UnityEngine;
using UnityEngine.UI;

public class FarmPanelView : MonoBehaviour
{
    public FarmPanelManager FarmPanelmanager;
    public Text Tips;//作物与剩余时间
    public GameObject Content;//可种列表
    public GameObject Item;//种子Item预制体
    public Button GatherBtn;//收获
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        FarmPanelmanager = gameObject.GetComponent<FarmPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("FarmItem") as GameObject;
        GatherBtn = transform.Find("Bg/GatherBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        // FarmPanelctrl is read from the manager here, so the manager must have assigned it before
        // this Init runs.
        GatherBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.Gather);
        BackBtn.onClick.AddListener(FarmPanelmanager.FarmPanelctrl.Back);
    }
}
