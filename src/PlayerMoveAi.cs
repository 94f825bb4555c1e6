/*
 * Moves the player from the joystick each frame and keeps the nearest interactable selected.
 * Update flags movement on the main panel, saves the position while recording is on, and calls
 * FindEB when Scan's nearest object differs from go; FindEB then publishes the choice to UiManager
 * and MainPanelCtrl. Shot, PlayerWork and Fish end in Gain, which spends stamina, draws down map
 * stock and grants item-table props. Shot and PlayerWork schedule Over to clear the action flags
 * half a second later.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// 玩家：摇杆移动(无物理，每帧读 end.Direction，按 speed 移动)；FindEB 找交互距离 Reach 内最近的可交互物体，
/// 设 go / GoId，把动作(btn 表 Type = MainPanelCtrl.Opt)显示成按钮；攻击、采集、钓鱼按 item 表
/// (ObjectId = 目标ID)获得道具，耗体力，地图产出(mapPn)有存量时扣存量。
/// </summary>
public class PlayerMoveAi : MonoBehaviour
{
    public GameObject go;//当前目标
    /// <summary>
    /// A non-zero GoId with go null means the selection was cleared or destroyed, which makes
    /// Update rescan.
    /// </summary>
    public int GoId;//目标ID
    public Joystick end;//摇杆
    public float speed = 5;//移动速度
    public float Reach = 2;//交互距离
    public Switch switcher = Switch.Idle;
    public LineRenderer Laser;//远程瞄准线
    public bool isAttack;//攻击中
    public bool isPlayerGatherL;//采集中
    public bool isStorageLocation;//持续记录位置

    //进入地图：站到存档位置，开始记录位置，带上存档的宠物
    public void Init()
    {
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        transform.position = new Vector3(a.PlaceX, a.PlaceY, a.PlaceZ);
        speed = 5 * a.Sxd;
        transform.Find("Body").gameObject.SetActive(true);//步行：从海上传送来时下船(Tools.MaSail 的反向)
        // Destroy is deferred to the end of the frame, so indices stay valid during this loop and
        // every Ship child is removed.
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).name == "Ship")
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
        Laser = GetComponent<LineRenderer>();
        Laser.enabled = false;
        isStorageLocation = true;
        StorageLocation();//记下所在场景(传送后)
        Tools.PetJudge();
        FindEB();
    }

    void Update()
    {
        Vector2 d = end.Direction;
        // Written on idle frames too, so the flag drops back to false when the stick is released.
        UiManager._Instance.MainPanelManager.MainPanelctrl.isMove = d.x != 0 || d.y != 0;
        if (go == null && GoId != 0)
        {
            FindEB();//目标被清空(上马、改建等)：重新找面前的物体
        }
        if (d.x == 0 && d.y == 0)
        {
            return;
        }
        Vector3 m = new Vector3(d.x, 0, d.y);
        // Speed follows stick deflection: Direction (0.6, 0.8) at speed 5 covers 5 units per
        // second, and (0.3, 0.4) covers 2.5.
        transform.position += m * speed * Time.deltaTime;
        transform.LookAt(transform.position + m);
        if (isStorageLocation)
        {
            StorageLocation();
        }
        int id;
        bool own;
        // FindEB runs only when the nearest object changes, so Opt and the buttons are not reset
        // on every step.
        if (Scan(transform.position, out id, out own) != go)
        {
            FindEB();
        }
    }

    //记录位置到存档
    public void StorageLocation()
    {
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        a.PlaceX = transform.position.x;
        a.PlaceY = transform.position.y;
        a.PlaceZ = transform.position.z;
        a.PlayerSence = SceneManager.GetActiveScene().name;
    }

    //最近的可交互物体(同距离先到先得；碰撞体已关的不算)；own 为玩家建造物(显示 Type 4 仓储按钮)
    GameObject Scan(Vector3 p, out int id, out bool own)
    {
        GameObject ob = null;
        int i = 0;
        bool o = false;
        float dis = Reach;
        System.Action<Component, int, bool> near = (c, n, b) =>
        {
            float s = Vector2.Distance(new Vector2(p.x, p.z), new Vector2(c.transform.position.x, c.transform.position.z));//地面上的距离
            // The first candidate within Reach is taken with s <= dis; later ones are taken only
            // if strictly closer, so ties keep the earlier find in visiting order. With Reach 2,
            // hits at 1.5 and 1.5 keep the first, and a later one at 1.2 replaces it. Each
            // candidate needs a BoxCollider component.
            if (c.GetComponent<BoxCollider>().enabled && s <= dis && (ob == null || s < dis))
            {
                dis = s;
                ob = c.gameObject;
                i = n;
                o = b;
            }
        };
        foreach (Raise c in FindObjectsOfType<Raise>()) near(c, c.Id, false);
        foreach (ShopNpcMove c in FindObjectsOfType<ShopNpcMove>()) near(c, c.shopid, false);
        foreach (NpcMoveAi c in FindObjectsOfType<NpcMoveAi>()) near(c, c.Id, false);
        foreach (BuildAi c in FindObjectsOfType<BuildAi>()) near(c, c.Id, false);
        foreach (ObjectControlManager c in FindObjectsOfType<ObjectControlManager>()) near(c, c.Id, true);
        id = i;
        own = o;
        return ob;
    }

    /// <summary>
    /// 找面前的物体：设 go / GoId / OptForObject，Opt 取第一个动作，显示动作按钮；没有则清空并隐藏按钮。
    /// </summary>
    public void FindEB()
    {
        int id;
        bool own;
        GameObject ob = Scan(transform.position, out id, out own);
        MainPanelCtrl c = UiManager._Instance.MainPanelManager.MainPanelctrl;
        if (go != null)
        {
            go.GetComponent<TipBuild>().isTarget = false;
        }
        go = ob;
        GoId = id;
        UiManager._Instance.OptForObject = ob;
        c.Opt = 0;
        if (ob == null)
        {
            c.MainPanelmanager.MainPanelview.ObjBtnBox.SetActive(false);
            c.RefTool();
            return;
        }
        ob.GetComponent<TipBuild>().isTarget = true;
        c.Type = id;
        // The first matching btn row in table order wins, and Type 4 rows are skipped unless the
        // target is player-built. For example, rows (Id 7, Type 4) then (Id 7, Type 2) give Opt 4
        // for a built object and Opt 2 otherwise.
        for (int i = 0; i < DataManager._Instance.btn.Count; i++)
        {
            if (DataManager._Instance.btn[i].Id == id && (own || DataManager._Instance.btn[i].Type != 4))
            {
                c.Opt = DataManager._Instance.btn[i].Type;
                break;
            }
        }
        c.RefTool();
        c.ShowBtn(id, own);
    }

    //true 进入技能模式，false 退出
    public void SkillRelease(bool open)
    {
        switcher = open ? Switch.Skill : Switch.Idle;
    }

    //攻击：远程瞄准时打瞄准线末端的目标
    public void PlayerAttack()
    {
        MainPanelCtrl c = UiManager._Instance.MainPanelManager.MainPanelctrl;
        Vector3 p = transform.position;
        if (Laser.enabled)
        {
            // A charged shot aims longPress units ahead: 3 from (0, 0, 0) facing +z aims at (0, 0,
            // 3). The charge is then zeroed, so the next attack is point-blank.
            p = p + transform.forward.normalized * c.longPress;
            Laser.enabled = false;
            c.longPress = 0;
        }
        Shot(p);
    }

    //击中 p 附近最近的目标
    public void Shot(Vector3 p)
    {
        int id;
        bool own;
        if (Scan(p, out id, out own) == null || !Gain(id))
        {
            return;
        }
        switcher = Switch.Fight_Attack;
        isAttack = true;
        // A second shot within 0.5 seconds is cleared by the first shot's pending Over.
        Invoke("Over", 0.5f);
    }

    public void PlayerWork()
    {
        if (go != null && Gain(GoId))
        {
            isPlayerGatherL = true;
            Invoke("Over", 0.5f);
        }
    }

    //船上采集
    public void ShipWork()
    {
        PlayerWork();
    }

    //抛竿：fish 1 等鱼上钩，2 秒后 fish 2 可收竿
    public void PlayerFish()
    {
        if (go == null)
        {
            return;
        }
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 1;
        Invoke("Bite", 2f);
    }

    void Bite()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 2;
    }

    //收竿
    public void Fish()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.fish = 0;
        Gain(GoId);
    }

    void Over()
    {
        isAttack = false;
        isPlayerGatherL = false;
        switcher = Switch.Idle;
    }

    //耗1体力，按 item 表获得目标的产物(各1个)；体力不足提示513，存量用完无收获
    bool Gain(int id)
    {
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        if (a.PlayerPower < 1)
        {
            Tools.HinPanel(Tools.StrHin(513));
            return false;
        }
        // The bag counts as full only when stacks have reached GridNumber and some reward for this
        // target has no stack yet. Rewards that would join existing stacks still go through.
        if (UiManager._Instance.playerdata.AcctonProp.Count >= a.GridNumber && DataManager._Instance.item.Exists(t => t.ObjectId == id && Tools.NowPropNum(t.Id) == 0))
        {
            Tools.HinPanel(Tools.StrHin(673));//背包已满：不耗体力和存量
            return false;
        }
        // Each matching mapPn entry loses one unit. An entry already at zero or below returns
        // false before stamina is spent, and a target without an entry has no stock limit here.
        for (int i = 0; i < UiManager._Instance.playerdata.mapPn.Count; i++)
        {
            if (UiManager._Instance.playerdata.mapPn[i].Id == id)
            {
                if (UiManager._Instance.playerdata.mapPn[i].Num <= 0)
                {
                    return false;
                }
                UiManager._Instance.playerdata.mapPn[i].Num--;
            }
        }
        a.PlayerPower--;
        // Every item row with this ObjectId grants one of its prop, so three rows give three props
        // per action.
        for (int i = 0; i < DataManager._Instance.item.Count; i++)
        {
            if (DataManager._Instance.item[i].ObjectId == id)
            {
                Tools.PlayerGatherTWO(DataManager._Instance.item[i].Id, 1);
            }
        }
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();//数字、背包满、指引检查
        UiManager._Instance.MainPanelManager.MainPanelctrl.NDiaryR();//采集指引的进度[n/m]
        Tools.UpdateAccount(DataManager._Instance.Curret);
        return true;
    }
}
