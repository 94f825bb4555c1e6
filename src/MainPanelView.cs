using UnityEngine;
using UnityEngine.UI;

public class MainPanelView : MonoBehaviour
{
    public MainPanelManager MainPanelmanager;
    public Button BuildBtn;//建筑
    public Button RenewBtn;//重生
    public Button SetBtn;//设置按钮
    public Button Talent;//天赋
    public Button WMap;//世界地图按钮
    public Button InventoryBtn;//仓库按钮
    public Text Food;//食物
    public Text Ore;//矿石
    public Text Wood;//木材
    public Text Goldc;//金币
    public Text Crystal;//晶体
    public GameObject Ground;//地面层
    public Button SpinBtn;//自旋
    public Button Architecture;//建造
    public Button PlayerBtn;//人物
    public Button Pack;//包裹
    public Text DiaTi;//钻石体力
    public Text DiaTp;//钻石体力
    public Text DiaTe;//钻石体力
    public Text PackFull;
    public GameObject ObjBtnBox;//建筑按钮Box
    public GameObject BodyBtnItem;//建筑物按钮预制体
    public GameObject Joystick;
    public Button SailT;
    public Button Tool;
    public Button Shortcut_A;
    public Button Shortcut_B;
    public Text Lv;
    public Text Fps;
    public Text Name;
    public Image Exp;
    public Image MapName;
    public Slider Hp;
    public Slider Ep;
    public Image ToolProp;
    public Image NJ;
    public Button Ride;
    public Button EquipBtn;
    public Button SkillBtn;
    public Text QDText;

    public Text HpShow;
    public Text EpShow;
    public Text HpNumShow;
    public Text EpNumShow;
    public GameObject Shouz; 
    public GameObject SailBtn;
    public GameObject MailBtn;
    public Button SailL;
    public Button SailR;
    public Button SailP;

    public Button Track;
    public Image TraBg;

    public Text ZzTitle;
    public Text ZzPa;
    public Text ZzPb;
    public Text ZzPc;
    public Text ZzPd;
    public Text ZzPe;
    public Text ZzPf;
    public Button DAsleep;

    public Text Bo;
    public RectTransform BoBg;

    public Button NpBtn;
    public Button BuBtn;
    public Button OpBtn;
    public Image OpIcon;
    public Button PpBtn;

    public Text MPpN;
    public Text NPpN;
    public Text BuBo;
    public Text BuGo;
    public Text PpBo;
    public Text Gold;
    public Text Cargo;
    public Slider Rp;
    public Button Mcsj;
    public Button Mcdx;
    public GameObject Zy;

    public Image Bhd;
    public Image Phd;
    //初始化
    public void Init()
    {
        MainPanelmanager = gameObject.GetComponent<MainPanelManager>();
        FindUI();
        EventBind();
        // These controller calls run after FindUI and EventBind, because they write to the labels
        // and buttons just found.
        MainPanelmanager.MainPanelctrl.BuBo();
        MainPanelmanager.MainPanelctrl.PpBo();
        MainPanelmanager.MainPanelctrl.OpBo();
        MainPanelmanager.MainPanelctrl.Npp();
        // ObjBtnBox starts hidden, and ShowBtn runs afterwards.
        ObjBtnBox.gameObject.SetActive(false);
        MainPanelmanager.MainPanelctrl.ShowBtn();
        // Reads the first save slot. AcctonArchive must hold at least one entry, or indexing
        // throws.
        Name.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerName;
        
    }

    //查找UI
    public void FindUI()
    {
        NpBtn = transform.Find("Bg/Np").GetComponent<Button>();
        BuBtn = transform.Find("Bg/Bu").GetComponent<Button>();
        OpBtn = transform.Find("Bg/Op").GetComponent<Button>();
        PpBtn = transform.Find("Bg/Pp").GetComponent<Button>();
        // Bo and BoBg share the "Bg/Gbg/Bg" node. BoBg is its RectTransform and Bo is its child
        // label.
        Bo = transform.Find("Bg/Gbg/Bg/Bo").GetComponent<Text>();
        BoBg = transform.Find("Bg/Gbg/Bg").GetComponent<RectTransform>();
        MPpN = transform.Find("Bg/Cbg/Mpp").GetComponent<Text>();
        NPpN = transform.Find("Bg/Cbg/Npp").GetComponent<Text>();
        Cargo =  transform.Find("Bg/Cbg/Text").GetComponent<Text>();
        Rp = transform.Find("Bg/Rp").GetComponent<Slider>();
        // OpIcon, BuGo, BuBo, PpBo, Bhd and Phd are children of the buttons found above, so those
        // buttons must be assigned first.
        OpIcon = OpBtn.transform.Find("Icon").GetComponent<Image>();
        BuGo = BuBtn.transform.Find("Tips").GetComponent<Text>();
        BuBo = BuBtn.transform.Find("Bo").GetComponent<Text>();
        PpBo = PpBtn.transform.Find("Bo").GetComponent<Text>();
        Bhd = BuBtn.transform.Find("Ps").GetComponent<Image>();
        Phd = PpBtn.transform.Find("Ps").GetComponent<Image>();
        DAsleep = transform.Find("Bg/DAsleep").GetComponent<Button>();
        Mcsj  =  transform.Find("Bg/Sj").GetComponent<Button>();
        Mcdx = transform.Find("Bg/Dx").GetComponent<Button>();
        SetBtn = transform.Find("Bg/SetBtn").GetComponent<Button>();
        PlayerBtn = transform.Find("Bg/PlayerBtn").GetComponent<Button>();
        // Ground is searched across the whole scene, and GameObject.Find only returns active
        // objects. If none is active it returns null, and .gameObject then throws.
        Ground = GameObject.Find("Ground").gameObject;
        ObjBtnBox = transform.Find("Bg/ObjBtnBox").gameObject;
        BodyBtnItem = Resources.Load("BodyBtnItem") as GameObject;
        Name = transform.Find("Bg/Name/Name").GetComponent<Text>();
        QDText = transform.Find("Bg/QDText").GetComponent<Text>();
        // QDText gets its localized caption here during lookup rather than in EventBind.
        QDText.text = Tools.StrHin(15000);
        Shouz = transform.Find("Bg/Shouz").gameObject;
        Zy = transform.Find("Bg/Zy").gameObject;
    }

    //查找背包UI
    public void ChaneUI()
    {
        // ChaneUI is separate from FindUI and only assigns ToolProp. Call it before anything reads
        // ToolProp, and only once "Bg/SailBtn/SaT/TP" exists.
        ToolProp = transform.Find("Bg/SailBtn/SaT/TP").GetComponent<Image>();
    }

    //事件绑定
    public void EventBind()
    {
        NpBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Np);
        BuBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.BuT);
        OpBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Op);
        // The Pp button calls NpcMax, not a method named after Pp.
        PpBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.NpcMax);
        DAsleep.onClick.AddListener(MainPanelmanager.MainPanelctrl.Diary);
        Mcsj.onClick.AddListener(MainPanelmanager.MainPanelctrl.Mcsj);
        Mcdx.onClick.AddListener(MainPanelmanager.MainPanelctrl.Mcdx);
        PlayerBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Ach);
        SetBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Set);
    }


    /// <summary>
    /// Starts true, and nothing in this class changes it.
    /// </summary>
    public bool isMouseDown = true;
}
