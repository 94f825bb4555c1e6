/*
 * Serves as a single static access point. Awake stores this instance in _Instance and caches scene
 * objects by name, and Start creates the DataManager and opens the first panel. Each InitXPanel
 * either shows an existing panel again or loads its prefab under this Canvas, attaches the
 * matching manager and runs its Init once. The manager fields double as the record of which panels
 * exist. InitLoadpanl tears down every panel for a scene change and schedules the archive panel to
 * be rebuilt.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// The game's root on the Canvas: holds the scene objects every script reaches, the current slot,
/// and opens each panel (InitXPanel) under the Canvas.
/// </summary>
public class UiManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and never cleared here; any script that reads it before this Awake has run gets
    /// null.
    /// </summary>
    public static UiManager _Instance;
    /// <summary>
    /// Taken from TalkingDataGA's device id in Awake.
    /// </summary>
    public string Account;//账号
    public Data playerdata;//当前存档
    /// <summary>
    /// Canvas is this object itself. The others are looked up by name in Awake, and GameObject.Find
    /// returns null for a missing or inactive object.
    /// </summary>
    public GameObject player, Canvas, MGC, Mnpc, Yun, Troot, Sroot, Broot;
    /// <summary>
    /// Not assigned anywhere in this class.
    /// </summary>
    public GameObject Ground, GroundGrid, GameMap, Directionallight;
    /// <summary>
    /// Children of the player under Body, looked up in Awake.
    /// </summary>
    public GameObject WeaponRig, WeaponLeft, BackObj;
    public GameObject OptForObject;//当前目标
    public int isplayerMount;//骑乘
    public bool isBuild, isWhetherAttack, PackOpen, BoxOpen, ReadPanel;
    /// <summary>
    /// Reset to 1.0 on every scene change by InitLoadpanl.
    /// </summary>
    public float Rebate = 1.0f;//折扣
    public float Sdx = 1.0f;//速度
    public bool Yx;//医院
    /// <summary>
    /// Set to 1 by Kaif; nothing in this class sets it back.
    /// </summary>
    public int TuanOK;//旅行团进行中
    public int dreamType;//广告奖励类型
    public int keji;
    public string OdID;//订单

    /// <summary>
    /// Each panel field is null until its InitXPanel first runs. Once the panel object is
    /// destroyed, Unity's == treats the field as null, so the next InitXPanel rebuilds the panel.
    /// </summary>
    public MainPanelManager MainPanelManager;
    public UpdatePanelManager UpdatePanelManager;
    public ArchivePanelManager ArchivePanelManager;
    public HintPanelManager HintPanelManager;
    public ReadPanelManager ReadPanelManager;
    public AccoutDesPanelManager AccoutDesPanelManager;
    public BoxPanelManager BoxPanelManager;
    public BuildPanelManager BuildPanelManager;
    public DiaryPanelManager DiaryPanelManager;
    public EntPanelManager EntPanelManager;
    public EquipPanelManager EquipPanelManager;
    public FarmPanelManager FarmPanelManager;
    public FavorabilityPanelManager FavorabilityPanelManager;
    public IntensifyPanelManager IntensifyPanelManager;
    public InventoryPanelManager InventoryPanelManager;
    public MailBoxPanelManager MailBoxPanelManager;
    public MailPanelManager MailPanelManager;
    public MakePanelManager MakePanelManager;
    public MatrixPanelManager MatrixPanelManager;
    public MetroPanelManager MetroPanelManager;
    public NiuPanelManager NiuPanelManager;
    public NpcRequirePanelManager NpcRequirePanelManager;
    public PackPanelManager PackPanelManager;
    public PedlarPanelManager PedlarPanelManager;
    public PrayPanelManager PrayPanelManager;
    public RaisePanelManager RaisePanelManager;
    public ReBuildPanelManager ReBuildPanelManager;
    public RecPanelManager RecPanelManager;
    public SciencePanelManager SciencePanelManager;
    public SetPanelManager SetPanelManager;
    public SleepPanelManager SleepPanelManager;
    public StudyPanelManager StudyPanelManager;
    public TalentPanelManager TalentPanelManager;
    public TaskPanelManager TaskPanelManager;
    public WMapPanelManager WMapPanelManager;
    public HeadPanelManager HeadPanelManager;
    public JiePanelManager JiePanelManager;
    public GuidePanelManager GuidePanelManager;
    public PropShowPanelManager PropShowPanelManager;
    public WhiteToPanelManager WhiteToPanelManager;
    public GatherPanelManager GatherPanelManager;

    void Awake()
    {
        _Instance = this;
        Account = TalkingDataGA.GetDeviceId();
        Canvas = gameObject;
        // The lookups run in Awake, before any Start. Player must exist and be active, or the
        // transform lookups below fail.
        player = GameObject.Find("Player");
        MGC = GameObject.Find("MGC");
        Mnpc = GameObject.Find("Mnpc");
        Yun = GameObject.Find("Yun");
        Troot = GameObject.Find("Troot");
        Sroot = GameObject.Find("Sroot");
        Broot = GameObject.Find("Broot");
        // transform.Find returns null for a missing path, so all three paths must exist under
        // Player or Awake throws here.
        WeaponRig = player.transform.Find("Body/WeaponRig").gameObject;
        WeaponLeft = player.transform.Find("Body/WeaponLeft").gameObject;
        BackObj = player.transform.Find("Body/BackObj").gameObject;
    }

    void Start()
    {
        // Created before the first panel opens, because panel Init code reads tables from
        // DataManager._Instance; WMapPanelView, for example, reads wmap.
        DataManager._Instance = new DataManager();
        // Apart from the archive panel that InitLoadpanl schedules, this is the only panel this
        // class opens by itself.
        InitUpdatePanel();
    }

    /// <summary>
    /// Scene change: the old scene's panels go, the discount is reset and the archive screen
    /// follows the load once they are gone (two frames on).
    /// </summary>
    public void InitLoadpanl(string sence)
    {
        Rebate = 1.0f;
        // LoadScene completes on a later frame, so the current scene's objects are still present
        // while the loop below runs.
        SceneManager.LoadScene(sence);
        for (int i = 0; i < Canvas.transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so childCount holds steady and every
            // panel is destroyed. The manager references then read as null, and each panel is
            // rebuilt when next requested.
            Destroy(Canvas.transform.GetChild(i).gameObject);
        }
        // Invoke finds the method by name, so this string must match InitArchivePanel exactly.
        Invoke("InitArchivePanel", 0.04f);
    }

    /// <summary>
    /// A tourist group starts: no second one until it ends.
    /// </summary>
    public void Kaif()
    {
        TuanOK = 1;
    }

    /// <summary>
    /// Returns false for a panel that was never built or has been destroyed, which tells the caller
    /// to build it. The null test uses Unity's overloaded == because Component derives from
    /// UnityEngine.Object. For a live panel it activates it and moves it to the end of the Canvas
    /// children, so it draws above the others.
    /// </summary>
    bool Show(Component manager)
    {
        if (manager == null) return false;
        manager.gameObject.SetActive(true);
        manager.transform.SetAsLastSibling();
        return true;
    }

    /// <summary>
    /// The prefab path in Resources equals the panel name. Renaming drops the (Clone) suffix that
    /// Instantiate adds, and a missing prefab gives null, so Instantiate throws.
    /// </summary>
    GameObject Load(string name)
    {
        GameObject panel = Instantiate(Resources.Load(name) as GameObject, Canvas.transform);
        panel.name = name;
        return panel;
    }

    /// <summary>
    /// Shared pattern of every InitXPanel: Show runs first, so a repeat call only shows the panel
    /// again and never adds a second manager or rebinds buttons. Otherwise the prefab is loaded and
    /// the manager added; its Awake and OnEnable run inside AddComponent, before Init. The manager
    /// is stored before Init is called. Panels that need fresh data on each show therefore refresh
    /// in OnEnable.
    /// </summary>
    public void InitMainPanel() { if (Show(MainPanelManager)) return; MainPanelManager = Load("MainPanel").AddComponent<MainPanelManager>(); MainPanelManager.Init(); }
    /// <summary>
    /// Opened from Start, once DataManager exists.
    /// </summary>
    public void InitUpdatePanel() { if (Show(UpdatePanelManager)) return; UpdatePanelManager = Load("UpdatePanel").AddComponent<UpdatePanelManager>(); UpdatePanelManager.Init(); }
    /// <summary>
    /// Also invoked by name from InitLoadpanl after a scene change.
    /// </summary>
    public void InitArchivePanel() { if (Show(ArchivePanelManager)) return; ArchivePanelManager = Load("ArchivePanel").AddComponent<ArchivePanelManager>(); ArchivePanelManager.Init(); }
    public void InitHintPanel() { if (Show(HintPanelManager)) return; HintPanelManager = Load("HintPanel").AddComponent<HintPanelManager>(); HintPanelManager.Init(); }
    public void InitReadPanel() { if (Show(ReadPanelManager)) return; ReadPanelManager = Load("ReadPanel").AddComponent<ReadPanelManager>(); ReadPanelManager.Init(); }
    public void InitAccoutDesPanel() { if (Show(AccoutDesPanelManager)) return; AccoutDesPanelManager = Load("AccoutDesPanel").AddComponent<AccoutDesPanelManager>(); AccoutDesPanelManager.Init(); }
    public void InitBoxPanel() { if (Show(BoxPanelManager)) return; BoxPanelManager = Load("BoxPanel").AddComponent<BoxPanelManager>(); BoxPanelManager.Init(); }
    public void InitBuildPanel() { if (Show(BuildPanelManager)) return; BuildPanelManager = Load("BuildPanel").AddComponent<BuildPanelManager>(); BuildPanelManager.Init(); }
    public void InitDiaryPanel() { if (Show(DiaryPanelManager)) return; DiaryPanelManager = Load("DiaryPanel").AddComponent<DiaryPanelManager>(); DiaryPanelManager.Init(); }
    public void InitEntPanel() { if (Show(EntPanelManager)) return; EntPanelManager = Load("EntPanel").AddComponent<EntPanelManager>(); EntPanelManager.Init(); }
    public void InitEquipPanel() { if (Show(EquipPanelManager)) return; EquipPanelManager = Load("EquipPanel").AddComponent<EquipPanelManager>(); EquipPanelManager.Init(); }
    public void InitFarmPanel() { if (Show(FarmPanelManager)) return; FarmPanelManager = Load("FarmPanel").AddComponent<FarmPanelManager>(); FarmPanelManager.Init(); }
    public void InitFavorabilityPanel() { if (Show(FavorabilityPanelManager)) return; FavorabilityPanelManager = Load("FavorabilityPanel").AddComponent<FavorabilityPanelManager>(); FavorabilityPanelManager.Init(); }
    public void InitIntensifyPanel() { if (Show(IntensifyPanelManager)) return; IntensifyPanelManager = Load("IntensifyPanel").AddComponent<IntensifyPanelManager>(); IntensifyPanelManager.Init(); }
    public void InitInventoryPanel() { if (Show(InventoryPanelManager)) return; InventoryPanelManager = Load("InventoryPanel").AddComponent<InventoryPanelManager>(); InventoryPanelManager.Init(); }
    public void InitMailBoxPanel() { if (Show(MailBoxPanelManager)) return; MailBoxPanelManager = Load("MailBoxPanel").AddComponent<MailBoxPanelManager>(); MailBoxPanelManager.Init(); }
    public void InitMailPanel() { if (Show(MailPanelManager)) return; MailPanelManager = Load("MailPanel").AddComponent<MailPanelManager>(); MailPanelManager.Init(); }
    public void InitMakePanel() { if (Show(MakePanelManager)) return; MakePanelManager = Load("MakePanel").AddComponent<MakePanelManager>(); MakePanelManager.Init(); }
    public void InitMatrixPanel() { if (Show(MatrixPanelManager)) return; MatrixPanelManager = Load("MatrixPanel").AddComponent<MatrixPanelManager>(); MatrixPanelManager.Init(); }
    public void InitMetroPanel() { if (Show(MetroPanelManager)) return; MetroPanelManager = Load("MetroPanel").AddComponent<MetroPanelManager>(); MetroPanelManager.Init(); }
    public void InitNiuPanel() { if (Show(NiuPanelManager)) return; NiuPanelManager = Load("NiuPanel").AddComponent<NiuPanelManager>(); NiuPanelManager.Init(); }
    public void InitNpcRequirePanel() { if (Show(NpcRequirePanelManager)) return; NpcRequirePanelManager = Load("NpcRequirePanel").AddComponent<NpcRequirePanelManager>(); NpcRequirePanelManager.Init(); }
    public void InitPackPanel() { if (Show(PackPanelManager)) return; PackPanelManager = Load("PackPanel").AddComponent<PackPanelManager>(); PackPanelManager.Init(); }
    public void InitPedlarPanel() { if (Show(PedlarPanelManager)) return; PedlarPanelManager = Load("PedlarPanel").AddComponent<PedlarPanelManager>(); PedlarPanelManager.Init(); }
    public void InitPrayPanel() { if (Show(PrayPanelManager)) return; PrayPanelManager = Load("PrayPanel").AddComponent<PrayPanelManager>(); PrayPanelManager.Init(); }
    public void InitRaisePanel() { if (Show(RaisePanelManager)) return; RaisePanelManager = Load("RaisePanel").AddComponent<RaisePanelManager>(); RaisePanelManager.Init(); }
    public void InitReBuildPanel() { if (Show(ReBuildPanelManager)) return; ReBuildPanelManager = Load("ReBuildPanel").AddComponent<ReBuildPanelManager>(); ReBuildPanelManager.Init(); }
    public void InitRecPanel() { if (Show(RecPanelManager)) return; RecPanelManager = Load("RecPanel").AddComponent<RecPanelManager>(); RecPanelManager.Init(); }
    public void InitSciencePanel() { if (Show(SciencePanelManager)) return; SciencePanelManager = Load("SciencePanel").AddComponent<SciencePanelManager>(); SciencePanelManager.Init(); }
    public void InitSetPanel() { if (Show(SetPanelManager)) return; SetPanelManager = Load("SetPanel").AddComponent<SetPanelManager>(); SetPanelManager.Init(); }
    public void InitSleepPanel() { if (Show(SleepPanelManager)) return; SleepPanelManager = Load("SleepPanel").AddComponent<SleepPanelManager>(); SleepPanelManager.Init(); }
    public void InitStudyPanel() { if (Show(StudyPanelManager)) return; StudyPanelManager = Load("StudyPanel").AddComponent<StudyPanelManager>(); StudyPanelManager.Init(); }
    public void InitTalentPanel() { if (Show(TalentPanelManager)) return; TalentPanelManager = Load("TalentPanel").AddComponent<TalentPanelManager>(); TalentPanelManager.Init(); }
    /// <summary>
    /// A repeat call only shows the panel again; TaskPanelCtrl.OnEnable refreshes the list at that
    /// point.
    /// </summary>
    public void InitTaskPanel() { if (Show(TaskPanelManager)) return; TaskPanelManager = Load("TaskPanel").AddComponent<TaskPanelManager>(); TaskPanelManager.Init(); }
    /// <summary>
    /// When the panel is shown again, WMapPanelView.OnEnable calls NowPlayer.
    /// </summary>
    public void InitWMapPanel() { if (Show(WMapPanelManager)) return; WMapPanelManager = Load("WMapPanel").AddComponent<WMapPanelManager>(); WMapPanelManager.Init(); }
    public void InitHeadPanel() { if (Show(HeadPanelManager)) return; HeadPanelManager = Load("HeadPanel").AddComponent<HeadPanelManager>(); HeadPanelManager.Init(); }
    public void InitJiePanel() { if (Show(JiePanelManager)) return; JiePanelManager = Load("JiePanel").AddComponent<JiePanelManager>(); JiePanelManager.Init(); }
    public void InitGuidePanel() { if (Show(GuidePanelManager)) return; GuidePanelManager = Load("GuidePanel").AddComponent<GuidePanelManager>(); GuidePanelManager.Init(); }
    public void InitPropShowPanel() { if (Show(PropShowPanelManager)) return; PropShowPanelManager = Load("PropShowPanel").AddComponent<PropShowPanelManager>(); PropShowPanelManager.Init(); }
    public void InitWhiteToPanel() { if (Show(WhiteToPanelManager)) return; WhiteToPanelManager = Load("WhiteToPanel").AddComponent<WhiteToPanelManager>(); WhiteToPanelManager.Init(); }
    public void InitGatherPanel() { if (Show(GatherPanelManager)) return; GatherPanelManager = Load("GatherPanel").AddComponent<GatherPanelManager>(); GatherPanelManager.Init(); }
}
