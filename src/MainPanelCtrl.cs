/*
 * Runs the main in-game HUD as a Unity MonoBehaviour. It reads the first archive entry of
 * UiManager._Instance.playerdata and the DataManager._Instance tables, writes the results into the
 * widgets of MainPanelmanager.MainPanelview, and opens other panels through UiManager. Building
 * advances NBuId: BuT sends a press to Bu or to the pray panel; Bu and FreeBu update room capacity
 * and models, BuBo and BtnTip refresh the cost labels and markers, and Tools.UpdateAccount saves.
 * The Opt field picks what PlayerGo, PlayerSail and RefTool do or show, and the type flag tracks a
 * skill toggle that most actions end first. MDiaryR and DiaryR draw the guide strip and move on
 * through NextDiary when a step's goal is already met.
 */
using System;
using Assets.Resources.Scripts.TalkingData.SDK;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

/// <summary>
/// Each method reads the archive through AcctonArchive[0], so the list must hold at least one
/// entry. Counters such as ZyT, LnpcN, Rp and MaxP live only on this component, so they reset
/// whenever a new instance starts. Values in playerdata persist only when a method calls
/// Tools.UpdateAccount.
/// </summary>
public class MainPanelCtrl : MonoBehaviour {

    /// <summary>
    /// The sibling manager that exposes MainPanelview. Nearly every method writes through it, so it
    /// must be set before Start or any button handler runs, either by Init or by assignment on the
    /// component.
    /// </summary>
    public MainPanelManager MainPanelmanager;



    public GameObject Temp;
    /// <summary>
    /// GetComponent looks only on this same GameObject and gives null when no MainPanelManager is
    /// attached there, so every later write to the view would then throw.
    /// </summary>
    public void Init() {
        MainPanelmanager = gameObject.GetComponent<MainPanelManager>();
    }

    /// <summary>
    /// Interaction mode that PlayerGo, PlayerSail, TcObj and RefTool branch on. Inside this class
    /// only Ride writes it, setting 0 when mounting, and at 0 PlayerGo and PlayerSail do nothing.
    /// </summary>
    public int Opt = 0;
    private RaycastHit hit;
    /// <summary>
    /// Holds the button most recently made by ShowBtn(int,bool) while its fields are filled in; it
    /// is overwritten on each new button.
    /// </summary>
    private GameObject temp;
    /// <summary>
    /// Current aim length for LongPress. Each call moves it toward the equipped ranged weapon's
    /// MinRange to MaxRange window, snapping into the window when outside and growing by twice the
    /// frame time when inside.
    /// </summary>
    public float longPress = 0;
    /// <summary>
    /// Fishing stage read by PlayerGo under Opt 11: 0 casts through PlayerFish, 1 ignores the
    /// press, 2 calls Fish, any other value does nothing. Skill also refuses to toggle while it is
    /// not 0. No method here writes it.
    /// </summary>
    public int fish = 0;
    /// <summary>
    /// Task id shown in the guide strip when the guide table has no row for GuideId. At 0 all three
    /// guide labels show string 620; otherwise the task row with this id supplies the text.
    /// </summary>
    public int GuideTask = 0;
    /// <summary>
    /// While true PlayerGo returns at once, before any dismount, panel closing or action.
    /// </summary>
    public bool isMove = false;
    public bool isLand = true;
    public bool isPointerDown = true;
    /// <summary>
    /// One-shot flag for BackMap: the first delayed call after it is true hides the map name and
    /// clears the flag, and later calls leave the label as it is.
    /// </summary>
    public bool isMap = true;
    /// <summary>
    /// Skill toggle state, true when at rest. Skill flips it; most actions check it first and, when
    /// it is false, call SkillRelease(false) and set it back to true before doing their own work,
    /// so a skill mode never stays active across an action.
    /// </summary>
    private bool type = true;
	/// <summary>
	/// Copied into MakePanelctrl.Type on every path in Make, so the make panel always opens with
	/// the value held here at that moment.
	/// </summary>
	public int Type;


    /// <summary>
    /// Re-entry guard for DiaryRr. The outermost call sets it, so nested calls made while the guide
    /// advances through several already finished steps only redraw, and the account is saved once
    /// at the end.
    /// </summary>
    private bool Lxcc = false;

