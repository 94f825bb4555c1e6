/*
 * Labels and clears the highlight of one Content child per wmap row. Every Content child becomes a
 * button that records its own name on WMapPanelCtrl and calls Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class WMapPanelView : MonoBehaviour
{
    public WMapPanelManager WMapPanelmanager;
    public GameObject ShowMap;//选中地图（Name、Res）
    public GameObject Content;//地图容器，子物体以场景名命名
    public Button Fei;//传送按钮
    public Button BackBtn;//返回按钮

    //初始化
    public void Init()
    {
        WMapPanelmanager = gameObject.GetComponent<WMapPanelManager>();
        FindUI();
        EventBind();
        // OnEnable already ran inside AddComponent while the manager was unset, so the first
        // NowPlayer call is made here explicitly. Later openings reach it through OnEnable.
        OnEnable();
    }

    //每次打开标出当前地图
    void OnEnable()
    {
        if (WMapPanelmanager)
            WMapPanelmanager.WMapPanelctrl.NowPlayer();
    }

    //查找UI
    public void FindUI()
    {
        ShowMap = transform.Find("Bg/ShowMap").gameObject;
        Content = transform.Find("Bg/Content").gameObject;
        // 每个wmap行一个地图项，以场景名命名，Image为当前地图高亮
        for (int i = 0; i < DataManager._Instance.wmap.Count; i++)
        {
            // Find returns null when no child has this scene name, so each MapName needs a
            // matching child under Content.
            Transform m = Content.transform.Find(DataManager._Instance.wmap[i].MapName);
            m.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.wmap[i].NameTX);
            m.Find("Image").GetComponent<Image>().color = Color.clear;
        }
        Fei = transform.Find("Bg/Fei").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        // 点地图项：选中该地图并显示名称和说明
        for (int i = 0; i < Content.transform.childCount; i++)
        {
            // n is a fresh local on each iteration, so every closure keeps its own child's name.
            string n = Content.transform.GetChild(i).name;
            Content.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(() => { WMapPanelmanager.WMapPanelctrl.MapName = n; WMapPanelmanager.WMapPanelctrl.Show(); });
        }
        Fei.onClick.AddListener(WMapPanelmanager.WMapPanelctrl.Fei);
        BackBtn.onClick.AddListener(WMapPanelmanager.WMapPanelctrl.Back);
    }
}
