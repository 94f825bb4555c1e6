/*
 * Gets InventoryPanelManager from the same GameObject, finds two buttons and two texts under
 * "Bg/Image" and binds AdBtn and BoBtn to the controller methods of the same names.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryPanelView : MonoBehaviour
{
    public InventoryPanelManager InventoryPanelmanager;
    public Text Title;//仓库
    public Text Tips;//拖动生成
    public Button BackBtn;//返回按钮
    public GameObject Inventory;//仓库
    public GameObject Prop;//背包Item预制体
    public Button PileBtn;//一键堆叠按钮
    public Text Bo;//包背数
    public Text PileNum;//堆叠
    public Button AdBtn;//按钮界面
    public Button BoBtn;//背包界面

    //初始化
    public void Init()
    {
        InventoryPanelmanager = gameObject.GetComponent<InventoryPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        // FindUI assigns only AdBtn, BoBtn, Title and Bo; Tips, BackBtn, Inventory, Prop, PileBtn
        // and PileNum keep whatever the Inspector serialized.
        AdBtn = transform.Find("Bg/Image/AdBtn").GetComponent<Button>();
        BoBtn = transform.Find("Bg/Image/BoBtn").GetComponent<Button>();
        Title = transform.Find("Bg/Image/Title").GetComponent<Text>();
        Bo = transform.Find("Bg/Image/Bo").GetComponent<Text>();
    }

    //事件绑定
    public void EventBind()
    {
        AdBtn.onClick.AddListener(InventoryPanelmanager.InventoryPanelctrl.AdBtn);
        BoBtn.onClick.AddListener(InventoryPanelmanager.InventoryPanelctrl.BoBtn);
    }
}