    /// <summary>
    /// Runs when the component starts. It preloads the reward ad off the editor, resets session
    /// counters, runs Lxsy, clamps and prints Bo, then shows one of two hints. On the first build
    /// step it also points Zy at BuBtn and stops there.
    /// </summary>
    public void Start()
    {
        // The ad is preloaded only outside the macOS and Windows editors; in the editor this call
        // is skipped.
        if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        // The counters start at zero each session; ZyT 0 means no pointer is up, and McDx is
        // reloaded from the archive the next time Mcdx runs.
        NpcNum = 0;
        McDx = 0;
        ZyT = 0;
        // Lxsy runs before the Bo label is written, so first-launch setup and the inventory
        // refresh happen first.
        Lxsy();
        // Bo is clamped into the range 0 to 9000000000000000000, just under long.MaxValue, and the
        // clamped value is written back to the archive. For example Bo -5 becomes 0 and the label
        // shows "0"; a value above the cap is set to the cap and the label shows "Max". Between
        // the two bounds the number is printed as is.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < 0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Bo = 0;
            MainPanelmanager.MainPanelview.Bo.text = "0";
        }
        else if (UiManager._Instance.playerdata.AcctonArchive[0].Bo > 9000000000000000000L)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Bo = 9000000000000000000L;
            MainPanelmanager.MainPanelview.Bo.text = "Max";
        }
        else
        {
            MainPanelmanager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
        }

        // NBuId 1 means no build step has finished yet. Hint 53 is shown and Zy is placed 100
        // units right of and above BuBtn, turned 45 degrees and parented to it. ZyT 1 records this
        // pointer so BuT can hide it once NBuId passes 1.
        if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId == 1)
        {
            Tools.HinPanel(Tools.StrHin(53));
            MainPanelmanager.MainPanelview.Zy.gameObject.transform.position =
                new Vector3(MainPanelmanager.MainPanelview.BuBtn.transform.position.x + 100,
                    MainPanelmanager.MainPanelview.BuBtn.transform.position.y + 100,
                    MainPanelmanager.MainPanelview.BuBtn.transform.position.z);
            MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation =
                Quaternion.Euler(new Vector3(0, 0, 45));
            // SetParent keeps the world position by default, so the offset set just above survives
            // the reparenting and Zy then moves with the button.
            MainPanelmanager.MainPanelview.Zy.transform.SetParent(MainPanelmanager.MainPanelview.BuBtn.transform);
            MainPanelmanager.MainPanelview.Zy.SetActive(true);
            ZyT = 1;
            // Returning here means hint 46 is not shown, so exactly one of the two hints appears
            // on start.
            return;
        }
        Tools.HinPanel(Tools.StrHin(46));
    }

    /// <summary>
    /// Shows the "affordable" markers. Bhd appears only when the next building costs no more than the
    /// balance and NBuId is at least 3; Phd appears when the next shrine upgrade is affordable. A
    /// cost of -1 means the chain is maxed and hides the marker.
    /// </summary>
    public void BtnTip()
    {
        // Reads the BuTbo and PpTbo values last cached by BuBo and PpBo, so the markers are only
        // as current as those calls. BuTbo -1 is what BuBo stores when no mapprop row matches
        // NBuId. Example: cost 500 with Bo 800 shows Bhd at NBuId 3 but keeps it hidden at NBuId
        // 2.
        if (BuTbo < 0)
        {
            MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(false);
        }
        else if (BuTbo <= UiManager._Instance.playerdata.AcctonArchive[0].Bo)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId < 3)
            {
                MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(false);
            }
            else
            {
                MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(true);
            }
        }
        else
        {
            MainPanelmanager.MainPanelview.Bhd.gameObject.SetActive(false);
        }

        // The Phd half runs on every call, even when the Bhd branch hid its marker; PpTbo -1 comes
        // from PpBo when no drop row matches NPpId.
        if (PpTbo < 0)
        {
            MainPanelmanager.MainPanelview.Phd.gameObject.SetActive(false);
            return;
        }

        // Equal amounts count as affordable: PpTbo 300 with Bo 300 shows Phd.
        if (PpTbo <= UiManager._Instance.playerdata.AcctonArchive[0].Bo)
        {
            MainPanelmanager.MainPanelview.Phd.gameObject.SetActive(true);
            return;
        }
        MainPanelmanager.MainPanelview.Phd.gameObject.SetActive(false);
    }

    /// <summary>
    /// First launch (Kqlx 0) sets the flag, shows the guide overlay and stamps ByTime. On later launches, a player past the
    /// first building gets the inventory refreshed; otherwise ByTime is restamped so time before
    /// the first build is not counted. Both stamping branches save the account at once.
    /// </summary>
    private void Lxsy()
    {
        // Kqlx 0 marks a first launch. The flag is set before the save below, so a restart after
        // this point is treated as a later launch.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Kqlx == 0)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Kqlx = 1;
            // The guide panel is created and refreshed before ByTime is stamped;
            // Tools.UpdateAccount then saves the flag and the time together.
            UiManager._Instance.InitGuidePanel();
            UiManager._Instance.GuidePanelManager.GuidePanelctrl.Refresh();
            UiManager._Instance.playerdata.AcctonArchive[0].ByTime = System.DateTime.Now; 
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
        else
        {
            // NBuId above 1 means at least one build step has finished; then the inventory panel
            // is opened, Mtbo runs and the panel is refreshed, and ByTime is left as stored.
            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId > 1)
            {
                UiManager._Instance.InitInventoryPanel();
                UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Mtbo();
                UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Refresh();
            }
            else
            {
                // While NBuId is 1 or less, ByTime is moved to now on every launch and saved at
                // once.
                UiManager._Instance.playerdata.AcctonArchive[0].ByTime = System.DateTime.Now; 
                Tools.UpdateAccount(DataManager._Instance.Curret);
            }
        }
    }
    
    
    /// <summary>
    /// Reset to 0 in Start; no method here reads it otherwise.
    /// </summary>
    private int NpcNum = 0;
    /// <summary>
    /// Shows a random hint and then calls ShopDeal.ZmNpc. Np calls this when its press count is
    /// reached.
    /// </summary>
    public void Npc()
    {
        // Reseeding changes Unity's shared generator for every later UnityEngine.Random call in
        // the game. Tick counts are cast to int, which keeps only the low 32 bits. Range with int
        // arguments excludes the upper bound, so the hint id is 40, 41 or 42.
        UnityEngine.Random.InitState((int) System.DateTime.Now.Ticks);
        Tools.HinPanel(Tools.StrHin(UnityEngine.Random.Range(40,43)));
         ShopDeal.ZmNpc();
    }

    /// <summary>
    /// Finds the first mapprop row whose Id equals NBuId, stores its Bo cost in BuTbo for BtnTip
    /// and prints Bo and Go through Tools.Xians. With no matching row, both labels read "Max" and
    /// BuTbo becomes -1, which BtnTip treats as nothing left to build.
    /// </summary>
    public void BuBo()
    {
        for (int i = 0; i < DataManager._Instance.mapprop.Count; i++)
        {
            // Only the first matching row is used; a second row with the same Id would never be
            // reached.
            if (DataManager._Instance.mapprop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                BuTbo = DataManager._Instance.mapprop[i].Bo;
                MainPanelmanager.MainPanelview.BuBo.text = Tools.Xians(DataManager._Instance.mapprop[i].Bo);
                MainPanelmanager.MainPanelview.BuGo.text = Tools.Xians(DataManager._Instance.mapprop[i].Go);
                BtnTip();
                return;
            }
        }



        // Reached only after the loop found no row, which also happens when mapprop is empty.
        MainPanelmanager.MainPanelview.BuBo.text = "Max";
        MainPanelmanager.MainPanelview.BuGo.text = "Max";
        BuTbo = -1;
        BtnTip();
    }
    
    /// <summary>
    /// Prints MPp and NPp as plain numbers without the Xians formatting used for the cost labels.
    /// </summary>
    public void Npp()
    {
        MainPanelmanager.MainPanelview.MPpN.text = UiManager._Instance.playerdata.AcctonArchive[0].MPp.ToString();
        MainPanelmanager.MainPanelview.NPpN.text = UiManager._Instance.playerdata.AcctonArchive[0].NPp.ToString();
    }

    /// <summary>
    /// Same pattern as BuBo over the drop table keyed by NPpId: it stores the cost in PpTbo, prints
    /// it and refreshes the markers. With no matching row it marks the chain finished, as the lines
    /// after the loop show.
    /// </summary>
    public void PpBo()
    {
        for (int i = 0; i < DataManager._Instance.drop.Count; i++)
        {
            if (DataManager._Instance.drop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NPpId)
            {
                PpTbo = DataManager._Instance.drop[i].Bo;
                MainPanelmanager.MainPanelview.PpBo.text = Tools.Xians(DataManager._Instance.drop[i].Bo);
                BtnTip();
                return;
            }
        }

        // transform.Find gives null when PpBtn has no child named "Tips", so this line needs that
        // child to exist.
        MainPanelmanager.MainPanelview.PpBtn.transform.Find("Tips").GetComponent<Text>().text = "Max";
        MainPanelmanager.MainPanelview.PpBo.text = "Max";
        // MaxP is set here and nothing in this class clears it, so NpcMax stays blocked for the
        // rest of this component's life.
        MaxP = true;
        PpTbo = -1;
        BtnTip();
    }


    /// <summary>
    /// Set by PpBo when NPpId has no drop row; NpcMax returns at once while it is true.
    /// </summary>
    private bool MaxP = false;
    /// <summary>
    /// Working copy of the zoom step, normally 0 to 4, loaded from the archive at the start of each
    /// Mcdx call and written back at its end.
    /// </summary>
    private int McDx = 0;
    /// <summary>
    /// Records which pointer Zy is showing: 0 none, 1 at BuBtn from Start, 2 at NpBtn from a failed
    /// Bu. BuT clears only 1 and Np clears only 2, and Bu places its pointer only when ZyT is 0.
    /// </summary>
    private int ZyT = 0;
    /// <summary>
    /// Extra Np presses needed before Np fires, starting at 0 so the first press fires. It rises by
    /// one per firing and is capped at 7.
    /// </summary>
    private int LnpcN = 0;

    /// <summary>
    /// Cost cache written by BuBo and read by BtnTip; -1 means no row for NBuId.
    /// </summary>
    private long BuTbo = 0;
    /// <summary>
    /// Cost cache written by PpBo and read by BtnTip; -1 means no row for NPpId.
    /// </summary>
    private long PpTbo = 0;

    /// <summary>
    /// Buys the next drop step. It looks up the cost of row NPpId and, if Bo covers it, advances
    /// NPpId, adds 2 to MPp, refreshes labels and cost, and saves. A missing row or a cost of 0
    /// does nothing; a shortfall shows hint 39.
    /// </summary>
    public void NpcMax()
    {
        if (MaxP)
        {
            return;
        }

        Debug.Log("pp2");
        
         // a stays 0 when no drop row matches, and the test below treats that as nothing to buy.
         long a = 0;

        for (int i = 0; i < DataManager._Instance.drop.Count; i++)
        {
            if (DataManager._Instance.drop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NPpId)
            {
                a = DataManager._Instance.drop[i].Bo;
                break;
            }
        }
        
        // Only a positive cost leads anywhere; a negative or zero Bo in the table is ignored
        // without a message.
        if (a > 0)
        {
            Debug.Log("pp1");
            if (UiManager._Instance.playerdata.AcctonArchive[0].Bo >= a)
            {
                // This method does not change the account's Bo itself; it passes the cost to
                // Tools.BoTShow.
                Tools.BoTShow(a);
                UiManager._Instance.playerdata.AcctonArchive[0].NPpId++;
                // Each purchase adds exactly 2: MPp 6 becomes 8.
                UiManager._Instance.playerdata.AcctonArchive[0].MPp = UiManager._Instance.playerdata.AcctonArchive[0].MPp + 2;
                MainPanelmanager.MainPanelview.MPpN.text = UiManager._Instance.playerdata.AcctonArchive[0].MPp.ToString();
                // PpBo runs after NPpId++, so the cost label, PpTbo and Phd reflect the next row,
                // or "Max" and MaxP when none exists; the save comes last.
                PpBo();
                Tools.UpdateAccount(DataManager._Instance.Curret);
            }
            else
            {
                Debug.Log("pp");
                Tools.HinPanel(Tools.StrHin(39));
            }
        }
    }
    
    /// <summary>
    /// Cycles the Main Camera under MGC through five zoom steps: 0 to 1 sets size 20, 1 to 2 size
    /// 25 and YunCeng.Init, 2 to 3 size 30, 3 to 4 YunCeng.Over and size 10, 4 to 0 size 15. A
    /// stored value outside 0 to 4 changes nothing in the camera and is passed on and stored
    /// unchanged.
    /// </summary>
    public void Mcdx()
    {
        McDx = UiManager._Instance.playerdata.AcctonArchive[0].McDx;
        
        // The step is advanced before GcMove.MaxMove is called, so MaxMove always receives the new
        // step, for example 2 after moving from 1.
        if (McDx == 0)
        {
            McDx = 1;
            UiManager._Instance.MGC.transform.Find("Main Camera").GetComponent<Camera>().orthographicSize = 20;
        }
        else if (McDx == 1)
        {
            McDx = 2;
            UiManager._Instance.MGC.transform.Find("Main Camera").GetComponent<Camera>().orthographicSize = 25;
            UiManager._Instance.Yun.GetComponent<YunCeng>().Init();
        }else if (McDx == 2)
        {
            McDx = 3;
            UiManager._Instance.MGC.transform.Find("Main Camera").GetComponent<Camera>().orthographicSize = 30;
        }
        else if (McDx == 3)
        {
            McDx = 4;
            UiManager._Instance.Yun.GetComponent<YunCeng>().Over();
            UiManager._Instance.MGC.transform.Find("Main Camera").GetComponent<Camera>().orthographicSize = 10;
        }
        else if (McDx == 4)
        {
            McDx = 0;
            UiManager._Instance.MGC.transform.Find("Main Camera").GetComponent<Camera>().orthographicSize = 15;
        }
        // MGC must have a GcMove component and a child named "Main Camera" with a Camera, since
        // each branch and this call look them up by name without checks.
        UiManager._Instance.MGC.transform.GetComponent<GcMove>().MaxMove(McDx);
        // The archive is updated in memory only; no save follows in this method.
        UiManager._Instance.playerdata.AcctonArchive[0].McDx = McDx;
        
        
        
    }

    /// <summary>
    /// Toggles between two fixed camera views around the rig, a yaw of 270° and a yaw of 225°, both
    /// pitched 55°. Sj stores which one is active.
    /// </summary>
    public void Mcsj()
    {
        // Sj 1 switches to the yaw-270 view and stores 0; any other value switches to the yaw-225
        // view and stores 1. Both keep height 30 and a similar horizontal distance: (21, 0) has
        // length 21, while (14.93, 14.93) has length about 21.11.
        if (UiManager._Instance.playerdata.AcctonArchive[0].Sj == 1)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Sj = 0;
            // The camera is looked up by name each time; MGC must have a child named "Main
            // Camera".
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localPosition = new Vector3(21f,30f,0);
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localRotation = Quaternion.Euler( new Vector3(55F,270F,0));
            
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Sj = 1;
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localPosition = new Vector3(14.93F,30f,14.93F);
            UiManager._Instance.MGC.gameObject.transform.Find("Main Camera").gameObject.transform.localRotation = Quaternion.Euler( new Vector3(55F,225f,0));
            
        }
        
    }
    
    

    /// <summary>
    /// Shows OpBtn with the icon of the first matrix row whose Id equals NOpId, or hides it when
    /// none matches. Unlike ShowBtn() it does not compare the row's Thing with NBuId and does not
    /// touch OpXiao.
    /// </summary>
    public void OpBo()
    {
        for (int i = 0; i < DataManager._Instance.matrix.Count; i++)
        {
            if (DataManager._Instance.matrix[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NOpId)
            {
                MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(true);
                MainPanelmanager.MainPanelview.OpIcon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.matrix[i].Icon);
                return;
            }
        }

        MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds mpp to the State of the completed entry with Id rm, then copies the new total into
    /// MaxNpc on the Room component of the Broot child named after rm. Example: State 2 and mpp 3
    /// give State 5 and MaxNpc 5. A missing entry or a total of 0 or less leaves the scene alone.
    /// </summary>
    private void UpRoomP(int rm,int mpp)
    {
        int RoomN = 0;
        for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
        {
            if (UiManager._Instance.playerdata.completed[i].Id == rm)
            {
                UiManager._Instance.playerdata.completed[i].State = UiManager._Instance.playerdata.completed[i].State + mpp;
                RoomN = UiManager._Instance.playerdata.completed[i].State;
                break;
            }
        }
        
        // RoomN stays 0 when no entry matched, and a non-positive total is also skipped, so
        // Room.MaxNpc never receives 0 or less from here.
        if (RoomN > 0)
        {
            for (int i = 0; i < UiManager._Instance.Broot.transform.childCount; i++)
            {
                // Children are matched by name, so the building object under Broot must be named
                // with the room id as decimal text, such as "12".
                if (UiManager._Instance.Broot.transform.GetChild(i).gameObject.transform.name == rm.ToString())
                {
                    UiManager._Instance.Broot.transform.GetChild(i).gameObject.GetComponent<Room>().MaxNpc = RoomN;
                    return;
                }
            }
        }
        
    }
    
    /// <summary>
    /// Debounce flag. Bu and FreeBu set it and schedule BtnCD one second later; BuT ignores presses
    /// while it is set.
    /// </summary>
    private bool Btncd = false;
    /// <summary>
    /// Button entry for building. During the one-second cooldown it does nothing. It clears the
    /// first-build pointer once NBuId is past 1, then finds the mapprop row for NBuId: Id 1 always
    /// builds, Type 1 rows open the pray panel instead, and the rest build through Bu. With no row
    /// nothing happens.
    /// </summary>
    public void BuT()
    {
        if (Btncd)
        {
            return;
        }
            // The BuBtn pointer from Start is hidden only after NBuId has passed 1, which means
            // the first build has finished.
            if (ZyT == 1)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId > 1)
                {
                    ZyT = 0;
                    MainPanelmanager.MainPanelview.Zy.SetActive(false);
                }
            }
        // Only the first row matching NBuId matters; each branch returns right after acting.
        for (int i = 0; i < DataManager._Instance.mapprop.Count; i++)
        {
                if (DataManager._Instance.mapprop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
                {
                    // The Id 1 test comes before the Type test, so step 1 always builds even if
                    // its row has Type 1.
                    if (DataManager._Instance.mapprop[i].Id == 1)
                    {
                        Bu();
                        return;
                    }

                    // Type 1 rows do not build here; the pray panel is opened and refreshed
                    // instead, and NBuId stays the same.
                    if (DataManager._Instance.mapprop[i].Type == 1)
                    {
                        //祈祷
                        UiManager._Instance.InitPrayPanel();
                        UiManager._Instance.PrayPanelManager.PrayPanelctrl.Refresh();
                        return;
                    }
                    Bu();
                    return;
                }
            
        }
    }

    /// <summary>
    /// Called by name through Invoke one second after a build attempt, so the method name must
    /// match the "BtnCD" strings.
    /// </summary>
    void BtnCD()
    {
        Btncd = false;
    }

    /// <summary>
    /// Advances the build chain without a Bo check and without Tools.BoTShow. Otherwise it performs
    /// the same steps in the same order as a successful Bu: cooldown, mission events, NBuId++, Go
    /// added to Mbo, room capacity, model swap, labels, save and op button. The NBuId 2 and Type 2
    /// extras in Bu are not run.
    /// </summary>
    public void FreeBu()
    {
        long b = 0;
        for (int i = 0; i < DataManager._Instance.mapprop.Count; i++)
        {
            if (DataManager._Instance.mapprop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                // The cooldown is armed only when a row for NBuId exists; without one the method
                // returns without any change.
                Btncd = true;
                Invoke("BtnCD", 1f);
                b = DataManager._Instance.mapprop[i].Go;
                // The completed event is sent for the old id before the increment and the begin
                // event for the new id after it, so each step is reported once as finished and its
                // successor once as started.
                TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
                UiManager._Instance.playerdata.AcctonArchive[0].NBuId++;
                TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
                // Mbo grows by the row's Go, for example 100 plus 40 gives 140. Go is read into b
                // before NBuId changes.
                UiManager._Instance.playerdata.AcctonArchive[0].Mbo = UiManager._Instance.playerdata.AcctonArchive[0].Mbo + b;
                // Room capacity is raised only for rows with a positive RoomPn; zero or negative
                // values skip UpRoomP.
                if (DataManager._Instance.mapprop[i].RoomPn > 0)
                {
                    UpRoomP(DataManager._Instance.mapprop[i].RoomID,DataManager._Instance.mapprop[i].RoomPn);
                }
                // Reb is fed from mapprop[i], the row found before the increment; looking NBuId up
                // again here would give the next step's row.
                Reb(DataManager._Instance.mapprop[i].RebId,DataManager._Instance.mapprop[i].Type,DataManager._Instance.mapprop[i].Id,DataManager._Instance.mapprop[i].bookId,DataManager._Instance.mapprop[i].RoomPn);
                // BuBo now finds the next row and refreshes BuTbo and the markers; the save comes
                // after every in-memory change, and ShowBtn then checks the op button against the
                // new NBuId.
                BuBo();
                Tools.UpdateAccount(DataManager._Instance.Curret);
                ShowBtn();
                return;
            }
        }
    }
    //建造
    public void Bu()
    {
        // Pays for and completes the mapprop step for NBuId. On success it does everything FreeBu
        // does, in the same order, after Tools.BoTShow with the cost. Right after step 1 it
        // initializes MrNpc, and Type 2 rows show hint 51. On a shortfall it shows a hint and may
        // point Zy at NpBtn.
        long a = 0;
        long b = 0;
        for (int i = 0; i < DataManager._Instance.mapprop.Count; i++)
        {
            if (DataManager._Instance.mapprop[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
            {
                // The cooldown is armed before the affordability test, so a failed press also
                // blocks BuT for one second.
                Btncd = true;
                Invoke("BtnCD", 1f);
                a = DataManager._Instance.mapprop[i].Bo;
                b = DataManager._Instance.mapprop[i].Go;
                // Equality is enough: Bo 300 against a cost of 300 succeeds. As in NpcMax, this
                // method itself only hands the cost to Tools.BoTShow.
                if (UiManager._Instance.playerdata.AcctonArchive[0].Bo >= a)
                {
                    Tools.BoTShow(a);
                    TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
                    UiManager._Instance.playerdata.AcctonArchive[0].NBuId++;
                    TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].NBuId.ToString());
                    UiManager._Instance.playerdata.AcctonArchive[0].Mbo = UiManager._Instance.playerdata.AcctonArchive[0].Mbo + b;
                    if (DataManager._Instance.mapprop[i].RoomPn > 0)
                    {
                        UpRoomP(DataManager._Instance.mapprop[i].RoomID,DataManager._Instance.mapprop[i].RoomPn);
                    }
                    Reb(DataManager._Instance.mapprop[i].RebId,DataManager._Instance.mapprop[i].Type,DataManager._Instance.mapprop[i].Id,DataManager._Instance.mapprop[i].bookId,DataManager._Instance.mapprop[i].RoomPn);
                    BuBo();
                    Tools.UpdateAccount(DataManager._Instance.Curret);
                    ShowBtn();
                    //马场NPC
                    if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId == 2)
                    {
                        UiManager._Instance.Mnpc.transform.GetComponent<MrNpc>().Init();
                    }

                    // Type is read from the row that was just built, so the hint refers to the
                    // finished step, not the next one.
                    if (DataManager._Instance.mapprop[i].Type == 2)
                    {
                        Tools.HinPanel(Tools.StrHin(51));
                    }
                }
                else
                {
                    // NBuId was not incremented on this path, so the test uses the step the player
                    // failed to buy: steps 8 and above get hint 39, steps up to 7 get hint 50.
                    if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId > 7)
                    {
                        Tools.HinPanel(Tools.StrHin(39));
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(50));
                        // ZyT 0 is required, so a pointer already placed by Start (ZyT 1) or by an
                        // earlier failure (ZyT 2) is not moved.
                        if (ZyT == 0)
                        {
                            // Zy goes 100 units left of and 100 above NpBtn, turned 135 degrees
                            // and parented to it; ZyT 2 tells Np to hide it the next time Np
                            // fires.
                            MainPanelmanager.MainPanelview.Zy.gameObject.transform.position =
                                new Vector3(MainPanelmanager.MainPanelview.NpBtn.transform.position.x - 100,
                                    MainPanelmanager.MainPanelview.NpBtn.transform.position.y + 100,
                                    MainPanelmanager.MainPanelview.NpBtn.transform.position.z);
                            MainPanelmanager.MainPanelview.Zy.gameObject.transform.rotation =
                                Quaternion.Euler(new Vector3(0, 0, 135));
                            MainPanelmanager.MainPanelview.Zy.transform.SetParent(MainPanelmanager.MainPanelview.NpBtn.transform);
                            MainPanelmanager.MainPanelview.Zy.SetActive(true);
                            ZyT = 2;
                        }
                    }
                    
                }
                return;
            }
        }
       
    }

    /// <summary>
    /// Decides whether OpBtn shows for the first matrix row with Id NOpId: shown once the row's
    /// Thing is at most NBuId, hidden when it is larger or no row matches. Example: Thing 5 with
    /// NBuId 5 shows it, with NBuId 4 hides it. Hiding always disables OpXiao as well.
    /// </summary>
    public void ShowBtn()
    {
        for (int i = 0; i < DataManager._Instance.matrix.Count; i++)
        {
            if (DataManager._Instance.matrix[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NOpId)
            {
                if (DataManager._Instance.matrix[i].Thing <= UiManager._Instance.playerdata.AcctonArchive[0].NBuId)
                {
                    // OpXiao is enabled and Init runs only when the button goes from hidden to
                    // shown, so repeated calls while it is already visible do not restart it.
                    if (!MainPanelmanager.MainPanelview.OpBtn.gameObject.activeSelf)
                    {
                        MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(true);
                        MainPanelmanager.MainPanelview.OpBtn.transform.GetComponent<OpXiao>().enabled = true;
                        MainPanelmanager.MainPanelview.OpBtn.transform.GetComponent<OpXiao>().Init();
                    }
                }
                else
                {
                    MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(false);
                    MainPanelmanager.MainPanelview.OpBtn.transform.GetComponent<OpXiao>().enabled = false;
                }
                return;
            }
            
        }
        // Reached only when no matrix row matches NOpId, including an empty matrix table.
        MainPanelmanager.MainPanelview.OpBtn.gameObject.SetActive(false);
        MainPanelmanager.MainPanelview.OpBtn.transform.GetComponent<OpXiao>().enabled = false;
    }
    
    //重建
    private void Reb(int m,int n,int id,int bid,int mpp)
    {
        // Swaps the model of a finished building. It finds the completed entry with Id m and the
        // first rebuild row whose NpcIdA equals that entry's Npcid, stores NpcIdB as the new Npcid
        // and, for n 1, records m as RoomId. Then it finds the scene object named m, moves MGC
        // there, builds the replacement through Tools.RestoreToModel and destroys the old object.
        // Every path stops after the first match.
        for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
        {
            if (UiManager._Instance.playerdata.completed[i].Id == m)
            {
                for (int j = 0; j < DataManager._Instance.rebuild.Count; j++)
                {
                    if (DataManager._Instance.rebuild[j].NpcIdA == UiManager._Instance.playerdata.completed[i].Npcid)
                    {
                        UiManager._Instance.playerdata.completed[i].Npcid = DataManager._Instance.rebuild[j].NpcIdB;
                        // Only rows of Type 1 move the archive's RoomId to this entry; other types
                        // keep the previous RoomId.
                        if (n == 1)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].RoomId = m;
                            Debug.Log(UiManager._Instance.playerdata.AcctonArchive[0].RoomId);
                        }

                        // Entries with Id below 100 are searched under Broot and restored with mpp
                        // as the last argument; ids of 100 and above are searched under Sroot and
                        // receive bid instead.
                        if (m < 100)
                        {
                            for (int x = 0; x < UiManager._Instance.Broot.transform.childCount; x++)
                            {
                                if (UiManager._Instance.Broot.transform.GetChild(x).gameObject.transform.name ==
                                    UiManager._Instance.playerdata.completed[i].Id.ToString())
                                {
                                    var s = UiManager._Instance.Broot.transform.GetChild(x).gameObject;
                                    // The camera rig MGC is moved to the old object's position
                                    // before the swap, so the view is already centred when the new
                                    // model appears.
                                    UiManager._Instance.MGC.transform.position = s.transform.position;
                                    Tools.RestoreToModel(s, DataManager._Instance.rebuild[j].NpcIdB, n, mpp);
                                    // RestoreToModel receives s before it is destroyed; Unity
                                    // removes destroyed objects at the end of the frame, not at
                                    // once.
                                    Destroy(s.gameObject);
                                    return;
                                }
                            }
                        }
                        else
                        {
                            for (int x = 0; x < UiManager._Instance.Sroot.transform.childCount; x++)
                            {
                                if (UiManager._Instance.Sroot.transform.GetChild(x).gameObject.transform.name == UiManager._Instance.playerdata.completed[i].Id.ToString())
                                {
                                    var s = UiManager._Instance.Sroot.transform.GetChild(x).gameObject;
                                    UiManager._Instance.MGC.transform.position = s.transform.position;
                                    Tools.RestoreToModel(s, DataManager._Instance.rebuild[j].NpcIdB, n, bid);
                                    Destroy(s.gameObject);
                                    return;
                                }
                            }
                        }
                        

                        // Reached when no child under the chosen root has the entry's name: the
                        // Npcid change above stays in the archive but no model is swapped.
                        return;
                    }
                }

                return;
            }
        }
    }
    
    /// <summary>
    /// Paid variant of the swap for objects under Troot. It checks the rebuild row's Bo against the
    /// account's Bo and shows hint 536 when short; otherwise it subtracts the cost, switches Npcid,
    /// raises NOpId by one, records RoomId for n 1, and replaces the Troot child named after the
    /// entry using mode 4. id is not read.
    /// </summary>
    private void RebT(int m,int n,int id,int bid)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
        {
            if (UiManager._Instance.playerdata.completed[i].Id == m)
            {
                for (int j = 0; j < DataManager._Instance.rebuild.Count; j++)
                {
                    if (DataManager._Instance.rebuild[j].NpcIdA == UiManager._Instance.playerdata.completed[i].Npcid)
                    {
                        // The cost test uses strict greater-than, so a cost equal to the account's
                        // Bo is paid, leaving 0.
                        if (DataManager._Instance.rebuild[j].Bo > UiManager._Instance.playerdata.AcctonArchive[0].Bo)
                        {
                            Tools.HinPanel(Tools.StrHin(536));
                            return;
                        }

                        // Example: Bo 1000 and cost 250 leave 750. The subtraction and the NOpId
                        // increase happen before the scene lookup, so they stand even when no
                        // Troot child matches.
                        UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo -
                                                                             DataManager._Instance.rebuild[j].Bo;
                        UiManager._Instance.playerdata.completed[i].Npcid = DataManager._Instance.rebuild[j].NpcIdB;
                        // Each paid swap moves NOpId one step, which changes which matrix row OpBo
                        // and ShowBtn() look at.
                        UiManager._Instance.playerdata.AcctonArchive[0].NOpId =
                            UiManager._Instance.playerdata.AcctonArchive[0].NOpId + 1;
                        if (n == 1)
                        {
                            UiManager._Instance.playerdata.AcctonArchive[0].RoomId = m;
                            Debug.Log(UiManager._Instance.playerdata.AcctonArchive[0].RoomId);
                        }

                        for (int x = 0; x < UiManager._Instance.Troot.transform.childCount; x++)
                        {
                            if (UiManager._Instance.Troot.transform.GetChild(x).gameObject.transform.name == UiManager._Instance.playerdata.completed[i].Id.ToString())
                            {
                                var s = UiManager._Instance.Troot.transform.GetChild(x).gameObject;
                                // The old object's BoxCollider is turned off before the swap; the
                                // object must have one, since GetComponent gives null otherwise.
                                s.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                                Tools.RestoreToModel(s, DataManager._Instance.rebuild[j].NpcIdB, 4, bid);
                                Destroy(s.gameObject);
                                return;
                            }
                        }
                        
                        return;
                    }
                }

                return;
            }
        }
    }



    /// <summary>
    /// Press counter for Np, reset to 0 each time Np fires.
    /// </summary>
    private int Rp = 0;
    //开启建造重造倒计时
    public void Np()
    {
        // Each call adds one press; once Rp exceeds LnpcN, Np fires. Firing clears the ZyT 2
        // pointer, moves MGC to a fixed spot while NBuId is below 9, calls Npc, resets Rp, raises
        // LnpcN up to 7, hides the progress bar and shows Shouz above NpBtn. Example with LnpcN 2:
        // the bar shows 1/3, then 2/3, and the third press fires.
        Rp++;
        // Because the test is Rp > LnpcN, firing k needs k presses until LnpcN reaches 7, after
        // which every firing needs 8.
        if (Rp > LnpcN)
        {
            if (ZyT == 2)
            {
                ZyT = 0;
                MainPanelmanager.MainPanelview.Zy.SetActive(false);
            }

            // From NBuId 9 on the camera rig stays where it is when Np fires.
            if (UiManager._Instance.playerdata.AcctonArchive[0].NBuId < 9)
            {
                UiManager._Instance.MGC.transform.position = new Vector3(167,2,92);
            }
            Npc();
            Rp = 0;
            
            // LnpcN never exceeds 7, so the wait never grows past eight presses.
            if (LnpcN >= 7)
            {
                LnpcN = 7;
            }
            else
            {
                LnpcN++;
            }
            
            // The bar is emptied before it is hidden, so it starts from 0 the next time it
            // appears.
            MainPanelmanager.MainPanelview.Rp.value = 0;
            MainPanelmanager.MainPanelview.Rp.gameObject.SetActive(false);
            
            MainPanelmanager.MainPanelview.Shouz.gameObject.transform.SetParent(MainPanelmanager.MainPanelview.NpBtn.gameObject.transform);
            // After reparenting, localPosition puts Shouz 150 units above NpBtn's pivot in the
            // button's own space.
            MainPanelmanager.MainPanelview.Shouz.gameObject.transform.localPosition = new Vector2(0,150);
            MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(true);
        }
        else
        {
            MainPanelmanager.MainPanelview.Rp.gameObject.SetActive(true);
            // The fraction uses LnpcN + 1 so the bar would reach 1 on the firing press; with LnpcN
            // 0 this branch is never taken.
            MainPanelmanager.MainPanelview.Rp.value = (float) Rp / (LnpcN+1);
        }
    }

    /// <summary>
    /// Opens the rebuild panel and calls Refreshc on it; Op does the same through this method.
    /// </summary>
    public void ReBuildB()
    {
        UiManager._Instance.InitReBuildPanel();
        UiManager._Instance.ReBuildPanelManager.ReBuildPanelctrl.Refreshc();
    }

    /// <summary>
    /// 教官操作
    /// </summary>
    public void Op()
    {
        ReBuildB();
    }

    /// <summary>
    /// 建造按钮显示
    /// </summary>
    public void BuildControl()
    {
        // Map 100 is the only map where BuildBtn shows; every other MapId hides it.
        if (UiManager._Instance.playerdata.MapId == 100)
        {
            MainPanelmanager.MainPanelview.BuildBtn.gameObject.SetActive(true);
        }
        else
        {
            MainPanelmanager.MainPanelview.BuildBtn.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 1 hides the whole panel; any other value shows it and refreshes the numeric labels through
    /// NumRefresh, not the full Refresh.
    /// </summary>
    public void IsSleep(int i)
    {
        if (i == 1)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
            NumRefresh();
        }
    }
    
    /// <summary>
    /// Sets the map title from the first map row whose Id equals MapId and schedules BackMap 1.5
    /// seconds later. With no matching row neither the text nor the timer is set.
    /// </summary>
    public void MapName()
        {
            for (int i = 0; i < DataManager._Instance.map.Count; i++)
            {
                if (DataManager._Instance.map[i].Id == UiManager._Instance.playerdata.MapId)
                {
                    MainPanelmanager.MainPanelview.MapName.gameObject.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.map[i].NameTX);
                    // Invoke uses the method name as a string, so BackMap must keep that name.
                    Invoke("BackMap",1.5f);
                    return;
                }
            }    
        }
    
    /// <summary>
    /// Hides MapName only while isMap is true and clears the flag, so only the first scheduled call
    /// has an effect until isMap is set true again.
    /// </summary>
    public void BackMap()
        {
            if (isMap)
            {
                isMap = false;
                MainPanelmanager.MainPanelview.MapName.gameObject.SetActive(false);
            }
               
        }
    //关闭主界面
    public void Back()
    {
        // Only this panel's GameObject is deactivated; other panels and the player are left as
        // they are.
        gameObject.SetActive(false);
    }
    
    /// <summary>
    /// Switches into build mode: dismounts if riding, hides the object button box, hides this
    /// panel, sets isBuild, opens the build panel, turns off the player's three SphereColliders on
    /// the root, "Find" and "Body", and removes children named "ND" from the current target.
    /// </summary>
    public void BuildPanel()
    {
        if (UiManager._Instance.isplayerMount == 1)
        {
            Ride();
        }
        // BtnTrue turns ScaleAndMove.istrue off and the next line turns it back on, so the net
        // result is istrue true with the button box hidden.
        BtnTrue();
        Camera.main.GetComponent<ScaleAndMove>().istrue = true;
        Back();
        UiManager._Instance.isBuild = true;
        UiManager._Instance.InitBuildPanel();
        UiManager._Instance.BuildPanelManager.BuildPanelctrl.Refresh();
        // The player must have SphereColliders on itself and on children named "Find" and "Body";
        // each lookup here has no null check.
        UiManager._Instance.player.GetComponent<SphereCollider>().enabled = false;
        UiManager._Instance.player.gameObject.transform.Find("Find").gameObject.transform.GetComponent<SphereCollider>().enabled = false;
        UiManager._Instance.player.gameObject.transform.Find("Body").gameObject.transform.GetComponent<SphereCollider>().enabled = false;

        //清除挂件
        if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go != null)
        {
            // Destroy waits until the end of the frame, so childCount does not shrink during the
            // loop and each child is checked once.
            for (int i = 0; i < UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.childCount; i++)
            {
                if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.GetChild(i).name == "ND")
                {
                    Destroy(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.GetChild(i).gameObject);
                }
            }
        }
    }

    public void label()
    {
        
    }

    /// <summary>
    /// Destroys every child of ObjBtnBox. Destruction takes effect at the end of the frame, so the
    /// old children are still in the hierarchy for the rest of it.
    /// </summary>
    public void BtnEliminate()
    {
        for (int i = 0; i < MainPanelmanager.MainPanelview.ObjBtnBox.transform.childCount; i++)
        {
            Destroy(MainPanelmanager.MainPanelview.ObjBtnBox.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Rebuilds the action button row for btn id str: clears the box, then makes one BodyBtnItem
    /// per btn row with that Id, up to four, skipping Type 4 rows when isTrue is false. Buttons sit
    /// left to right with a 30-unit gap, and the box is then moved left by half the row span.
    /// Example: three 100-wide buttons at 0, 130 and 260 put the box at x -130.
    /// </summary>
    public void ShowBtn(int str,bool isTrue)
    {
        BtnEliminate();
        int i = 0;
        float btnWidthX = 0;
        int Distance = 30;
        MainPanelmanager.MainPanelview.ObjBtnBox.SetActive(true);
        // With no matching rows i stays 0 and btnWidthX 0, so the box ends up at x 15 with nothing
        // in it.
        for (int j = 0; j < DataManager._Instance.btn.Count; j++)
        {
            // Several btn rows may share one Id, and each match becomes its own button.
            if (str == DataManager._Instance.btn[j].Id)
            {
                //功能按钮的显示
                if (!isTrue && DataManager._Instance.btn[j].Type != 4)
                {
                    i++;
                    temp = Instantiate(MainPanelmanager.MainPanelview.BodyBtnItem,
                        MainPanelmanager.MainPanelview.ObjBtnBox.transform);
                    temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.btn[j].Name);
                    temp.GetComponent<Image>().sprite =
                        Tools.PlayerAccoutIcon(DataManager._Instance.btn[j].IconId);
                    // Init runs before str, Type and BodyStr are assigned, so it sees the
                    // component's default values.
                    temp.AddComponent<BodyBtnItem>();
                    temp.GetComponent<BodyBtnItem>().Init();
                    temp.GetComponent<BodyBtnItem>().str = DataManager._Instance.btn[j].Id;
                    temp.GetComponent<BodyBtnItem>().Type = DataManager._Instance.btn[j].Type;
                    temp.GetComponent<BodyBtnItem>().CountDownBtn.gameObject.SetActive(false);
                    // Width is read from the newly made button, and the last button's width is
                    // also used to centre the whole row after the loop.
                    btnWidthX = temp.GetComponent<RectTransform>().rect.width;
                    // i was incremented before this line, so the first button sits at x 0 and each
                    // next one one width plus 30 further right.
                    temp.transform.localPosition = new Vector3((i - 1) * (btnWidthX + Distance), -300);
                    temp.GetComponent<BodyBtnItem>().BodyStr = 1;
                }
                else if(isTrue)
                {
                    i++;
                    temp = Instantiate(MainPanelmanager.MainPanelview.BodyBtnItem,
                        MainPanelmanager.MainPanelview.ObjBtnBox.transform);
                    temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.btn[j].Name);
                    temp.GetComponent<Image>().sprite =
                        Tools.PlayerAccoutIcon(DataManager._Instance.btn[j].IconId);
                    temp.AddComponent<BodyBtnItem>();
                    temp.GetComponent<BodyBtnItem>().Init();
                    temp.GetComponent<BodyBtnItem>().str = DataManager._Instance.btn[j].Id;
                    temp.GetComponent<BodyBtnItem>().Type = DataManager._Instance.btn[j].Type;
                    temp.GetComponent<BodyBtnItem>().CountDownBtn.gameObject.SetActive(false);
                    btnWidthX = temp.GetComponent<RectTransform>().rect.width;
                    temp.transform.localPosition = new Vector3((i - 1) * (btnWidthX + Distance), -300);
                    temp.GetComponent<BodyBtnItem>().BodyStr = 1;
                }
            }

            // The check runs after every row, so the fifth matching row and those after it are
            // never reached.
            if (i == 4)
            {
                break;
            }
        }
        //动态调用坐标点位置
        MainPanelmanager.MainPanelview.ObjBtnBox.transform.localPosition = 
            new Vector3(-(i-1)*((btnWidthX + Distance)/2),-409);
        i = 0;
    }

    public void BtnFalse()
    {
        // BodyStr is set to 2 on every button, but only while the box is active in the hierarchy;
        // ShowBtn creates them with 1.
        if (MainPanelmanager.MainPanelview.ObjBtnBox.activeInHierarchy)
        {
            for (int i = 0; i < MainPanelmanager.MainPanelview.ObjBtnBox.transform.childCount; i++)
            {
                MainPanelmanager.MainPanelview.ObjBtnBox.transform.GetChild(i).GetComponent<BodyBtnItem>().BodyStr = 2;
            }
        }
    }

    public void BtnTrue()
    {
        // Camera.main finds the camera tagged MainCamera; it must have a ScaleAndMove component
        // for the second line.
        MainPanelmanager.MainPanelview.ObjBtnBox.gameObject.SetActive(false);
        Camera.main.GetComponent<ScaleAndMove>().istrue = false;
    }

    //设置
    public void Set()
    {
        // Many handlers start with this guard: an open read panel is closed through its controller
        // before anything else happens.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        UiManager._Instance.InitSetPanel();
    }

    //世界地图
    public void WMap()
    {
        // Like Set, the read panel is closed before the world map panel opens.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        UiManager._Instance.InitWMapPanel();
    }

    //界面刷新
    public void NumRefresh()
    {
        // Redraws the top bar: clears four resource labels, then fills the frame-rate target,
        // resources, name, level, the HP and power bars with their texts, and the experience
        // image. It does not touch shortcuts, the tool icon or the guide; Refresh does that part.
        Eliminate();
        
        // targetFrameRate is the requested rate, not a measured one; -1 stands for the platform
        // default.
        MainPanelmanager.MainPanelview.Fps.text = Application.targetFrameRate.ToString();
        MainPanelmanager.MainPanelview.Food.text = UiManager._Instance.playerdata.AcctonArchive[0].Food.ToString();
        MainPanelmanager.MainPanelview.Ore.text = UiManager._Instance.playerdata.AcctonArchive[0].Ore.ToString();
        MainPanelmanager.MainPanelview.Wood.text = UiManager._Instance.playerdata.AcctonArchive[0].Wood.ToString();
        MainPanelmanager.MainPanelview.Gold.text = UiManager._Instance.playerdata.AcctonArchive[0].Gold.ToString();
        MainPanelmanager.MainPanelview.Crystal.text = UiManager._Instance.playerdata.AcctonArchive[0].Crystal.ToString();
        MainPanelmanager.MainPanelview.Name.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerName.ToString();
        MainPanelmanager.MainPanelview.Lv.text = UiManager._Instance.playerdata.AcctonArchive[0].LV.ToString();
        // Both bars divide as floats, so MaxHp or MaxPlayerPower of 0 gives Infinity or NaN
        // instead of an exception.
        MainPanelmanager.MainPanelview.Hp.value = 
            ((float)UiManager._Instance.playerdata.AcctonArchive[0].Hp / (float)UiManager._Instance.playerdata.AcctonArchive[0].MaxHp);
        MainPanelmanager.MainPanelview.Ep.value = 
            ((float)UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower / 
             (float)UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower);
        MainPanelmanager.MainPanelview.HpNumShow.text = UiManager._Instance.playerdata.AcctonArchive[0].Hp.ToString() + " / " + UiManager._Instance.playerdata.AcctonArchive[0].MaxHp.ToString();
        MainPanelmanager.MainPanelview.EpNumShow.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString() + " / " + UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower.ToString();
        //经验条
        if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
        {
            // The fill is scaled by 0.495, so a full bar covers just under half the image.
            // Example: Exp 30 of MaxExp 60 gives 0.5 times 0.495, about 0.2475.
            MainPanelmanager.MainPanelview.Exp.fillAmount =
                ( (float)UiManager._Instance.playerdata.AcctonArchive[0].Exp 
                    /(float)UiManager._Instance.playerdata.AcctonArchive[0].MaxExp ) * 0.495f ;
        }
        else
        {
            // At or above MaxLV the bar is drawn as full, 0.495, whatever Exp holds.
            MainPanelmanager.MainPanelview.Exp.fillAmount = 0.495f;
        }
    }

    // 道具图标刷新
    public void TcObj()
    {
        //工具图标赋值
        if (Opt == 0)
        {
            // Acts only under Opt 0: finds the weapon row for the equipped Weapon id and, if the
            // player also holds that weapon in AcctonWeapon, shows its icon and calls
            // Tools.PlayerHold. Any other Opt, an unknown weapon id or a weapon not held leaves
            // the icon unchanged.
            for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
            {
                if (DataManager._Instance.weapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonWeapon.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.AcctonWeapon[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                        {
                            UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.weapon[i].IconId);
                            Tools.PlayerHold();
                            return;
                        }
                    }

                    return;
                }
            }
        }
    }
    
    
    
    //主界面主技能按钮更换
    public void RefTool()
    {
        // Picks the tool-button icon from Opt. Opt 0 and 1 show the equipped weapon and Opt 2 and
        // 11 the equipped tool, each only when held, followed by Tools.PlayerHold. Most other
        // modes set a fixed icon id and empty NJ; Opt 18 and 19 do so only when the target reports
        // isGoods. Values such as 21 or above 25 change nothing.
        if (Opt == 0)
        {
            for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
            {
                if (DataManager._Instance.weapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonWeapon.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.AcctonWeapon[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                        {
                            UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.weapon[i].IconId);
                            Tools.PlayerHold();
                            return;
                        }
                    }

                    return;
                }
            }
        }
        else
        {
            // Opt 1 repeats the Opt 0 weapon lookup; both return once the first weapon row for the
            // equipped id is found, held or not.
            if (Opt == 1)
            {
                for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
                {
                    if (DataManager._Instance.weapon[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonWeapon.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonWeapon[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Weapon)
                            {
                                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.weapon[i].IconId);
                                Tools.PlayerHold();
                                return;
                            }
                        }

                        return;
                    }
                }

                return;
            }

            // Opt 2 uses the tool table and AcctonTool keyed by the archive's Tool id, which Ride
            // sets to 0 when mounting.
            if (Opt == 2)
            {
                for (int i = 0; i < DataManager._Instance.tool.Count; i++)
                {
                    if (DataManager._Instance.tool[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Tool)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonTool.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonTool[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Tool)
                            {
                                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.tool[i].IconId);
                                Tools.PlayerHold();
                                return;
                            }
                        }

                        return;
                    }
                }

                return;
            }

            // Opt 3 to 17 are separate ifs rather than an else chain, so exactly one of them
            // matches and control then falls through to the Opt 18 test, which fails for these
            // values and changes nothing more.
            if (Opt == 3)
            {
                // The literal ids go straight to Tools.PlayerAccoutIcon; several modes share the
                // same id.
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(102);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 4)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(101);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 5)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(104);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 6)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(217);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 7)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(101);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }
            
            if (Opt == 8)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(100);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 9)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(102);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 10)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(103);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            // Opt 11 repeats the Opt 2 tool lookup and likewise calls Tools.PlayerHold when the
            // tool is held.
            if (Opt == 11)
            {
                for (int i = 0; i < DataManager._Instance.tool.Count; i++)
                {
                    if (DataManager._Instance.tool[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Tool)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonTool.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonTool[j].Id == UiManager._Instance.playerdata.AcctonArchive[0].Tool)
                            {
                                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.tool[i].IconId);
                                Tools.PlayerHold();
                                return;
                            }
                        }

                        return;
                    }
                }

                return;
            }

            if (Opt == 12)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(211);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 13)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(101);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 14)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(209);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 15)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(101);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 16)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(101);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            if (Opt == 17)
            {
                UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(103);
                MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
            }

            // Opt 18 and 19 read PlayerMoveAi.go without a null check; the target must carry a
            // ShopNpcMove or a Raise component respectively.
            if (Opt == 18)
            {
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
                        .GetComponent<ShopNpcMove>().isGoods) 
				{
                    UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(103);
                    MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
                }
            }
            else
            {
                if (Opt == 19)
                {
                    if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
                            .GetComponent<Raise>().isGoods)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(102);
                        MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
                    }
                }
                else
                {
                    // Opt 20 to 25 are reached only when Opt is neither 18 nor 19; 21 has no
                    // branch and leaves the icon as it was.
                    if (Opt == 20)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(103);
                        MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
                    }

                    if (Opt == 22)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(101);
                        MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
                    }

                    if (Opt == 23)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(103);
                        MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
                    }

                    if (Opt == 24)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(103);
                        MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
                    }

                    if (Opt == 25)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.ToolProp.sprite = Tools.PlayerAccoutIcon(103);
                        MainPanelmanager.MainPanelview.NJ.fillAmount = 0;
                    }
                }
            }
        }
    }
    //界面刷新
    public void Refresh()
    {
        // Full refresh: the same top-bar work as NumRefresh, then the pack-full notice, the tool
        // icon, both shortcut slots and the guide strip through MDiaryR. Because MDiaryR can move
        // the guide on and save, calling Refresh can change stored data.
        Eliminate();
        
        MainPanelmanager.MainPanelview.Fps.text = Application.targetFrameRate.ToString();
        MainPanelmanager.MainPanelview.Food.text = UiManager._Instance.playerdata.AcctonArchive[0].Food.ToString();
        MainPanelmanager.MainPanelview.Ore.text = UiManager._Instance.playerdata.AcctonArchive[0].Ore.ToString();
        MainPanelmanager.MainPanelview.Wood.text = UiManager._Instance.playerdata.AcctonArchive[0].Wood.ToString();
        MainPanelmanager.MainPanelview.Gold.text = UiManager._Instance.playerdata.AcctonArchive[0].Gold.ToString();
        MainPanelmanager.MainPanelview.Crystal.text = UiManager._Instance.playerdata.AcctonArchive[0].Crystal.ToString();
        MainPanelmanager.MainPanelview.Name.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerName.ToString();
        MainPanelmanager.MainPanelview.Lv.text = UiManager._Instance.playerdata.AcctonArchive[0].LV.ToString();
        MainPanelmanager.MainPanelview.Hp.value = 
            ((float)UiManager._Instance.playerdata.AcctonArchive[0].Hp / (float)UiManager._Instance.playerdata.AcctonArchive[0].MaxHp);
        MainPanelmanager.MainPanelview.Ep.value = 
            ((float)UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower / 
             (float)UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower);
        MainPanelmanager.MainPanelview.HpNumShow.text = UiManager._Instance.playerdata.AcctonArchive[0].Hp.ToString() + " / " + UiManager._Instance.playerdata.AcctonArchive[0].MaxHp.ToString();
        MainPanelmanager.MainPanelview.EpNumShow.text = UiManager._Instance.playerdata.AcctonArchive[0].PlayerPower.ToString() + " / " + UiManager._Instance.playerdata.AcctonArchive[0].MaxPlayerPower.ToString();
        //经验条
        if (UiManager._Instance.playerdata.AcctonArchive[0].LV < UiManager._Instance.playerdata.AcctonArchive[0].MaxLV)
        {
            MainPanelmanager.MainPanelview.Exp.fillAmount =
                ( (float)UiManager._Instance.playerdata.AcctonArchive[0].Exp 
                  /(float)UiManager._Instance.playerdata.AcctonArchive[0].MaxExp )* 0.495f ;
        }
        else
        {
            MainPanelmanager.MainPanelview.Exp.fillAmount = 0.495f;
        }

        //道具包满提示
        PackFull();

        //刷新工具图标显示
        RefTool();

        //A
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == 0)
        {
            MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Text").transform.GetComponent<Text>().text = null;
            MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>().sprite =
                null;
            MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>().color =
                Color.clear;
        }
        else
        {
            // A shortcut whose item count has dropped to 0 is cleared in the archive and drawn
            // empty. An id with no prop row leaves the slot as it was. Example: ShortcutA set to
            // an item with 3 left shows "3" with its icon in white.
            for (int i = 0; i < DataManager._Instance.prop.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == DataManager._Instance.prop[i].Id)
                {
                    // NowPropNum is called once for the test and again for the label; both calls
                    // read the same inventory within this method.
                    if (Tools.NowPropNum(DataManager._Instance.prop[i].Id) == 0)
                    {
                        // Clearing the archive here means UseA will show hint 504 on the next
                        // press instead of trying to use an item that is gone.
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = 0;
                        MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Text").transform.GetComponent<Text>()
                            .text = null;
                        MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                            .sprite = null;
                        MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                            .color = Color.clear;
                        break;
                    }

                    MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Text").transform.GetComponent<Text>().text =
                        Tools.NowPropNum(DataManager._Instance.prop[i].Id).ToString();
                    MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                        .sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                    MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                        .color = Color.white;

                    break;
                }
            }
        }


        //B
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB == 0)
        {
            MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Text").transform.GetComponent<Text>().text = null;
            MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>().sprite =
                null;
            MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>().color =
                Color.clear;
        }
        else
        {
            // Slot B follows the same rules as slot A, using ShortcutB and the "Prop_B" child.
            for (int i = 0; i < DataManager._Instance.prop.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB == DataManager._Instance.prop[i].Id)
                {
                    if (Tools.NowPropNum(DataManager._Instance.prop[i].Id) == 0)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = 0;
                        MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Text").transform.GetComponent<Text>()
                            .text = null;
                        MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                            .sprite = null;
                        MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                            .color = Color.clear;
                        break;
                    }

                    MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Text").transform.GetComponent<Text>().text =
                        Tools.NowPropNum(DataManager._Instance.prop[i].Id).ToString();
                    MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                    .sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                    MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                        .color = Color.white;

                    break;
                }
            }
        }


        // The guide strip is redrawn last; it may call NextDiary, advance GuideId and save through
        // DiaryRr.
        MDiaryR();



    }

    /// <summary>
    /// Blanks the Food, Ore, Wood and Gold labels; both callers write them again right away.
    /// Crystal, name, level and bars are not touched.
    /// </summary>
    public void Eliminate()
    {
       
        MainPanelmanager.MainPanelview.Food.text = "";
        MainPanelmanager.MainPanelview.Ore.text = "";
        MainPanelmanager.MainPanelview.Wood.text = "";
        MainPanelmanager.MainPanelview.Gold.text = "";

    }

    //旋转
    public void Spin()
    {
        // Turns the main camera a quarter turn: it shifts the position by 28.28 times a direction
        // built from the yaw plus 45 degrees, then adds 90 degrees of yaw. Example at yaw 0: cos
        // 45 and sin 45 are about 0.707, so x moves by about -20 and z by about +20, and the yaw
        // becomes 90.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        // Both components are taken before the yaw changes, so the shift always uses the old
        // heading.
        var x = Mathf.Cos((Camera.main.transform.eulerAngles.y + 45) * Mathf.Deg2Rad);
        var y = Mathf.Sin((Camera.main.transform.eulerAngles.y + 45) * Mathf.Deg2Rad);
            Camera.main.transform.position = new Vector3(Camera.main.transform.position.x - 28.28f*x,
                Camera.main.transform.position.y, Camera.main.transform.position.z + 28.28f*y);
            Camera.main.transform.eulerAngles = new Vector3(Camera.main.transform.eulerAngles.x,Camera.main.transform.eulerAngles.y + 90,Camera.main.transform.eulerAngles.z);

    }

    public void Ach()
    {
        UiManager._Instance.InitAccoutDesPanel();
    }
    
    //角色信息界面打开
    public void PlayerAccout()
    {
        // In the scene named "Map201" the profile panel does not open, although the read panel has
        // already been closed. Ride calls this when the player has no vehicle.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }

        if (SceneManager.GetActiveScene().name == "Map201")
        {
            return;
        }
        UiManager._Instance.InitAccoutDesPanel();
    }

    /// <summary>
    /// Closes the read panel, then opens the science panel and calls ReScience on it.
    /// </summary>
    public void Architecture()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        UiManager._Instance.InitSciencePanel();
        UiManager._Instance.SciencePanelManager.SciencePanelctrl.ReScience();
    }

    public void Joystick()
    {
        GameObject player = UiManager._Instance.player;
        // The view's Joystick component is handed to PlayerMoveAi before PlayerMoveAi.Init runs,
        // so Init sees it.
        player.GetComponent<PlayerMoveAi>().end = MainPanelmanager.MainPanelview.Joystick.GetComponent<Joystick>();
        player.GetComponent<PlayerMoveAi>().Init();
    }
    
    //背包界面打开
    public void Pack()
    {
        // Opens the pack panel, marks PackOpen and calls Refresh then Cancel on its controller;
        // Delay then runs RefreshTwo 0.05 seconds later.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }

        UiManager._Instance.InitPackPanel();
        UiManager._Instance.PackOpen = true;
        UiManager._Instance.PackPanelManager.PackPanelctrl.Refresh();
        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
        // Invoke names Delay as a string, so the method must keep that name.
        Invoke("Delay",0.05f);//调整红点
    }
    //道具使用A
    public void UseA()
    {
        // An empty slot A shows hint 504; otherwise the item id and the archive's GridNumber are
        // passed to Tools.PlayerUseTwo.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == 0)
        {
            Tools.HinPanel(Tools.StrHin(504));
            return;
        }

        Tools.PlayerUseTwo(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA,UiManager._Instance.playerdata.AcctonArchive[0].GridNumber);
    }

    //道具使用B
    public void UseB()
    {
        // Same as UseA for slot B: an empty slot shows hint 504, otherwise the item and GridNumber
        // go to Tools.PlayerUseTwo.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB == 0)
        {
            Tools.HinPanel(Tools.StrHin(504));
            return;
        }
        Tools.PlayerUseTwo(UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB,UiManager._Instance.playerdata.AcctonArchive[0].GridNumber);
    }
    
    
    /// <summary>
    /// The three ship attacks call ShipAtt with 2 here, 3 in SailAttR and 1 in SailAttP; the player
    /// must have a child named "Ship" with a ShipAi component.
    /// </summary>
    public void SailAttL()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        UiManager._Instance.player.transform.Find("Ship").gameObject.GetComponent<ShipAi>().ShipAtt(2);
    }

    public void SailAttR()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        UiManager._Instance.player.transform.Find("Ship").gameObject.GetComponent<ShipAi>().ShipAtt(3);
    }

    public void SailAttP()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        UiManager._Instance.player.transform.Find("Ship").gameObject.GetComponent<ShipAi>().ShipAtt(1);
    }
    
    //船快捷键
    public void PlayerSail()
    {
        // Secondary action for the current Opt. Opt 0 and 1 do nothing; 2 runs ShipWork, 3 opens
        // tasks, 6 teleports, 10 opens the pedlar, 12 the rebuild panel, 23 the RecNpc panel; all
        // other values are ignored. Each real action first ends the skill toggle when type is
        // false.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }

        if (Opt == 0)
        {
            return;
        }
        if (Opt == 1)
        {
            return;
        }
        if (Opt == 2)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().ShipWork();
            return;
        }
        if (Opt == 3)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            TaskOpen();
            return;
        }
        // Leaving from the scene named "Map009" stamps ByTime with now before Into runs; from
        // other scenes the stored time stays.
        if(Opt == 6)
        {
            //离开世界时间记时
            if (SceneManager.GetActiveScene().name == "Map009")
            {
                UiManager._Instance.playerdata.AcctonArchive[0].ByTime = System.DateTime.Now;
            }
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Into();
            return;
        }
        if (Opt == 10)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Pedlar();
            return;
        }
        if (Opt == 12)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            ReBuild();
            return;
        }

        if (Opt == 23)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            RecNpc();
            return;
        }
        
        
    }

    //动作级部分推进
    public void PlayerGo()
    {
        // Main action button. Ignored while isMove is true; otherwise it dismounts if riding,
        // closes the read panel and runs the handler for Opt. Every handler except Opt 0 and 1
        // first ends the skill toggle when type is false. Values with no branch, such as 21, do
        // nothing after the dismount.
        if (isMove)
        {
            return;
        }
        // The dismount happens even when Opt is 0 and nothing else follows.
        if (UiManager._Instance.isplayerMount == 1)
        {
            Ride();
        }
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        if (Opt == 0)
        {
            
            return;
        }
        //战斗
        if (Opt == 1)
        {
            // Attack skips the skill-toggle check that the other modes perform.
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().PlayerAttack();
            return;
        }
        //工作
        if (Opt == 2)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().PlayerWork();
            return;
        }
        //任务
        if (Opt == 3)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            TaskOpen();
            return;
        }
        //仓储
        if (Opt == 4)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Storing();
            return;
        }
        //睡眠
        if (Opt == 5)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Sleep();
            return;
        }
        //传送
        if (Opt == 6)
        {
            //离开世界时间记时
            if (SceneManager.GetActiveScene().name == "Map009")
            {
                UiManager._Instance.playerdata.AcctonArchive[0].ByTime = System.DateTime.Now;
            }
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Into();
            return;
        }
        //合成
        if (Opt == 7)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Make();
            return;
        }
        
        //农田
        if (Opt == 8)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Farm();
            return;
        }
        //邮局
        if (Opt == 9)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Post();
            return;
        }
        //小贩
        if (Opt == 10)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Pedlar();
            return;
        }
        //钓鱼
        if (Opt == 11)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }

            // fish is only read here; this class never changes it, so the stage must be advanced
            // from outside.
            if (fish == 0)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().PlayerFish();
                return;
            }

            // At stage 1 the press is swallowed after the skill toggle has already been ended.
            if (fish == 1)
            {
                return;
            }

            if (fish == 2)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().Fish();
                return;
            }

            return;
        }
        
        //重建
        if (Opt == 12)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            ReBuild();
            return;
        }
        
        //教官
        if (Opt == 13)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            MatrixGo();
            return;
        }
        //书院
        if (Opt == 14)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            StudyGo();
            return;
        }
        
        //强化
        if (Opt == 15)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            IntensifyGo();
            return;
        }
        
        //祈神
        if (Opt == 16)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            PrayGodsGo();
            return;
        }
        //宠物扫描
        if (Opt == 17)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Favorability();
            return;
        }
        //卖费
        if (Opt == 18)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            
            // Inn opens its panel only when the target's ShopNpcMove reports isGoods, so the press
            // may end after only the skill toggle.
            Inn();
            return;

        }
        //饲料
        if (Opt == 19)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            
            Raise();
            return;

        }
        
        //扭蛋
        if (Opt == 20)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            NiuDan();
            return;
        }
        //地铁开启
        if (Opt == 22)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            OnMet();
            return;
        }
        //资源回收npc
        if (Opt == 23)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }

            RecNpc();
            return;
        }
        //企业
        if (Opt == 24)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }

            EntNpc();
            return;
        }
        //打帆
        if (Opt == 25)
        {
            if (!type)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
                type = true;
            }
            Sail();
            return;
        }
    }
    
    public void Sail()
    {
        // Only targets whose BuildAi.Category is 20 start sailing through SailAi.GoSail. The
        // target must carry BuildAi, and for category 20 also SailAi.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
            .GetComponent<BuildAi>().Category == 20)   
        {
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<SailAi>().GoSail();
        }
    }
    
    //资源回收NPC
    public void RecNpc()
    {
        // Acts only when the target's NpcMoveAi.Category is 8. The panel receives the NPC's Id and
        // object before Refresh, so Refresh sees both.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
            .GetComponent<NpcMoveAi>().Category != 8)
        {
            return;
        }
        UiManager._Instance.InitRecPanel();
        UiManager._Instance.RecPanelManager.RecPanelctrl.NpcID = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
            .GetComponent<NpcMoveAi>().Id;
        UiManager._Instance.RecPanelManager.RecPanelctrl.Npc = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.gameObject;
        UiManager._Instance.RecPanelManager.RecPanelctrl.Refresh();
        
    }
    
    //企业
    public void EntNpc()
    {
        // Stricter than RecNpc: a null target or a disabled NpcMoveAi returns before the category
        // 9 test; NpcMoveAi must still be present on the target.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go == null)
        {
            return;
        }
        if (!UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<NpcMoveAi>().enabled)
        {
            return;
        }
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
            .GetComponent<NpcMoveAi>().Category != 9)
        {
            return;
        }
        // NPC object and Id are set before Refresh, as in RecNpc, but in the opposite order;
        // Refresh runs after both.
        UiManager._Instance.InitEntPanel();
        UiManager._Instance.EntPanelManager.EntPanelctrl.Npc = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.gameObject;
        UiManager._Instance.EntPanelManager.EntPanelctrl.NpcID = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
            .GetComponent<NpcMoveAi>().Id;
        UiManager._Instance.EntPanelManager.EntPanelctrl.Refresh();
    }
    
    //地铁开启
    public void OnMet()
    {
        // Only BuildAi targets of category 19 open the metro panel; the target is stored as JC
        // before Refresh.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
            .GetComponent<BuildAi>().Category != 19)
        {
            return;
        }

        UiManager._Instance.InitMetroPanel();
        UiManager._Instance.MetroPanelManager.MetroPanelctrl.JC = UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.gameObject;
        UiManager._Instance.MetroPanelManager.MetroPanelctrl.Refresh();
    }

    public void Post()
    {
        // The current target is passed to the mailbox panel before Refresh, including when it is
        // null.
        UiManager._Instance.InitMailBoxPanel();
        UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.go =
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go;
        UiManager._Instance.MailBoxPanelManager.MailBoxPanelctrl.Refresh();
    }

    public void Inn()
    {
        // The require panel opens for the target's shopid only when its ShopNpcMove reports
        // isGoods; otherwise nothing happens.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
            .GetComponent<ShopNpcMove>().isGoods)
        {
            UiManager._Instance.InitNpcRequirePanel();
            UiManager._Instance.NpcRequirePanelManager.NpcRequirePanelctrl
                .Refresh(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go
                    .GetComponent<ShopNpcMove>().shopid);
        }



        
    }


    //饲料贩卖机
    public void Raise()
    {
        // For a Raise target with isGoods, ids 4441 and 4442 each need their own second component
        // to report Zt 1 before the raise panel opens; otherwise hint 679 or 724 is shown. Other
        // ids, or isGoods false, do nothing.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<Raise>().isGoods)
        {
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<Raise>().Id == 4441)
            {
                
                // A 4441 target must also carry DWji and a 4442 target DWnu, because each is
                // fetched without a null check.
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<DWji>().Zt == 1)
                {
                    UiManager._Instance.InitRaisePanel();
                    UiManager._Instance.RaisePanelManager.RaisePanelctrl.NpcID =
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<Raise>().Id;
                    UiManager._Instance.RaisePanelManager.RaisePanelctrl.Npc =
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go;
                    UiManager._Instance.RaisePanelManager.RaisePanelctrl.Refresh();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(679));
                }
            }

            // The second id test is a separate if, but a Raise Id cannot equal both values, so at
            // most one branch runs.
            if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<Raise>().Id == 4442)
            {
                if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<DWnu>().Zt == 1)
                {
                    UiManager._Instance.InitRaisePanel();
                    UiManager._Instance.RaisePanelManager.RaisePanelctrl.NpcID =
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go.GetComponent<Raise>().Id;
                    UiManager._Instance.RaisePanelManager.RaisePanelctrl.Npc =
                        UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go;
                    UiManager._Instance.RaisePanelManager.RaisePanelctrl.Refresh();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(724));
                }
            }
        }
    }

    //骑乘
    public void Ride()
    {
        // Toggles mounting. With Car 0 the profile panel opens instead. Dismounting sets the
        // "ride02" icon and calls Tools.PlayerHZ. Mounting is refused with hint 636 where the
        // scene's map row has Ride 0; a scene with no map row allows it. After a dismount or mount
        // Tools.PlayerHurt runs; a refusal returns before it.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }

        // The skill toggle is ended before the vehicle check, so even a press that only opens the
        // profile panel ends it.
        if (!type)
        {
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
            type = true;
        }

        if (UiManager._Instance.playerdata.AcctonArchive[0].Car == 0)
        {
            PlayerAccout();
            return;
        }

        if (UiManager._Instance.isplayerMount == 1)
        {
            UiManager._Instance.isplayerMount = 0;
            UiManager._Instance.playerdata.AcctonArchive[0].isMount = false;
            // Resources.Load gives null when no sprite of that name sits in a Resources folder,
            // and the button image would then be blank.
            MainPanelmanager.MainPanelview.Ride.GetComponent<Image>().sprite = Resources.Load("ride02",typeof(Sprite)) as Sprite;
            Tools.PlayerHZ();
        }
        else if (UiManager._Instance.isplayerMount == 0)
        {
            // The search stops at the first map row whose MapRes equals the active scene's name;
            // Ride 0 there refuses the mount.
            for (int i = 0; i < DataManager._Instance.map.Count; i++)
            {
                if (DataManager._Instance.map[i].MapRes == SceneManager.GetActiveScene().name)
                {
                    if (DataManager._Instance.map[i].Ride != 0)
                    {
                        break;
                    }
                    else
                    {
                        Tools.HinPanel(Tools.StrHin(636));
                        return;
                    }
                    
                }
            }
            // Mounting clears the current target, sets Opt 0, stops attack and gather and sets the
            // archive's Tool to 0, so nothing held stays active while riding.
            MainPanelmanager.MainPanelview.Ride.GetComponent<Image>().sprite = Resources.Load("ride01",typeof(Sprite)) as Sprite;
            UiManager._Instance.isplayerMount = 1;
            UiManager._Instance.playerdata.AcctonArchive[0].isMount = true;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
            Opt = 0;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().isAttack = false;
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().isPlayerGatherL = false;
            UiManager._Instance.playerdata.AcctonArchive[0].Tool = 0;
            // Refresh is called through UiManager's reference to the main panel controller; its
            // RefTool step now sees Opt 0 and shows the equipped weapon if held.
            UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
            Tools.PlayerHZ();
        }

        Tools.PlayerHurt();
    }


    //合成/战炉
    public void Make()
    {
        // Opens the make panel for the targeted workshop. It looks for a PlayerArchitecture record
        // whose ID equals the target's ObjectControlManager.Id and whose x, y and z equal the
        // target parent's position. isManufacture 0 opens the selection view, 1 reopens the
        // running job with the current time, and any other value reopens it and calls Gather.
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go
                    .GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID)
            {
                // Positions are compared with exact float equality, so the stored coordinates must
                // be the very values the parent reports.
                if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.x ==
                    UiManager._Instance.playerdata.PlayerArchitecture[i].x &&
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.y ==
                    UiManager._Instance.playerdata.PlayerArchitecture[i].y &&
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.transform.parent.position.z ==
                    UiManager._Instance.playerdata.PlayerArchitecture[i].z)
                {
                    if (UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture == 0)
                    {
                        UiManager._Instance.InitMakePanel();
                        UiManager._Instance.MakePanelManager.MakePanelctrl.Type = Type;
                        UiManager._Instance.MakePanelManager.MakePanelctrl.te = 0;
                        UiManager._Instance.MakePanelManager.MakePanelctrl.SelectBtn();
                    }
                    else if (UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture == 1)
                    {
                        UiManager._Instance.InitMakePanel();
                        UiManager._Instance.MakePanelManager.MakePanelctrl.Type = Type;
                        UiManager._Instance.MakePanelManager.MakePanelctrl.BackTwo();
                        UiManager._Instance.MakePanelManager.MakePanelctrl.ReMakePanel(UiManager._Instance.playerdata.PlayerArchitecture[i]);
                        // The time is UtcNow.Ticks turned into a TimeSpan, so the value passed is
                        // total seconds on the DateTime tick scale.
                        UiManager._Instance.MakePanelManager.MakePanelctrl.CurrentTime(new TimeSpan(DateTime.UtcNow.Ticks).TotalSeconds);
                    }
                    else
                    {
                        UiManager._Instance.InitMakePanel();
                        UiManager._Instance.MakePanelManager.MakePanelctrl.Type = Type;
                        UiManager._Instance.MakePanelManager.MakePanelctrl.BackTwo();
                        UiManager._Instance.MakePanelManager.MakePanelctrl.ReMakePanel(UiManager._Instance.playerdata.PlayerArchitecture[i]);
                        UiManager._Instance.MakePanelManager.MakePanelctrl.Gather();
                    }
                    return;
                }
            }
        }
        //场景里摆好的工坊还没有记录：建一条空闲记录再打开
        Tools.Architecture(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go);
        // With no matching record, Tools.Architecture registers the target and Make runs again.
        // The recursion ends only when the added record matches on both ID and position.
        Make();
    }

    /// <summary>
    /// Opens the pray panel and refreshes it; BuT uses the same pair of calls for Type 1 build
    /// rows.
    /// </summary>
    public void PrayGodsGo()
    {
        UiManager._Instance.InitPrayPanel();
        UiManager._Instance.PrayPanelManager.PrayPanelctrl.Refresh();
    }
    
    /// <summary>
    /// Opens the intensify panel and calls EquipRefresh on it.
    /// </summary>
    public void IntensifyGo()
    {
        UiManager._Instance.InitIntensifyPanel();
        UiManager._Instance.IntensifyPanelManager.IntensifyPanelctrl.EquipRefresh();
    }

    /// <summary>
    /// The study panel receives PlayerMoveAi.GoId as its NpcId before Refresh.
    /// </summary>
    public void StudyGo()
    {
        UiManager._Instance.InitStudyPanel();
        UiManager._Instance.StudyPanelManager.StudyPanelctrl.NpcId = UiManager._Instance.player.transform
            .GetComponent<PlayerMoveAi>().GoId;
        UiManager._Instance.StudyPanelManager.StudyPanelctrl.Refresh();
    }
    /// <summary>
    /// The matrix panel receives PlayerMoveAi.GoId as its NpcID before Refresh.
    /// </summary>
    public void MatrixGo()
    {
        UiManager._Instance.InitMatrixPanel();
        UiManager._Instance.MatrixPanelManager.MatrixPanelctrl.NpcID = UiManager._Instance.player.transform
            .GetComponent<PlayerMoveAi>().GoId;
        UiManager._Instance.MatrixPanelManager.MatrixPanelctrl.Refresh();
    }


    /// <summary>
    /// /重建
    /// </summary>
    public void ReBuild()
    {
        // Passes the target's BuildAi Id, its ReBuildId and the target itself to the rebuild
        // panel; the target must carry BuildAi.
        UiManager._Instance.InitReBuildPanel();
        UiManager._Instance.ReBuildPanelManager.ReBuildPanelctrl.Refresh(
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<BuildAi>().Id, 
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go.GetComponent<BuildAi>().ReBuildId,
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().go);
    }

    //传送
    public void Into()
    {
        // Teleport. isStorageLocation is switched off before StorageLocation is called, then
        // Tools.MapInto moves the player using PlayerMoveAi.GoId.
        UiManager._Instance.isWhetherAttack = false;
        //先停止现有位置记录
        UiManager._Instance.player.gameObject.
                transform.GetComponent<PlayerMoveAi>().isStorageLocation = false;
        UiManager._Instance.player.gameObject.
            transform.GetComponent<PlayerMoveAi>().StorageLocation();
        
        //传送回之前的世界
        Tools.MapInto(UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().GoId);
        
    }
    //休眠
    public void Sleep()
    {
        // Opens the sleep panel and refreshes it.
        UiManager._Instance.InitSleepPanel();
        UiManager._Instance.SleepPanelManager.SleepPanelctrl.Refresh();
    }
    //任务开启
    public void TaskOpen()
    {
        // Only creates the task panel; no refresh call follows here.
        UiManager._Instance.InitTaskPanel();
    }

    //农田
    public void Farm()
    {
        // A null target returns at once; otherwise the farm panel is bound to the target before
        // Refresh.
        if (UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go == null)
        {
            return;
        }
        UiManager._Instance.InitFarmPanel();
        UiManager._Instance.FarmPanelManager.FarmPanelctrl.Farm =
            UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().go;
        UiManager._Instance.FarmPanelManager.FarmPanelctrl.Refresh();
    }

    //小贩
    public void Pedlar()
    {
        // The pedlar panel receives PlayerMoveAi.GoId as its NpcId before Refresh.
        UiManager._Instance.InitPedlarPanel();
        UiManager._Instance.PedlarPanelManager.PedlarPanelctrl.NpcId = UiManager._Instance.player.transform
            .GetComponent<PlayerMoveAi>().GoId;
        UiManager._Instance.PedlarPanelManager.PedlarPanelctrl.Refresh();
    }

    //仓储
    public void Storing()
    {
        // Opens the pack panel like Pack, but Delay is scheduled after 0.01 seconds, and
        // StoringBox schedules BoxStoring after another 0.01 seconds from this same call, so both
        // timers end at about the same moment.
        UiManager._Instance.InitPackPanel();
        UiManager._Instance.PackOpen = true;
        UiManager._Instance.PackPanelManager.PackPanelctrl.Refresh();
        UiManager._Instance.PackPanelManager.PackPanelctrl.Cancel();
        Invoke("Delay",0.01f);
        StoringBox();
    }

    public void StoringBox()
    {
        // Only schedules BoxStoring; the box panel itself opens when the timer runs.
        Invoke("BoxStoring",0.01f);
    }

    public void BoxStoring()
    {
        // Opens the box panel with GoId as str, then calls Refresh and RefreshTwo on it.
        // CancelInvoke drops any other pending BoxStoring calls on this component, for example
        // from a quick second press.
        UiManager._Instance.InitBoxPanel();
        UiManager._Instance.BoxOpen = true;
        UiManager._Instance.BoxPanelManager.BoxPanelctrl.str = UiManager._Instance.player.transform
            .GetComponent<PlayerMoveAi>().GoId;
        UiManager._Instance.BoxPanelManager.BoxPanelctrl.Refresh();
        UiManager._Instance.BoxPanelManager.BoxPanelctrl.RefreshTwo();
        CancelInvoke("BoxStoring");
    }

    public void Delay()
    {
        // RefreshTwo runs on the pack panel; CancelInvoke then drops any other pending Delay calls
        // from repeated openings.
        UiManager._Instance.PackPanelManager.PackPanelctrl.RefreshTwo();
        CancelInvoke("Delay");
    }

    //道具显示
    public void MainPropIcon()
    {
        //A
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == 0)
        {
            // Redraws only the two shortcut slots, by the same rules as the slot code in Refresh:
            // id 0 is drawn empty, an item whose count is 0 is removed from the slot, and an id
            // with no prop row leaves the slot as it was.
            MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Text").transform.GetComponent<Text>().text = null;
            MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>().sprite =
                null;
            MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>().color =
                Color.clear;
        }
        else
        {
            for (int i = 0; i < DataManager._Instance.prop.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA == DataManager._Instance.prop[i].Id)
                {
                    if (Tools.NowPropNum(DataManager._Instance.prop[i].Id) == 0)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutA = 0;
                        MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Text").transform.GetComponent<Text>()
                            .text = null;
                        MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                            .sprite = null;
                        MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                            .color = Color.clear;
                        break;
                    }

                    MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Text").transform.GetComponent<Text>().text =
                        Tools.NowPropNum(DataManager._Instance.prop[i].Id).ToString();
                    MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                        .sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                    MainPanelmanager.MainPanelview.Shortcut_A.transform.Find("Prop_A").transform.GetComponent<Image>()
                        .color = Color.white;

                    break;
                }
            }
        }
        
        
        //B
        if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB == 0)
        {
            MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Text").transform.GetComponent<Text>().text = null;
            MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>().sprite =
                null;
            MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>().color =
                Color.clear;
        }
        else
        {
            // Slot B mirrors slot A and uses the "Prop_B" child.
            for (int i = 0; i < DataManager._Instance.prop.Count; i++)
            {
                if (UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB == DataManager._Instance.prop[i].Id)
                {
                    if (Tools.NowPropNum(DataManager._Instance.prop[i].Id) == 0)
                    {
                        UiManager._Instance.playerdata.AcctonArchive[0].ShortcutB = 0;
                        MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Text").transform.GetComponent<Text>()
                            .text = null;
                        MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                            .sprite = null;
                        MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                            .color = Color.clear;
                        break;
                    }

                    MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Text").transform.GetComponent<Text>().text =
                        Tools.NowPropNum(DataManager._Instance.prop[i].Id).ToString();
                    MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                    .sprite = Tools.PlayerAccoutIcon(DataManager._Instance.prop[i].IconId);
                    MainPanelmanager.MainPanelview.Shortcut_B.transform.Find("Prop_B").transform.GetComponent<Image>()
                        .color = Color.white;

                    break;
                }
            }
        }
        
    }

    //当动作级选择了远程攻击进行的费用按压显示
    public void LongPress()
    {
        // For each weapon row that matches the equipped Weapon and has Type 2, it enables the
        // Laser line and draws it from the player straight ahead, longPress units long. Below
        // MinRange the length snaps to MinRange, above MaxRange to MaxRange, and inside the range
        // it grows by twice the frame time.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonArchive[0].Weapon == DataManager._Instance.weapon[i].Id &&
                DataManager._Instance.weapon[i].Type == 2)
            {
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().Laser.enabled = true;
                if (longPress < DataManager._Instance.weapon[i].MinRange)
                {
                    longPress = DataManager._Instance.weapon[i].MinRange;
                }
                else if (longPress > DataManager._Instance.weapon[i].MaxRange)
                {
                    longPress = DataManager._Instance.weapon[i].MaxRange;
                }
                else
                {
                    // Called every frame for one second, the length grows by about 2 units.
                    longPress = longPress + (Time.deltaTime * 2);
                }

                UiManager._Instance.player.GetComponent<PlayerMoveAi>().Laser
                    .SetPosition(0, UiManager._Instance.player.transform.position);
                // Example: forward (0,0,1), longPress 5 and the player at (2,0,3) put the end
                // point at (2,0,8).
                Vector3 sile = UiManager._Instance.player.transform.forward.normalized * longPress;
                Vector3 eToPos = new Vector3(UiManager._Instance.player.transform.position.x + sile.x,
                    UiManager._Instance.player.transform.position.y + sile.y,
                    UiManager._Instance.player.transform.position.z + sile.z);
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().Laser.SetPosition(1, eToPos);
            }
        }
       
    }


    #region 任务

    //任务指引
    public void NextDiary()
    {
        // Finishes the current guide step: reports it completed, resets GuidePar, increments
        // GuideId, reports the new id begun, refreshes the guide panel and redraws through
        // DiaryRr. The redraw may finish further steps in a chain.
        TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
        // GuidePar is reset before the next step is drawn, so a step whose progress is not counted
        // again starts its label at 0.
        UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
        UiManager._Instance.playerdata.AcctonArchive[0].GuideId = UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
        TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
        UiManager._Instance.InitGuidePanel();
        UiManager._Instance.GuidePanelManager.GuidePanelctrl.Refresh();
        DiaryRr();
    }


    private void DiaryRr()
    {
        // The outermost call sets Lxcc, so NextDiary calls made while DiaryR moves through
        // finished steps only redraw. Example: steps 6 and 7 both done → the outer call draws 6 →
        // NextDiary → inner draws 7 → NextDiary → inner draws 8; the outer call then saves once
        // and clears Lxcc.
        if (!Lxcc)
        {
            Lxcc = true;
            DiaryR();
            Tools.UpdateAccount(DataManager._Instance.Curret);
            Lxcc = false;
        }
        else
        {
            DiaryR();
        }
    }


    //右侧任务指引的球节
    public void NDiaryR()
    {
        // Updates only the progress text of a count step (Type 3 or lower with PropID above 0)
        // whose goal is not met, as count/target. Met steps, other types and a GuideId with no row
        // leave the text alone. It never advances the guide.
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                if (DataManager._Instance.guide[i].Type <= 3 && DataManager._Instance.guide[i].PropID > 0)
                {
                    // Example: Par 5 with 3 items held shows "[3/5]" after the step text.
                    var PropCount = Tools.NowPropNum(DataManager._Instance.guide[i].PropID);
                    if (DataManager._Instance.guide[i].Par > PropCount)
                    {
                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX)+ "[" +
                                                                    PropCount.ToString() + "/" + DataManager._Instance.guide[i].Par.ToString() +
                                                                    "]";
                        return;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    break;
                }
       
            }
        }
    }

    //主界面任务指引
    //去掉上次的箭头
    void ClearArrow()
    {
        // Destroys every child of the player named "jiantou". Destroy takes effect at the end of
        // the frame, so the loop still visits each child once.
        for (int i = 0; i < UiManager._Instance.player.transform.childCount; i++)
        {
            if (UiManager._Instance.player.transform.GetChild(i).name == "jiantou") Destroy(UiManager._Instance.player.transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Redraws the guide strip for GuideId. It hides Shouz and clears old arrows, adds an arrow for
    /// the listed step ids, points Shouz at a button for a few steps, then fills DiaTi, DiaTe and
    /// DiaTp by the step's Type. Several types first test whether the goal is met and call
    /// NextDiary instead of drawing. With no row for GuideId it falls back to GuideTask.
    /// </summary>
    public void MDiaryR()
    {
        MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(false);
        ClearArrow();
        // Only the first guide row with a matching Id is used; the method returns once it is
        // handled.
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                //增加箭头指引
                if(UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 5 || 
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 6   || 
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 9   ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 13  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 16  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 20  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 23  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 24  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 25  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 26  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 27  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 29  ||                                                 
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 34  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 35  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 36  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 39  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 41  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 45  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 48  ||                                                       
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 50  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 51  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 52  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 53  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 58  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 62  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 67  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 70  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 71  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 72  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 75  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 76  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 88  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 89  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 110 ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 127 ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 136 ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 138)
                {
                    // A new arrow is added under the player on every redraw of these steps; the
                    // earlier ones were removed above.
                    GameObject indicator_01 = Instantiate(Resources.Load("Obj/Scenery/jiantou"),UiManager._Instance.player.gameObject.transform) as GameObject;
                    indicator_01.transform.name = "jiantou";
                }
                // Steps 4, 21 and 30 point Shouz at BuildBtn from 60 left and 40 above, turned 135
                // degrees; steps 28 and 38 point it at Architecture from 80 above, turned 90
                // degrees; any other step puts Shouz back under this panel, hidden.
                if (DataManager._Instance.guide[i].Id == 4 || DataManager._Instance.guide[i].Id == 21 || DataManager._Instance.guide[i].Id == 30)
                {
                    MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(true);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.position =
                        new Vector3(MainPanelmanager.MainPanelview.BuildBtn.transform.position.x - 60,
                            MainPanelmanager.MainPanelview.BuildBtn.transform.position.y + 40,
                            MainPanelmanager.MainPanelview.BuildBtn.transform.position.z);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.rotation =
                        Quaternion.Euler(new Vector3(0, 0, 135));
                    MainPanelmanager.MainPanelview.Shouz.transform.SetParent(MainPanelmanager.MainPanelview.BuildBtn.transform);
                }else if (DataManager._Instance.guide[i].Id == 28 || DataManager._Instance.guide[i].Id == 38)
                {
                    MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(true);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.position =
                        new Vector3(MainPanelmanager.MainPanelview.Architecture.transform.position.x, 
                            MainPanelmanager.MainPanelview.Architecture.transform.position.y + 80,
                            MainPanelmanager.MainPanelview.Architecture.transform.position.z);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.rotation =
                        Quaternion.Euler(new Vector3(0, 0, 90));
                    MainPanelmanager.MainPanelview.Shouz.transform.SetParent(MainPanelmanager.MainPanelview.Architecture.transform);
                }
                else
                {
                    MainPanelmanager.MainPanelview.Shouz.transform.SetParent(gameObject.transform);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(false);
                }
                    
                // Type 3 or lower with PropID above 0 counts that item: below Par the count is
                // stored in GuidePar for the label, reaching Par advances. Example: Par 5 with 3
                // held shows [3/5]; with 5 held NextDiary runs. Without PropID the label uses
                // whatever GuidePar already holds.
                if (DataManager._Instance.guide[i].Type <= 3)
                {
                    if (DataManager._Instance.guide[i].PropID > 0)
                    {
                        var PropCount = Tools.NowPropNum(DataManager._Instance.guide[i].PropID);
                        if (DataManager._Instance.guide[i].Par > PropCount)
                        {
                            
                               
                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = PropCount;
                                
                        }
                        else
                        {                          
                            NextDiary();
                            return;
                        }
                    }

                    MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                    MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                    MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) + "[" +
                                                                UiManager._Instance.playerdata.AcctonArchive[0]
                                                                    .GuidePar.ToString() +
                                                                "/" + DataManager._Instance.guide[i].Par.ToString() + "]";
                    
                    
                }
                else
                {
                    if (DataManager._Instance.guide[i].Type == 4)
                    {
                        // Type 4 advances when the book with Id ObjId has state 2; a book that is
                        // missing or in another state is drawn as pending.
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonBook.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonBook[j].Id == DataManager._Instance.guide[i].ObjId)
                            {
                                if (UiManager._Instance.playerdata.AcctonBook[j].state == 2)
                                {
                                    NextDiary();
                                    return;
                                }

                                break;
                            }
                        }

                        MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                        MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) + "[" +
                                                                    UiManager._Instance.playerdata.AcctonArchive[0]
                                                                        .GuidePar.ToString() +
                                                                    "/" + DataManager._Instance.guide[i].Par.ToString() +
                                                                    "]";
                    
                    
                    }
                    else
                    {
                        if (DataManager._Instance.guide[i].Type == 5)
                        {
                            // Type 5 walks from the building record ObjId to the item row whose
                            // ObjectId is that building, then to its storage entry. A Number below
                            // Par is stored for the label, otherwise the step advances. Only the
                            // first match at each level counts, and a missing link just draws the
                            // step.
                            for (int j = 0; j < UiManager._Instance.playerdata.PlayerArchitecture.Count; j++)
                            {
                                if (UiManager._Instance.playerdata.PlayerArchitecture[j].ID ==
                                    DataManager._Instance.guide[i].ObjId)
                                {
                                    for (int x = 0; x < DataManager._Instance.item.Count; x++)
                                    {
                                        if (DataManager._Instance.item[x].ObjectId ==
                                            UiManager._Instance.playerdata.PlayerArchitecture[j].ID)
                                        {
                                            for (int z = 0;
                                                z < UiManager._Instance.playerdata.PlayerStorageNumber.Count;
                                                z++)
                                            {
                                                if (UiManager._Instance.playerdata.PlayerStorageNumber[z].Id ==
                                                    DataManager._Instance.item[x].Id)
                                                {
                                                    if (UiManager._Instance.playerdata.PlayerStorageNumber[z].Number <
                                                        DataManager._Instance.guide[i].Par)
                                                    {
                                                        UiManager._Instance.playerdata.AcctonArchive[0]
                                                                .GuidePar =
                                                            UiManager._Instance.playerdata.PlayerStorageNumber[z]
                                                                .Number;
                                                        break;
                                                    }
                                                    else
                                                    {
                                                        NextDiary();
                                                        return;
                                                    }
                                                }
                                            }

                                            break;
                                        }
                                    }

                                    break;
                                }
                            }

                            MainPanelmanager.MainPanelview.DiaTi.text =
                                Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                            MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                            MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                                        "[" + UiManager._Instance.playerdata
                                                                            .AcctonArchive[0].GuidePar.ToString() +
                                                                        "/" +
                                                                        DataManager._Instance.guide[i].Par.ToString() +
                                                                        "]";
                        }
                        else
                        {
                            // Type 6 draws GuidePar against Par without testing anything, so its
                            // progress depends on what other code has stored in GuidePar.
                            if (DataManager._Instance.guide[i].Type == 6)
                            {
                                MainPanelmanager.MainPanelview.DiaTi.text =
                                    Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                MainPanelmanager.MainPanelview.DiaTe.text =
                                    Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                                            "[" + UiManager._Instance.playerdata
                                                                                .AcctonArchive[0].GuidePar.ToString() +
                                                                            "/" +
                                                                            DataManager._Instance.guide[i].Par
                                                                                .ToString() +
                                                                            "]";
                            }
                            else
                            {
                                if (DataManager._Instance.guide[i].Type == 7)
                                {
                                    // Type 7 advances when the friend with Id ObjId has Lv of at
                                    // least Par. Otherwise the bottom label comes from strings 50
                                    // to 53 for Par 1 to 4; any other Par leaves DiaTp as it was.
                                    for (int j = 0; j < UiManager._Instance.playerdata.Frienddata.Count; j++)
                                    {
                                        if (UiManager._Instance.playerdata.Frienddata[j].Id ==
                                            DataManager._Instance.guide[i].ObjId)
                                        {
                                            if (UiManager._Instance.playerdata.Frienddata[j].Lv >=
                                                DataManager._Instance.guide[i].Par)
                                            {
                                                NextDiary();
                                                return;
                                            }

                                            break;
                                        }
                                    }

                                    MainPanelmanager.MainPanelview.DiaTi.text =
                                        Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                    MainPanelmanager.MainPanelview.DiaTe.text =
                                        Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                    if (DataManager._Instance.guide[i].Par == 1)
                                    {
                                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(50); 
                                    }else if (DataManager._Instance.guide[i].Par == 2)
                                    {
                                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(51); 
                                    }else if (DataManager._Instance.guide[i].Par == 3)
                                    {
                                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(52); 
                                    }else if (DataManager._Instance.guide[i].Par == 4)
                                    {
                                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(53); 
                                    }
                                    
                                }
                                else
                                {
                                    // Type 8 checks State 2 on the entry with Id PropID in one
                                    // collection picked by ObjId: 1 AcctonWeapon, 2 AcctonSuit, 3
                                    // AcctonBack, 4 AcctonCar, 5 AcctonPet. Any other ObjId, or no
                                    // such entry, only draws the text.
                                    if (DataManager._Instance.guide[i].Type == 8)
                                    {
                                        MainPanelmanager.MainPanelview.DiaTi.text =
                                            Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                        MainPanelmanager.MainPanelview.DiaTe.text =
                                            Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                        MainPanelmanager.MainPanelview.DiaTp.text =
                                            Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                        if (DataManager._Instance.guide[i].ObjId == 1)
                                        {
                                            for (int j = 0;
                                                j < UiManager._Instance.playerdata.AcctonWeapon.Count;
                                                j++)
                                            {
                                                if (UiManager._Instance.playerdata.AcctonWeapon[j].Id ==
                                                    DataManager._Instance.guide[i].PropID)
                                                {
                                                    if (UiManager._Instance.playerdata.AcctonWeapon[j].State ==
                                                        2)
                                                    {
                                                        NextDiary();
                                                        return;
                                                    }

                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            if (DataManager._Instance.guide[i].ObjId == 2)
                                            {
                                                for (int j = 0;
                                                    j < UiManager._Instance.playerdata.AcctonSuit.Count;
                                                    j++)
                                                {
                                                    if (UiManager._Instance.playerdata.AcctonSuit[j].Id ==
                                                        DataManager._Instance.guide[i].PropID)
                                                    {
                                                        if (UiManager._Instance.playerdata.AcctonSuit[j].State ==
                                                            2)
                                                        {
                                                            NextDiary();
                                                            return;
                                                        }

                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (DataManager._Instance.guide[i].ObjId == 3)
                                                {
                                                    for (int j = 0;
                                                        j < UiManager._Instance.playerdata.AcctonBack.Count;
                                                        j++)
                                                    {
                                                        if (UiManager._Instance.playerdata.AcctonBack[j].Id ==
                                                            DataManager._Instance.guide[i].PropID)
                                                        {
                                                            if (UiManager._Instance.playerdata.AcctonBack[j]
                                                                    .State ==
                                                                2)
                                                            {
                                                                NextDiary();
                                                                return;
                                                            }

                                                            break;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (DataManager._Instance.guide[i].ObjId == 4)
                                                    {
                                                        for (int j = 0;
                                                            j < UiManager._Instance.playerdata.AcctonCar.Count;
                                                            j++)
                                                        {
                                                            if (UiManager._Instance.playerdata.AcctonCar[j].Id ==
                                                                DataManager._Instance.guide[i].PropID)
                                                            {
                                                                if (UiManager._Instance.playerdata.AcctonCar[j]
                                                                        .State ==
                                                                    2)
                                                                {
                                                                    NextDiary();
                                                                    return;
                                                                }

                                                                break;
                                                            }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (DataManager._Instance.guide[i].ObjId == 5)
                                                        {
                                                            for (int j = 0;
                                                                j < UiManager._Instance.playerdata.AcctonPet.Count;
                                                                j++)
                                                            {
                                                                if (UiManager._Instance.playerdata.AcctonPet[j].Id ==
                                                                    DataManager._Instance.guide[i].PropID)
                                                                {
                                                                    if (UiManager._Instance.playerdata.AcctonPet[j]
                                                                            .State ==
                                                                        2)
                                                                    {
                                                                        NextDiary();
                                                                        return;
                                                                    }

                                                                    break;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Type 9 advances once LV reaches Par and otherwise shows
                                        // LV/Par; for example LV 4 with Par 6 prints [4/6].
                                        if (DataManager._Instance.guide[i].Type == 9)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].LV >=
                                                DataManager._Instance.guide[i].Par)
                                            {
                                                NextDiary();
                                                return;
                                            }

                                            MainPanelmanager.MainPanelview.DiaTi.text =
                                                Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                            MainPanelmanager.MainPanelview.DiaTe.text =
                                                Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                            MainPanelmanager.MainPanelview.DiaTp.text =
                                                Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                "[" + UiManager._Instance.playerdata.AcctonArchive[0].LV.ToString() +
                                                "/" + DataManager._Instance.guide[i].Par.ToString() + "]";
                                        }
                                        else
                                        {
                                            // Type 10 works the same way on MaxLV instead of LV.
                                            if (DataManager._Instance.guide[i].Type == 10)
                                            {
                                                if (UiManager._Instance.playerdata.AcctonArchive[0].MaxLV >=
                                                    DataManager._Instance.guide[i].Par)
                                                {
                                                    NextDiary();
                                                    return;
                                                }

                                                MainPanelmanager.MainPanelview.DiaTi.text =
                                                    Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                MainPanelmanager.MainPanelview.DiaTe.text =
                                                    Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                MainPanelmanager.MainPanelview.DiaTp.text =
                                                    Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                    "[" + UiManager._Instance.playerdata.AcctonArchive[0].MaxLV
                                                        .ToString() +
                                                    "/" + DataManager._Instance.guide[i].Par.ToString() + "]";
                                            }
                                            else
                                            {
                                                // Types 11, 16, 17 and 19 to 21 only draw text; 12
                                                // and 13 add GuidePar/Par. A Type above 21 leaves
                                                // all three labels as they were.
                                                if (DataManager._Instance.guide[i].Type == 11)
                                                {
                                                    MainPanelmanager.MainPanelview.DiaTi.text =
                                                        Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                    MainPanelmanager.MainPanelview.DiaTe.text =
                                                        Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                    MainPanelmanager.MainPanelview.DiaTp.text =
                                                        Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                                }
                                                else
                                                {
                                                    if (DataManager._Instance.guide[i].Type == 12)
                                                    {
                                                        MainPanelmanager.MainPanelview.DiaTi.text =
                                                            Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                        MainPanelmanager.MainPanelview.DiaTe.text =
                                                            Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                        MainPanelmanager.MainPanelview.DiaTp.text =
                                                            Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                            "[" + UiManager._Instance.playerdata.AcctonArchive[0]
                                                                .GuidePar
                                                                .ToString() +
                                                            "/" + DataManager._Instance.guide[i].Par.ToString() + "]";
                                                    }
                                                    else
                                                    {
                                                        if (DataManager._Instance.guide[i].Type == 13)
                                                        {
                                                            MainPanelmanager.MainPanelview.DiaTi.text =
                                                                Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                            MainPanelmanager.MainPanelview.DiaTe.text =
                                                                Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                            MainPanelmanager.MainPanelview.DiaTp.text =
                                                                Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                                "[" +
                                                                UiManager._Instance.playerdata.AcctonArchive[0]
                                                                    .GuidePar
                                                                    .ToString() +
                                                                "/" + DataManager._Instance.guide[i].Par.ToString() +
                                                                "]";
                                                        }
                                                        else
                                                        {
                                                            if (DataManager._Instance.guide[i].Type == 14)
                                                            {
                                                                MainPanelmanager.MainPanelview.DiaTi.text =
                                                                    Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                                MainPanelmanager.MainPanelview.DiaTe.text =
                                                                    Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                                MainPanelmanager.MainPanelview.DiaTp.text =
                                                                    Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                                                // Type 14 advances when the map row for the active
                                                                // scene has Id ObjId; the search stops at the first
                                                                // row for the scene either way.
                                                                for (int j = 0; j < DataManager._Instance.map.Count; j++)
                                                                {
                                                                    if (DataManager._Instance.map[j].MapRes ==
                                                                        SceneManager.GetActiveScene().name)
                                                                    {
                                                                        if (DataManager._Instance.map[j].Id ==
                                                                            DataManager._Instance.guide[i].ObjId)
                                                                        {
                                                                            NextDiary();
                                                                            return;
                                                                        }

                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (DataManager._Instance.guide[i].Type == 15)
                                                                {
                                                                    MainPanelmanager.MainPanelview.DiaTi.text =
                                                                        Tools.StrHin(DataManager._Instance.guide[i]
                                                                            .TipsTX);
                                                                    MainPanelmanager.MainPanelview.DiaTe.text =
                                                                        Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                                    MainPanelmanager.MainPanelview.DiaTp.text =
                                                                        Tools.StrHin(DataManager._Instance.guide[i]
                                                                            .TaTX);
                                                                    // Type 15 advances once the completed entry ObjId
                                                                    // has an Npcid other than PropID, for example after
                                                                    // Reb or RebT swapped it.
                                                                    for (int j = 0;
                                                                        j < UiManager._Instance.playerdata.completed
                                                                            .Count;
                                                                        j++)
                                                                    {
                                                                        if (UiManager._Instance.playerdata
                                                                                .completed[j].Id ==
                                                                            DataManager._Instance.guide[i].ObjId)
                                                                        {
                                                                            if (UiManager._Instance.playerdata
                                                                                    .completed[j].Npcid !=
                                                                                DataManager._Instance.guide[i].PropID)
                                                                            {
                                                                                NextDiary();
                                                                                return;
                                                                            }

                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (DataManager._Instance.guide[i].Type == 16)
                                                                    {
                                                                        MainPanelmanager.MainPanelview.DiaTi.text =
                                                                            Tools.StrHin(DataManager._Instance.guide[i]
                                                                                .TipsTX);
                                                                        MainPanelmanager.MainPanelview.DiaTe.text =
                                                                            Tools.StrHin(DataManager._Instance.guide[i]
                                                                                .TiTX);
                                                                        MainPanelmanager.MainPanelview.DiaTp.text =
                                                                            Tools.StrHin(DataManager._Instance.guide[i]
                                                                                .TaTX);
                                                                    }
                                                                    else
                                                                    {
                                                                        if (DataManager._Instance.guide[i].Type == 17)
                                                                        {
                                                                            MainPanelmanager.MainPanelview.DiaTi.text =
                                                                                Tools.StrHin(DataManager._Instance
                                                                                    .guide[i].TipsTX);
                                                                            MainPanelmanager.MainPanelview.DiaTe.text =
                                                                                Tools.StrHin(DataManager._Instance
                                                                                    .guide[i].TiTX);
                                                                            MainPanelmanager.MainPanelview.DiaTp.text =
                                                                                Tools.StrHin(DataManager._Instance
                                                                                    .guide[i].TaTX);
                                                                        }
                                                                        else
                                                                        {
                                                                            if (DataManager._Instance.guide[i].Type ==
                                                                                18)
                                                                            {
                                                                                MainPanelmanager.MainPanelview.DiaTi
                                                                                        .text =
                                                                                    Tools.StrHin(DataManager._Instance
                                                                                        .guide[i].TipsTX);
                                                                                MainPanelmanager.MainPanelview.DiaTe
                                                                                        .text =
                                                                                    Tools.StrHin(DataManager._Instance
                                                                                        .guide[i].TiTX);
                                                                                MainPanelmanager.MainPanelview.DiaTp
                                                                                        .text =
                                                                                    Tools.StrHin(DataManager._Instance
                                                                                        .guide[i].TaTX);

                                                                                // Type 18 advances when the myfamily entry with Id
                                                                                // ObjId has any state other than 0.
                                                                                for (int j = 0;
                                                                                    j < UiManager._Instance.playerdata
                                                                                        .myfamily.Count;
                                                                                    j++)
                                                                                {
                                                                                    if (UiManager._Instance.playerdata
                                                                                            .myfamily[j].Id ==
                                                                                        DataManager._Instance.guide[i]
                                                                                            .ObjId)
                                                                                    {
                                                                                        if (UiManager._Instance
                                                                                                .playerdata
                                                                                                .myfamily[j].state != 0)
                                                                                        {
                                                                                            NextDiary();
                                                                                            return;
                                                                                        }

                                                                                        break;
                                                                                    }
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (DataManager._Instance.guide[i]
                                                                                        .Type == 19)
                                                                                {
                                                                                    MainPanelmanager.MainPanelview
                                                                                            .DiaTi.text =
                                                                                        Tools.StrHin(
                                                                                            DataManager._Instance
                                                                                                .guide[i].TipsTX);
                                                                                    MainPanelmanager.MainPanelview
                                                                                            .DiaTe.text =
                                                                                        Tools.StrHin(
                                                                                            DataManager._Instance
                                                                                                .guide[i].TiTX);
                                                                                    MainPanelmanager.MainPanelview
                                                                                            .DiaTp.text =
                                                                                        Tools.StrHin(
                                                                                            DataManager._Instance
                                                                                                .guide[i].TaTX);
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (DataManager._Instance.guide[i]
                                                                                            .Type == 20)
                                                                                    {
                                                                                        MainPanelmanager.MainPanelview
                                                                                                .DiaTi.text =
                                                                                            Tools.StrHin(
                                                                                                DataManager._Instance
                                                                                                    .guide[i].TipsTX);
                                                                                        MainPanelmanager.MainPanelview
                                                                                                .DiaTe.text =
                                                                                            Tools.StrHin(
                                                                                                DataManager._Instance
                                                                                                    .guide[i].TiTX);
                                                                                        MainPanelmanager.MainPanelview
                                                                                                .DiaTp.text =
                                                                                            Tools.StrHin(
                                                                                                DataManager._Instance
                                                                                                    .guide[i].TaTX);
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (DataManager._Instance.guide[i]
                                                                                                .Type == 21)
                                                                                        {
                                                                                            MainPanelmanager
                                                                                                    .MainPanelview
                                                                                                    .DiaTi.text =
                                                                                                Tools.StrHin(
                                                                                                    DataManager
                                                                                                        ._Instance
                                                                                                        .guide[i]
                                                                                                        .TipsTX);
                                                                                            MainPanelmanager
                                                                                                    .MainPanelview
                                                                                                    .DiaTe.text =
                                                                                                Tools.StrHin(
                                                                                                    DataManager
                                                                                                        ._Instance
                                                                                                        .guide[i].TiTX);
                                                                                            MainPanelmanager
                                                                                                    .MainPanelview
                                                                                                    .DiaTp.text =
                                                                                                Tools.StrHin(
                                                                                                    DataManager
                                                                                                        ._Instance
                                                                                                        .guide[i].TaTX);
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                
                // Reached after drawing without advancing, which also skips the task fallback
                // below.
                return;

                
            }
        }

        // No guide row matches GuideId, for example after the last step. GuideTask 0 shows string
        // 620 in all three labels; otherwise the task with that id supplies the text.
        if (GuideTask == 0)
        {
            MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(620);
            MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(620);
            MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(620);
            return;
        }
        
        // Both task types produce the same text: TipsTX alone when NpcId is 0, else TipsTX with
        // the player's Number over NpcNum. Without a PlayrTask entry for the task only the two
        // titles change.
        for (int i = 0; i < DataManager._Instance.task.Count; i++)
        {
            if (DataManager._Instance.task[i].Id == GuideTask)
            {
                MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.task[i].Title);
                MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.task[i].Title);
                for (int j = 0; j < UiManager._Instance.playerdata.PlayrTask.Count; j++)
                {
                    if (UiManager._Instance.playerdata.PlayrTask[j].Id == DataManager._Instance.task[i].Id)
                    {
                        if (DataManager._Instance.task[i].Type == 1)
                        {
                            if (DataManager._Instance.task[i].NpcId == 0)
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX);
                                return;
                            }
                            else
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX) + "[" +
                                                                        UiManager._Instance.playerdata.PlayrTask[j].Number + "/" + DataManager._Instance.task[i].NpcNum +
                                                                        "]";
                                return;
                            }
                            
                        }
                        else
                        {
                            if (DataManager._Instance.task[i].NpcId == 0)
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX);
                                return;
                            }
                            else
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX) + "[" +
                                                                        UiManager._Instance.playerdata.PlayrTask[j].Number + "/" + DataManager._Instance.task[i].NpcNum +
                                                                        "]";
                                return;
                            }
                         
                        }
                    }
                }

                return;
            }
        }
    }
    /// <summary>
    /// 指引数据统一调取
    /// </summary>
    public void DiaryR()
    {
        // Same drawing rules as MDiaryR, written as early returns after each type. NextDiary
        // reaches this through DiaryRr, so auto-advance keeps coming back here until a step is not
        // yet met.
        MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(false);
        ClearArrow();
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            // Only the first guide row matching GuideId is handled; the final return below ends
            // the method for every type.
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                //增加箭头指引
                if(UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 5 || 
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 6   || 
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 9   ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 13  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 16  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 20  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 23  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 24  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 25  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 26  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 27  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 29  ||                                                 
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 34  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 35  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 36  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 39  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 41  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 45  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 48  ||                                                       
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 50  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 51  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 52  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 53  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 58  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 62  ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 67  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 70  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 71  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 72  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 75  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 76  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 88  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 89  ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 110 ||
                    UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 127 ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 136 ||
                   UiManager._Instance.playerdata.AcctonArchive[0].GuideId == 138)
                {
                    // The arrow prefab is loaded from Resources by path and parented to the
                    // player; ClearArrow above has removed the previous one by its name.
                    GameObject indicator_01 = Instantiate(Resources.Load("Obj/Scenery/jiantou"),UiManager._Instance.player.gameObject.transform) as GameObject;
                    indicator_01.transform.name = "jiantou";
                }
                // Shouz is placed by the same step ids and offsets as in MDiaryR, and hidden under
                // this panel for all other steps.
                if (DataManager._Instance.guide[i].Id == 4 || DataManager._Instance.guide[i].Id == 21 || DataManager._Instance.guide[i].Id == 30)
                {
                    MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(true);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.position =
                        new Vector3(MainPanelmanager.MainPanelview.BuildBtn.transform.position.x - 60,
                            MainPanelmanager.MainPanelview.BuildBtn.transform.position.y + 40,
                            MainPanelmanager.MainPanelview.BuildBtn.transform.position.z);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.rotation =
                        Quaternion.Euler(new Vector3(0, 0, 135));
                    MainPanelmanager.MainPanelview.Shouz.transform.SetParent(MainPanelmanager.MainPanelview.BuildBtn.transform);
                }else if (DataManager._Instance.guide[i].Id == 28 || DataManager._Instance.guide[i].Id == 38)
                {
                    MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(true);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.position =
                        new Vector3(MainPanelmanager.MainPanelview.Architecture.transform.position.x, 
                            MainPanelmanager.MainPanelview.Architecture.transform.position.y + 80,
                            MainPanelmanager.MainPanelview.Architecture.transform.position.z);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.transform.rotation =
                        Quaternion.Euler(new Vector3(0, 0, 90));
                    MainPanelmanager.MainPanelview.Shouz.transform.SetParent(MainPanelmanager.MainPanelview.Architecture.transform);
                }
                else
                {
                    MainPanelmanager.MainPanelview.Shouz.transform.SetParent(gameObject.transform);
                    MainPanelmanager.MainPanelview.Shouz.gameObject.SetActive(false);
                }
                    
                // Count steps return straight after drawing; the item count for PropID is read
                // again on every redraw, so a drop below Par after an earlier redraw shows the
                // lower number.
                if (DataManager._Instance.guide[i].Type <= 3)
                {
                    if (DataManager._Instance.guide[i].PropID > 0)
                    {
                        // Example: Par 10 with 10 items held calls NextDiary, and the recursion
                        // through DiaryRr draws the next step before this call returns.
                        var PropCount = Tools.NowPropNum(DataManager._Instance.guide[i].PropID);
                        if (DataManager._Instance.guide[i].Par > PropCount)
                        {
                            
                                    UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = PropCount;
                                
                                
                        }
                        else
                        {
                            NextDiary();
                            return;
                        }
                    }

                    MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                    MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                    MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) + "[" +
                                                                UiManager._Instance.playerdata.AcctonArchive[0]
                                                                    .GuidePar.ToString() +
                                                                "/" + DataManager._Instance.guide[i].Par.ToString() + "]";
                    return;
                }

                // Type 4 draws GuidePar/Par as its progress, but advancement depends only on the
                // book's state.
                if (DataManager._Instance.guide[i].Type == 4)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonBook.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.AcctonBook[j].Id == DataManager._Instance.guide[i].ObjId)
                        {
                            if (UiManager._Instance.playerdata.AcctonBook[j].state == 2)
                            {
                                NextDiary();
                                return;
                            }

                            break;
                        }
                    }

                    MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                    MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                    MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) + "[" +
                                                                UiManager._Instance.playerdata.AcctonArchive[0]
                                                                    .GuidePar.ToString() +
                                                                "/" + DataManager._Instance.guide[i].Par.ToString() +
                                                                "]";
                    return;
                }

                // The innermost break keeps the stored number and falls through to drawing;
                // reaching Par calls NextDiary and returns at once.
                if (DataManager._Instance.guide[i].Type == 5)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.PlayerArchitecture.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.PlayerArchitecture[j].ID ==
                            DataManager._Instance.guide[i].ObjId)
                        {
                            for (int x = 0; x < DataManager._Instance.item.Count; x++)
                            {
                                if (DataManager._Instance.item[x].ObjectId ==
                                    UiManager._Instance.playerdata.PlayerArchitecture[j].ID)
                                {
                                    for (int z = 0; z < UiManager._Instance.playerdata.PlayerStorageNumber.Count; z++)
                                    {
                                        if (UiManager._Instance.playerdata.PlayerStorageNumber[z].Id ==
                                            DataManager._Instance.item[x].Id)
                                        {
                                            if (UiManager._Instance.playerdata.PlayerStorageNumber[z].Number <
                                                DataManager._Instance.guide[i].Par)
                                            {
                                                UiManager._Instance.playerdata.AcctonArchive[0].GuidePar =
                                                    UiManager._Instance.playerdata.PlayerStorageNumber[z].Number;
                                                break;
                                            }
                                            else
                                            {
                                                NextDiary();
                                                return;
                                            }
                                        }
                                    }

                                    break;
                                }
                            }

                            break;
                        }
                    }

                    MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                    MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                    MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) + "[" +
                                                                UiManager._Instance.playerdata.AcctonArchive[0]
                                                                    .GuidePar.ToString() +
                                                                "/" + DataManager._Instance.guide[i].Par.ToString() +
                                                                "]";
                    return;
                }

                // Type 6 only draws, as in MDiaryR.
                if (DataManager._Instance.guide[i].Type == 6)
                {
                    MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                    MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                    MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) + "[" +
                                                                UiManager._Instance.playerdata.AcctonArchive[0]
                                                                    .GuidePar.ToString() +
                                                                "/" + DataManager._Instance.guide[i].Par.ToString() +
                                                                "]";
                    return;
                }

                // Written as a break/advance pair, this tests the same condition as MDiaryR: Lv
                // below Par keeps the step, anything else advances.
                if (DataManager._Instance.guide[i].Type == 7)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.Frienddata.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.Frienddata[j].Id == DataManager._Instance.guide[i].ObjId)
                        {
                            if (UiManager._Instance.playerdata.Frienddata[j].Lv <
                                DataManager._Instance.guide[i].Par)
                            {
                                break;
                            }
                            else
                            {
                                NextDiary();
                                return;
                            }
                        }
                    }

                    MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                    MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                    // Par outside 1 to 4 leaves DiaTp with whatever the previous step wrote.
                    if (DataManager._Instance.guide[i].Par == 1)
                    {
                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(50); 
                    }else if (DataManager._Instance.guide[i].Par == 2)
                    {
                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(51); 
                    }else if (DataManager._Instance.guide[i].Par == 3)
                    {
                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(52); 
                    }else if (DataManager._Instance.guide[i].Par == 4)
                    {
                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(53); 
                    }

                    return;
                }

                // The text is drawn before the collection check, so even a step that advances
                // briefly shows its own text first.
                if (DataManager._Instance.guide[i].Type == 8)
                {
                    MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                    MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                    MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                    if (DataManager._Instance.guide[i].ObjId == 1)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonWeapon.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonWeapon[j].Id ==
                                DataManager._Instance.guide[i].PropID)
                            {
                                if (UiManager._Instance.playerdata.AcctonWeapon[j].State == 2)
                                {
                                    NextDiary();
                                    return;
                                }

                                break;
                            }
                        }
                    }
                    else
                    {
                        if (DataManager._Instance.guide[i].ObjId == 2)
                        {
                            for (int j = 0; j < UiManager._Instance.playerdata.AcctonSuit.Count; j++)
                            {
                                if (UiManager._Instance.playerdata.AcctonSuit[j].Id ==
                                    DataManager._Instance.guide[i].PropID)
                                {
                                    if (UiManager._Instance.playerdata.AcctonSuit[j].State == 2)
                                    {
                                        NextDiary();
                                        return;
                                    }

                                    break;
                                }
                            }
                        }
                        else
                        {
                            if (DataManager._Instance.guide[i].ObjId == 3)
                            {
                                for (int j = 0; j < UiManager._Instance.playerdata.AcctonBack.Count; j++)
                                {
                                    if (UiManager._Instance.playerdata.AcctonBack[j].Id ==
                                        DataManager._Instance.guide[i].PropID)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonBack[j].State == 2)
                                        {
                                            NextDiary();
                                            return;
                                        }

                                        break;
                                    }
                                }
                            }
                            else
                            {
                                if (DataManager._Instance.guide[i].ObjId == 4)
                                {
                                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonCar.Count; j++)
                                    {
                                        if (UiManager._Instance.playerdata.AcctonCar[j].Id ==
                                            DataManager._Instance.guide[i].PropID)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonCar[j].State == 2)
                                            {
                                                NextDiary();
                                                return;
                                            }

                                            break;
                                        }
                                    }
                                }
                                else
                                {
                                    if (DataManager._Instance.guide[i].ObjId == 5)
                                    {
                                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonPet.Count; j++)
                                        {
                                            if (UiManager._Instance.playerdata.AcctonPet[j].Id ==
                                                DataManager._Instance.guide[i].PropID)
                                            {
                                                if (UiManager._Instance.playerdata.AcctonPet[j].State == 2)
                                                {
                                                    NextDiary();
                                                    return;
                                                }

                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Types 9 and above sit in the else branch of Type 8; they share the final
                    // return after drawing.
                    if (DataManager._Instance.guide[i].Type == 9)
                    {
                        if (UiManager._Instance.playerdata.AcctonArchive[0].LV >= DataManager._Instance.guide[i].Par)
                        {
                            NextDiary();
                            return;
                        }

                        MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                        MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                        MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                                    "[" +
                                                                    UiManager._Instance.playerdata.AcctonArchive[0].LV
                                                                        .ToString() +
                                                                    "/" + DataManager._Instance.guide[i].Par.ToString() +
                                                                    "]";
                    }
                    else
                    {
                        // Example for Type 10: MaxLV 30 with Par 40 prints [30/40]; MaxLV 40
                        // advances.
                        if (DataManager._Instance.guide[i].Type == 10)
                        {
                            if (UiManager._Instance.playerdata.AcctonArchive[0].MaxLV >=
                                DataManager._Instance.guide[i].Par)
                            {
                                NextDiary();
                                return;
                            }

                            MainPanelmanager.MainPanelview.DiaTi.text =
                                Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                            MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                            MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                                        "[" + UiManager._Instance.playerdata
                                                                            .AcctonArchive[0].MaxLV
                                                                            .ToString() +
                                                                        "/" +
                                                                        DataManager._Instance.guide[i].Par.ToString() +
                                                                        "]";
                        }
                        else
                        {
                            // Type 11 has no progress numbers; 12 and 13 below print GuidePar/Par.
                            if (DataManager._Instance.guide[i].Type == 11)
                            {
                                MainPanelmanager.MainPanelview.DiaTi.text =
                                    Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                MainPanelmanager.MainPanelview.DiaTe.text =
                                    Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                MainPanelmanager.MainPanelview.DiaTp.text =
                                    Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                            }
                            else
                            {
                                if (DataManager._Instance.guide[i].Type == 12)
                                {
                                    MainPanelmanager.MainPanelview.DiaTi.text =
                                        Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                    MainPanelmanager.MainPanelview.DiaTe.text =
                                        Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                    MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.guide[i].TaTX) +
                                                                                "[" + UiManager._Instance.playerdata
                                                                                    .AcctonArchive[0].GuidePar
                                                                                    .ToString() +
                                                                                "/" +
                                                                                DataManager._Instance.guide[i].Par
                                                                                    .ToString() + "]";
                                }
                                else
                                {
                                    if (DataManager._Instance.guide[i].Type == 13)
                                    {
                                        MainPanelmanager.MainPanelview.DiaTi.text =
                                            Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                        MainPanelmanager.MainPanelview.DiaTe.text =
                                            Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                        MainPanelmanager.MainPanelview.DiaTp.text =
                                            Tools.StrHin(DataManager._Instance.guide[i].TaTX) + "[" +
                                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar.ToString() +
                                            "/" + DataManager._Instance.guide[i].Par.ToString() + "]";
                                    }
                                    else
                                    {
                                        // Type 14 draws its text first, then advances when the
                                        // active scene's map row matches ObjId.
                                        if (DataManager._Instance.guide[i].Type == 14)
                                        {
                                            MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                            MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                            MainPanelmanager.MainPanelview.DiaTp.text =
                                                Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                            for (int j = 0; j < DataManager._Instance.map.Count; j++)
                                            {
                                                if (DataManager._Instance.map[j].MapRes == SceneManager.GetActiveScene().name)
                                                {
                                                    if (DataManager._Instance.map[j].Id ==
                                                        DataManager._Instance.guide[i].ObjId)
                                                    {
                                                        NextDiary();
                                                        return;
                                                    }

                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Type 15 advances as soon as the entry's Npcid
                                            // differs from PropID; an entry that is missing keeps
                                            // the step.
                                            if (DataManager._Instance.guide[i].Type == 15)
                                            {
                                                MainPanelmanager.MainPanelview.DiaTi.text =
                                                    Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                MainPanelmanager.MainPanelview.DiaTe.text =
                                                    Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                MainPanelmanager.MainPanelview.DiaTp.text =
                                                    Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                                for (int j = 0;
                                                    j < UiManager._Instance.playerdata.completed.Count;
                                                    j++)
                                                {
                                                    if (UiManager._Instance.playerdata.completed[j].Id ==
                                                        DataManager._Instance.guide[i].ObjId)
                                                    {
                                                        if (UiManager._Instance.playerdata.completed[j].Npcid !=
                                                            DataManager._Instance.guide[i].PropID)
                                                        {
                                                            NextDiary();
                                                            return;
                                                        }

                                                        break;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                if (DataManager._Instance.guide[i].Type == 16)
                                                {
                                                    MainPanelmanager.MainPanelview.DiaTi.text =
                                                        Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                    MainPanelmanager.MainPanelview.DiaTe.text =
                                                        Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                    MainPanelmanager.MainPanelview.DiaTp.text =
                                                        Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                                }
                                                else
                                                {
                                                    if (DataManager._Instance.guide[i].Type == 17)
                                                    {
                                                        MainPanelmanager.MainPanelview.DiaTi.text =
                                                            Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                        MainPanelmanager.MainPanelview.DiaTe.text =
                                                            Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                        MainPanelmanager.MainPanelview.DiaTp.text =
                                                            Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                                    }
                                                    else
                                                    {
                                                        // Type 18 advances when the family entry's state is
                                                        // anything but 0.
                                                        if (DataManager._Instance.guide[i].Type == 18)
                                                        {
                                                            MainPanelmanager.MainPanelview.DiaTi.text =
                                                                Tools.StrHin(DataManager._Instance.guide[i].TipsTX);
                                                            MainPanelmanager.MainPanelview.DiaTe.text =
                                                                Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                            MainPanelmanager.MainPanelview.DiaTp.text =
                                                                Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                                            for (int j = 0;
                                                                j < UiManager._Instance.playerdata.myfamily.Count;
                                                                j++)
                                                            {
                                                                if (UiManager._Instance.playerdata.myfamily[j].Id ==
                                                                    DataManager._Instance.guide[i]
                                                                        .ObjId)
                                                                {
                                                                    if (UiManager._Instance.playerdata.myfamily[j]
                                                                            .state != 0)
                                                                    {
                                                                        NextDiary();
                                                                        return;
                                                                    }

                                                                    break;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (DataManager._Instance.guide[i].Type == 19)
                                                            {
                                                                MainPanelmanager.MainPanelview.DiaTi.text =
                                                                    Tools.StrHin(DataManager._Instance.guide[i]
                                                                        .TipsTX);
                                                                MainPanelmanager.MainPanelview.DiaTe.text =
                                                                    Tools.StrHin(DataManager._Instance.guide[i].TiTX);
                                                                MainPanelmanager.MainPanelview.DiaTp.text =
                                                                    Tools.StrHin(DataManager._Instance.guide[i].TaTX);
                                                            }
                                                            else
                                                            {
                                                                if (DataManager._Instance.guide[i].Type == 20)
                                                                {
                                                                    MainPanelmanager.MainPanelview.DiaTi.text =
                                                                        Tools.StrHin(DataManager._Instance.guide[i]
                                                                            .TipsTX);
                                                                    MainPanelmanager.MainPanelview.DiaTe.text =
                                                                        Tools.StrHin(DataManager._Instance.guide[i]
                                                                            .TiTX);
                                                                    MainPanelmanager.MainPanelview.DiaTp.text =
                                                                        Tools.StrHin(DataManager._Instance.guide[i]
                                                                            .TaTX);
                                                                }
                                                                else
                                                                {
                                                                    if (DataManager._Instance.guide[i].Type == 21)
                                                                    {
                                                                        MainPanelmanager.MainPanelview.DiaTi.text =
                                                                            Tools.StrHin(DataManager._Instance.guide[i]
                                                                                .TipsTX);
                                                                        MainPanelmanager.MainPanelview.DiaTe.text =
                                                                            Tools.StrHin(DataManager._Instance.guide[i]
                                                                                .TiTX);
                                                                        MainPanelmanager.MainPanelview.DiaTp.text =
                                                                            Tools.StrHin(DataManager._Instance.guide[i]
                                                                                .TaTX);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Every handled type, advanced or not, ends here, so the task fallback runs only
                // when no guide row matched.
                return;
            }
        }

        // Same fallback as in MDiaryR: string 620 in all three labels when GuideTask is 0.
        if (GuideTask == 0)
        {
            MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(620);
            MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(620);
            MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(620);
            return;
        }
        
        // The task text follows the same rules as in MDiaryR; a GuideTask with no task row leaves
        // all three labels unchanged.
        for (int i = 0; i < DataManager._Instance.task.Count; i++)
        {
            if (DataManager._Instance.task[i].Id == GuideTask)
            {
                MainPanelmanager.MainPanelview.DiaTe.text = Tools.StrHin(DataManager._Instance.task[i].Title);
                MainPanelmanager.MainPanelview.DiaTi.text = Tools.StrHin(DataManager._Instance.task[i].Title);
                for (int j = 0; j < UiManager._Instance.playerdata.PlayrTask.Count; j++)
                {
                    if (UiManager._Instance.playerdata.PlayrTask[j].Id == DataManager._Instance.task[i].Id)
                    {
                        if (DataManager._Instance.task[i].Type == 1)
                        {
                            if (DataManager._Instance.task[i].NpcId == 0)
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX);
                                return;
                            }
                            else
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX) + "[" +
                                                                        UiManager._Instance.playerdata.PlayrTask[j].Number + "/" + DataManager._Instance.task[i].NpcNum +
                                                                        "]";
                                return;
                            }
                            
                        }
                        else
                        {
                            if (DataManager._Instance.task[i].NpcId == 0)
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX);
                                return;
                            }
                            else
                            {
                                MainPanelmanager.MainPanelview.DiaTp.text = Tools.StrHin(DataManager._Instance.task[i].TipsTX) + "[" +
                                                                        UiManager._Instance.playerdata.PlayrTask[j].Number + "/" + DataManager._Instance.task[i].NpcNum +
                                                                        "]";
                                return;
                            }
                            
                        }
                    }
                }

                return;
            }
        }
    }

    #endregion

    #region 指引功能

    /// <summary>
    /// 指引页面显示进行调用
    /// </summary>
    public void Diary()
    {
        // Any non-zero TuanOK blocks the diary with hint 4; otherwise the diary panel opens and
        // Refreshc runs.
        if (UiManager._Instance.TuanOK != 0)
        {
            Tools.HinPanel(Tools.StrHin(4));
            return;
        }
        UiManager._Instance.InitDiaryPanel();
        UiManager._Instance.DiaryPanelManager.DiaryPanelctrl.Refreshc();
    }

    #endregion

    #region equip按钮

    /// <summary>
    /// equip界面按钮打开
    /// </summary>
    public void EquipBtn()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        Debug.Log("进入武器界面");
        UiManager._Instance.InitEquipPanel();
        // The equip panel is refreshed with 1 straight after it is created.
        UiManager._Instance.EquipPanelManager.EquipPanelctrl.Refresh(1);
    }

    #endregion

    /// <summary>
    /// Talent按钮
    /// </summary>
    public void Talent()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        Debug.Log("进入才能界面");
        UiManager._Instance.InitTalentPanel();
        // Opens the talent panel and refreshes it after closing the read panel.
        UiManager._Instance.TalentPanelManager.TalentPanelctrl.Refresh();
    }

    
    /// <summary>
    /// Refreshes the favorability panel for PlayerMoveAi.GoId; PlayerGo reaches this under Opt 17.
    /// </summary>
    public void Favorability()
    {
        UiManager._Instance.InitFavorabilityPanel();
        UiManager._Instance.FavorabilityPanelManager.FavorabilityPanelctrl
            .Refresh(UiManager._Instance.player.GetComponent<PlayerMoveAi>().GoId);
    }
    //技能
    public void Skill()
    {
        // Toggles skill mode. Riding is ended first; then nothing changes while fish is not 0 or
        // while the switcher is Fight_Attack. Otherwise SkillRelease receives the current type and
        // the flag flips.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        if (UiManager._Instance.isplayerMount == 1)
        {
            Ride();
        }  
        
        if (fish != 0)
        {
            return;
        }
		//按下技能释放的类型是攻击则返回
		if (UiManager._Instance.player.GetComponent<PlayerMoveAi>().switcher == Switch.Fight_Attack)
		{
			return;
		} 
			
		//技能界面退出
		if (type)
		{
			// SkillRelease always receives the value before the flip: true on leaving, after which
			// type is false, and false on entering, after which it is true.
			UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
			type = false;
			return;
		}
			
		//技能界面进入
		UiManager._Instance.player.GetComponent<PlayerMoveAi>().SkillRelease(type);
		type = true;
    }

    /// <summary>
    /// 主界面道具满图标显示
    /// </summary>
    public void PackFull()
    {
        // Full means the prop count has reached GridNumber: 20 props with 20 slots shows string
        // 673, 19 hides the notice.
        if (UiManager._Instance.playerdata.AcctonProp.Count < UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
        {
            MainPanelmanager.MainPanelview.PackFull.gameObject.SetActive(false);
            MainPanelmanager.MainPanelview.PackFull.text = null;
        }
        else
        {
            MainPanelmanager.MainPanelview.PackFull.gameObject.SetActive(true);
            MainPanelmanager.MainPanelview.PackFull.text = Tools.StrHin(673);
        }
    }

    /// <summary>
    /// 仓库按钮/跳转访问身上道具界面
    /// </summary>
    public void InventoryBtn()
    {
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        Tools.UpdateAccount(DataManager._Instance.Curret); //背包界面连接数据库更新
        UiManager._Instance.InitInventoryPanel();
        UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Refresh();
        // The save and the inventory refresh come before hint 91, so the hint appears over the
        // refreshed panel.
        Tools.HinPanel(Tools.StrHin(91));
    }

    /// <summary>
    /// 扭蛋
    /// </summary>
    public void NiuDan()
    {
        // Closes the read panel, then opens the capsule panel and refreshes it.
        if (UiManager._Instance.ReadPanel)
        {
            UiManager._Instance.ReadPanelManager.ReadPanelctrl.Back();
        }
        UiManager._Instance.InitNiuPanel();
        UiManager._Instance.NiuPanelManager.NiuPanelctrl.Refresh();
    }



    #region 地图按钮

    //追踪开关
    public void TraOp()
    {
        // Swaps TraBg and ZzTitle: opening shows TraBg and hides the title; closing shows the
        // title and redraws it through Track. With an empty track list hint 774 appears and the
        // panel can only open, never close.
        if (UiManager._Instance.playerdata.mytrack.Count > 0)
        {
            if (!MainPanelmanager.MainPanelview.TraBg.gameObject.activeSelf)
            {
                MainPanelmanager.MainPanelview.TraBg.gameObject.SetActive(true);
                 MainPanelmanager.MainPanelview.ZzTitle.gameObject.SetActive(false);
            }
            else
            {
                MainPanelmanager.MainPanelview.TraBg.gameObject.SetActive(false);
                MainPanelmanager.MainPanelview.ZzTitle.gameObject.SetActive(true);
                Track();
            }
        }
        else
        {
            Tools.HinPanel(Tools.StrHin(774));
            if (!MainPanelmanager.MainPanelview.TraBg.gameObject.activeSelf)
            {
                MainPanelmanager.MainPanelview.TraBg.gameObject.SetActive(true);
                MainPanelmanager.MainPanelview.ZzTitle.gameObject.SetActive(false);
            }
                
        }
    }

    public void SysTra()
    {
        // Always ends with Track; if TraBg was open it is closed and the title shown first.
        if (MainPanelmanager.MainPanelview.TraBg.gameObject.activeSelf)
        {
            MainPanelmanager.MainPanelview.TraBg.gameObject.SetActive(false);
            MainPanelmanager.MainPanelview.ZzTitle.gameObject.SetActive(true);
            Track();
        }
        else
        {
            Track();
        }
    }
  

    public void Track()
    {
        // With any tracked items it clears the six lines, writes the title from string 97 and the
        // Tra text, then fills one line per entry as name x Num. An empty list leaves every label
        // as it was.
        if (UiManager._Instance.playerdata.mytrack.Count > 0)
        {
            MainPanelmanager.MainPanelview.ZzPa.text = "";
            MainPanelmanager.MainPanelview.ZzPb.text = "";
            MainPanelmanager.MainPanelview.ZzPc.text = "";
            MainPanelmanager.MainPanelview.ZzPd.text = "";
            MainPanelmanager.MainPanelview.ZzPe.text = "";
            MainPanelmanager.MainPanelview.ZzPf.text = "";
            // Tra 0 prints "..." after the title in place of a string lookup.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Tra == 0)
            {
                MainPanelmanager.MainPanelview.ZzTitle.text = Tools.StrHin(97) + " : " + "...";
            }
            else
            {
                MainPanelmanager.MainPanelview.ZzTitle.text = Tools.StrHin(97)  + " : " +
                                                              Tools.StrHin(UiManager._Instance.playerdata.AcctonArchive[0].Tra); 
            }
            
            // Each count from 1 to 6 has its own branch; a list longer than six matches none, so
            // all six lines stay blank and only the title is written.
            if (UiManager._Instance.playerdata.mytrack.Count == 1)
            {
                MainPanelmanager.MainPanelview.ZzPa.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[0].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[0].Num.ToString();
                return;
            }

            if (UiManager._Instance.playerdata.mytrack.Count == 2)
            {
                MainPanelmanager.MainPanelview.ZzPa.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[0].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[0].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPb.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[1].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[1].Num.ToString();
                return;
            }

            if (UiManager._Instance.playerdata.mytrack.Count == 3)
            {
                MainPanelmanager.MainPanelview.ZzPa.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[0].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[0].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPb.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[1].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[1].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPc.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[2].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[2].Num.ToString();
                return;
            }

            if (UiManager._Instance.playerdata.mytrack.Count == 4)
            {
                MainPanelmanager.MainPanelview.ZzPa.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[0].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[0].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPb.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[1].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[1].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPc.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[2].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[2].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPd.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[3].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[3].Num.ToString();
                return;
            }

            if (UiManager._Instance.playerdata.mytrack.Count == 5)
            {
                MainPanelmanager.MainPanelview.ZzPa.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[0].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[0].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPb.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[1].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[1].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPc.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[2].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[2].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPd.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[3].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[3].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPe.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[4].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[4].Num.ToString();
                return;
            }

            // Six entries fill every line; this is the last branch, so no return is needed after
            // it.
            if (UiManager._Instance.playerdata.mytrack.Count == 6)
            {
                MainPanelmanager.MainPanelview.ZzPa.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[0].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[0].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPb.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[1].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[1].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPc.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[2].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[2].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPd.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[3].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[3].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPe.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[4].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[4].Num.ToString();
                MainPanelmanager.MainPanelview.ZzPf.text = Tools.StrHin(Tools.PropName(UiManager._Instance.playerdata.mytrack[5].Id)) + " x " +
                                                           UiManager._Instance.playerdata.mytrack[5].Num.ToString();
            }
        }
    }
    #endregion

    #region 关卡

 
    

    /// <summary>
    /// Makes a fresh order id, reports a charge request for it through TDGAVirtualCurrency, sets
    /// dreamType 8, then loads and shows the reward ad. Unlike Start, this path also runs in the
    /// editor.
    /// </summary>
    public void DAsleep()
    {
        MakeOdID();
        // The id comes from MakeOdID just above, so every request carries a new OdID.
        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "DAS",1,"GG",1,"DA");
        UiManager._Instance.dreamType = 8;
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }

    private void MakeOdID()
    {
        // OdID is the device id, "_", the current UTC time as text, "_" and a random number from 0
        // to 98, since int Range excludes 99. The time text follows the current culture's DateTime
        // format.
        var Yan = TalkingDataGA.GetDeviceId() + "_";
        if (Yan == null)
        {
            Yan = "Airen+";
        }

        Yan = Yan + System.DateTime.UtcNow;
        Yan = Yan + "_" + UnityEngine.Random.Range(0,99);

        // The result is stored on UiManager so the ad and charge callbacks elsewhere can read the
        // same id.
        UiManager._Instance.OdID = Yan;
        Debug.Log(Yan);
    }
    #endregion
}
