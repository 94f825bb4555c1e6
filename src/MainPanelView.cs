/*
 * Builds the main game HUD. FindUI resolves several dozen buttons, texts, sliders and images under
 * "Bg", loads the BodyBtnItem prefab, finds the scene object "Ground" and hides the groups that
 * start closed. EventBind adds listeners to every Button field except RenewBtn, mostly routing
 * them to MainPanelctrl methods. Init runs FindUI, then EventBind, then calls four controller
 * methods, hides ObjBtnBox, calls ShowBtn, writes the player name and calls Joystick, so each
 * later step relies on fields the earlier ones set. ChaneUI later moves the ToolProp reference to
 * another image.
 */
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
        // GetComponent returns null when no MainPanelManager sits on this GameObject, and the
        // first controller call in EventBind would then fail.
        MainPanelmanager = gameObject.GetComponent<MainPanelManager>();
        FindUI();
        EventBind();
        // The four calls and ShowBtn come after FindUI and EventBind, so any field they read is
        // already set.
        MainPanelmanager.MainPanelctrl.BuBo();
        MainPanelmanager.MainPanelctrl.PpBo();
        MainPanelmanager.MainPanelctrl.OpBo();
        MainPanelmanager.MainPanelctrl.Npp();
        ObjBtnBox.gameObject.SetActive(false);
        MainPanelmanager.MainPanelctrl.ShowBtn();
        // Takes the name from the first AcctonArchive entry, so that entry must exist by the time
        // Init runs.
        Name.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerName;
        // 摇杆接到玩家移动上(原在编辑器中)
        MainPanelmanager.MainPanelctrl.Joystick();
        
    }

    //查找UI
    public void FindUI()
    {
        // FindUI overwrites these serialized fields with lookups by path, so Inspector assignments
        // to them are replaced; RenewBtn, Goldc, HpShow and EpShow are not looked up and keep
        // their Inspector values.
        NpBtn = transform.Find("Bg/Np").GetComponent<Button>();
        BuBtn = transform.Find("Bg/Bu").GetComponent<Button>();
        OpBtn = transform.Find("Bg/Op").GetComponent<Button>();
        PpBtn = transform.Find("Bg/Pp").GetComponent<Button>();
        // Bo is the text child of the same "Bg/Gbg/Bg" object whose RectTransform is kept as BoBg.
        Bo = transform.Find("Bg/Gbg/Bg/Bo").GetComponent<Text>();
        BoBg = transform.Find("Bg/Gbg/Bg").GetComponent<RectTransform>();
        MPpN = transform.Find("Bg/Cbg/Mpp").GetComponent<Text>();
        NPpN = transform.Find("Bg/Cbg/Npp").GetComponent<Text>();
        Cargo =  transform.Find("Bg/Cbg/Text").GetComponent<Text>();
        Rp = transform.Find("Bg/Rp").GetComponent<Slider>();
        // OpIcon, BuGo, BuBo, PpBo, Bhd and Phd are children of the Op, Bu and Pp buttons, so
        // those buttons are found first; Bu and Pp each have their own "Bo" and "Ps" child.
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
        // Unlike the other lookups, GameObject.Find searches the whole scene by name and returns
        // only active objects, so "Ground" must be active when FindUI runs; the trailing
        // .gameObject returns the same object.
        Ground = GameObject.Find("Ground").gameObject;
        ObjBtnBox = transform.Find("Bg/ObjBtnBox").gameObject;
        BodyBtnItem = Resources.Load("BodyBtnItem") as GameObject;
        Name = transform.Find("Bg/Name/Name").GetComponent<Text>();
        QDText = transform.Find("Bg/QDText").GetComponent<Text>();
        QDText.text = Tools.StrHin(15000);
        Shouz = transform.Find("Bg/Shouz").gameObject;
        Zy = transform.Find("Bg/Zy").gameObject;
        Zy.SetActive(false);//指针、点击进度条开始时隐藏
        Rp.gameObject.SetActive(false);
        // 以下原在编辑器中赋值
        BuildBtn = transform.Find("Bg/BuildBtn").GetComponent<Button>();
        Architecture = transform.Find("Bg/Architecture").GetComponent<Button>();
        Talent = transform.Find("Bg/Talent").GetComponent<Button>();
        WMap = transform.Find("Bg/WMap").GetComponent<Button>();
        InventoryBtn = transform.Find("Bg/InventoryBtn").GetComponent<Button>();
        SpinBtn = transform.Find("Bg/SpinBtn").GetComponent<Button>();
        Pack = transform.Find("Bg/Pack").GetComponent<Button>();
        EquipBtn = transform.Find("Bg/EquipBtn").GetComponent<Button>();
        Food = transform.Find("Bg/Food").GetComponent<Text>();
        Ore = transform.Find("Bg/Ore").GetComponent<Text>();
        Wood = transform.Find("Bg/Wood").GetComponent<Text>();
        Gold = transform.Find("Bg/Gold").GetComponent<Text>();
        Crystal = transform.Find("Bg/Crystal").GetComponent<Text>();
        DiaTi = transform.Find("Bg/DiaTi").GetComponent<Text>();
        DiaTp = transform.Find("Bg/DiaTp").GetComponent<Text>();
        DiaTe = transform.Find("Bg/DiaTe").GetComponent<Text>();
        PackFull = transform.Find("Bg/PackFull").GetComponent<Text>();
        Joystick = transform.Find("Bg/Joystick").gameObject;
        Tool = transform.Find("Bg/Tool").GetComponent<Button>();
        // Running FindUI again after ChaneUI resets ToolProp to this TP image on the Tool button.
        ToolProp = Tool.transform.Find("TP").GetComponent<Image>();
        Shortcut_A = transform.Find("Bg/Shortcut_A").GetComponent<Button>();
        Shortcut_B = transform.Find("Bg/Shortcut_B").GetComponent<Button>();
        Lv = transform.Find("Bg/Lv").GetComponent<Text>();
        Fps = transform.Find("Bg/Fps").GetComponent<Text>();
        Exp = transform.Find("Bg/Exp").GetComponent<Image>();
        MapName = transform.Find("Bg/MapName").GetComponent<Image>();
        Hp = transform.Find("Bg/Hp").GetComponent<Slider>();
        Ep = transform.Find("Bg/Ep").GetComponent<Slider>();
        HpNumShow = transform.Find("Bg/HpNumShow").GetComponent<Text>();
        EpNumShow = transform.Find("Bg/EpNumShow").GetComponent<Text>();
        NJ = transform.Find("Bg/NJ").GetComponent<Image>();
        Ride = transform.Find("Bg/Ride").GetComponent<Button>();
        SkillBtn = transform.Find("Bg/SkillBtn").GetComponent<Button>();
        MailBtn = transform.Find("Bg/MailBtn").gameObject;
        // 航海按钮组，上船（Tools.MaSail）时才显示
        SailBtn = transform.Find("Bg/SailBtn").gameObject;
        // The three sail buttons live inside SailBtn, which is hidden right after; their
        // references stay valid while it is hidden, and EventBind still adds their listeners.
        SailL = SailBtn.transform.Find("SailL").GetComponent<Button>();
        SailR = SailBtn.transform.Find("SailR").GetComponent<Button>();
        SailP = SailBtn.transform.Find("SailP").GetComponent<Button>();
        SailT = transform.Find("Bg/SailT").GetComponent<Button>();
        // Hiding SailBtn and SailT here means the sail controls start off even if the scene saved
        // them active.
        SailBtn.SetActive(false);
        SailT.gameObject.SetActive(false);
        Track = transform.Find("Bg/Track").GetComponent<Button>();
        TraBg = transform.Find("Bg/TraBg").GetComponent<Image>();
        ZzTitle = transform.Find("Bg/ZzTitle").GetComponent<Text>();
        ZzTitle.gameObject.SetActive(false);//追踪框开始时收起
        // Only ZzTitle is hidden; ZzPa through ZzPf keep whatever active state the scene gives
        // them.
        ZzPa = transform.Find("Bg/ZzPa").GetComponent<Text>();
        ZzPb = transform.Find("Bg/ZzPb").GetComponent<Text>();
        ZzPc = transform.Find("Bg/ZzPc").GetComponent<Text>();
        ZzPd = transform.Find("Bg/ZzPd").GetComponent<Text>();
        ZzPe = transform.Find("Bg/ZzPe").GetComponent<Text>();
        ZzPf = transform.Find("Bg/ZzPf").GetComponent<Text>();
    }

    //查找背包UI
    public void ChaneUI()
    {
        // ChaneUI only re-points ToolProp (first found on the Tool button in FindUI) to the sail
        // button's icon "Bg/SailBtn/SaT/TP"; Tools.MaSail calls it.
        ToolProp = transform.Find("Bg/SailBtn/SaT/TP").GetComponent<Image>();
    }

    //事件绑定
    public void EventBind()
    {
        // Each method group binds to the MainPanelctrl instance present at this moment; replacing
        // MainPanelctrl later leaves these buttons calling the old one.
        NpBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Np);
        BuBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.BuT);
        OpBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Op);
        // PpBtn calls NpcMax and PlayerBtn calls Ach; handler names do not follow button names
        // here.
        PpBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.NpcMax);
        DAsleep.onClick.AddListener(MainPanelmanager.MainPanelctrl.Diary);
        Mcsj.onClick.AddListener(MainPanelmanager.MainPanelctrl.Mcsj);
        Mcdx.onClick.AddListener(MainPanelmanager.MainPanelctrl.Mcdx);
        PlayerBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Ach);
        SetBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Set);
        BuildBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.BuildPanel);
        Architecture.onClick.AddListener(MainPanelmanager.MainPanelctrl.Architecture);
        Talent.onClick.AddListener(MainPanelmanager.MainPanelctrl.Talent);
        WMap.onClick.AddListener(MainPanelmanager.MainPanelctrl.WMap);
        InventoryBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.InventoryBtn);
        SpinBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Spin);
        Pack.onClick.AddListener(MainPanelmanager.MainPanelctrl.Pack);
        EquipBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.EquipBtn);
        // Tool fires two listeners per click, PlayerGo and then the task count, in the order they
        // are added; the lambda looks up the player, its PlayerMoveAi and GoId at click time, not
        // at binding time.
        Tool.onClick.AddListener(MainPanelmanager.MainPanelctrl.PlayerGo);
        Tool.onClick.AddListener(() => Tools.TaskCount(UiManager._Instance.player.GetComponent<PlayerMoveAi>().GoId));//动作键也算任务进度
        SailT.onClick.AddListener(MainPanelmanager.MainPanelctrl.PlayerSail);
        Shortcut_A.onClick.AddListener(MainPanelmanager.MainPanelctrl.UseA);
        Shortcut_B.onClick.AddListener(MainPanelmanager.MainPanelctrl.UseB);
        Ride.onClick.AddListener(MainPanelmanager.MainPanelctrl.Ride);
        SkillBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Skill);
        SailL.onClick.AddListener(MainPanelmanager.MainPanelctrl.SailAttL);
        SailR.onClick.AddListener(MainPanelmanager.MainPanelctrl.SailAttR);
        SailP.onClick.AddListener(MainPanelmanager.MainPanelctrl.SailAttP);
        Track.onClick.AddListener(MainPanelmanager.MainPanelctrl.TraOp);
        BuBtn.onClick.AddListener(MainPanelmanager.MainPanelctrl.Refresh);//建造(BuT)之后：指引检查与进度
        // Init must run only once per panel: a second EventBind would double every listener above
        // and add another LongPressBtn to the Tool button.
        Tool.gameObject.AddComponent<LongPressBtn>();//按住动作键：远程瞄准
    }


    /// <summary>
    /// A public field is serialized, so a value saved on the component in the Inspector replaces
    /// this initial true.
    /// </summary>
    public bool isMouseDown = true;
}
