/*
 * Shared static helpers for gameplay read config tables on DataManager._Instance and change the
 * active save in UiManager._Instance.playerdata, mostly its AcctonArchive[0] entry. They refresh
 * main panel widgets and persist through UpdateAccount, which rewrites Accout.txt under
 * persistentDataPath with every account. The helpers cover recipe unlock checks, currency gain and
 * loss with its display, inventory stacking, building model swaps, models hung on the player, task
 * progress, map travel and dispatch of ad rewards. Table lookups are linear scans that take the
 * first match and report a miss as 0, "" or by doing nothing. Most methods assume a loaded save
 * with at least one AcctonArchive entry and an existing main panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System;
public partial class Tools : MonoBehaviour
{
    /// <summary>
    /// Read by AdReward case 3 and passed to AdLx, which grants ten times this value in currency.
    /// </summary>
    public static int tad = 0;//广告
    /// <summary>
    /// Save and LoadFile join file names onto this folder.
    /// </summary>
    public static readonly string AccountStr = Application.persistentDataPath;//存档文件夹路径
    public static MemoryStream memoryStream = new MemoryStream();//数據緩沖區
    public static int Gain = 1;//加成
    public static int tisnum = 3;//冷却提示次数
    /// <summary>
    /// Returns 1 when the recipe with this Id is found and all four requirements are met, and 2
    /// when it is found but at least one is not met. It returns 0 when the recipe, a referenced
    /// study or friendship row, or the player's matching record is missing. A requirement whose id
    /// is 0 counts as met.
    /// </summary>
    public static int BookOpen(int Id)//框取配方解算
    {
        bool TalA = false;//科技A结算
        bool TalB = false;//科技B结算
        bool FriC = false;//好友C结算
        bool FriD = false;//好友D结算
        // judg marks that the player's record was found for the requirement being checked; it is
        // cleared after each requirement so the next one starts fresh.
        bool judg = false;//判定
        for (int j = 0; j < DataManager._Instance.book.Count; j++)//遍历
        {
            if (DataManager._Instance.book[j].Id == Id)//判定
            {
                //解算科技
                if (DataManager._Instance.book[j].TalentA != 0)//判定科技
                {
                    for (int jj = 0; jj < DataManager._Instance.study.Count; jj++)//遍历表格
                    {
                        // The study row gives the talent type and the level needed; the player's
                        // talent is matched by that type, not by the study row's Id.
                        if (DataManager._Instance.study[jj].Id == DataManager._Instance.book[j].TalentA)//判定
                        {
                            for (int i = 0; i < UiManager._Instance.playerdata.Talentdata.Count; i++)//解算
                            {
                                if (UiManager._Instance.playerdata.Talentdata[i].ID == DataManager._Instance.study[jj].Type)//判定类型
                                {
                                    // Example: the study row needs type 3 at level 5 and the
                                    // player's type 3 talent is level 4, so TalA is false and the
                                    // method ends with 2 instead of 1.
                                    if (UiManager._Instance.playerdata.Talentdata[i].Lv < DataManager._Instance.study[jj].Lv)//判定等级
                                    {
                                        TalA = false;
                                    }
                                    else
                                    {
                                        TalA = true;
                                    }
                                    judg = true;//记录是否存在科技
                                    break;
                                }
                            }
                            // Reached when the study row exists but the player has no talent of
                            // that type; this returns 0 rather than 2.
                            if (!judg)
                            {
                                Debug.Log("没有记录找个科技");
                                return 0;
                            }
                            break;
                        }
                    }
                    // Reached when no study row had the book's TalentA id, since judg is only set
                    // inside the inner match.
                    if (!judg)
                    {
                        Debug.Log("没有找个科技");
                        return 0;
                    }
                    judg = false;
                }
                else
                {
                    TalA = true;
                }
                if (DataManager._Instance.book[j].TalentB != 0)//判定科技
                {
                    for (int jj = 0; jj < DataManager._Instance.study.Count; jj++)//遍历表格
                    {
                        if (DataManager._Instance.study[jj].Id == DataManager._Instance.book[j].TalentB)//判定
                        {
                            for (int i = 0; i < UiManager._Instance.playerdata.Talentdata.Count; i++)//解算
                            {
                                if (UiManager._Instance.playerdata.Talentdata[i].ID == DataManager._Instance.study[jj].Type)//判定类型
                                {
                                    if (UiManager._Instance.playerdata.Talentdata[i].Lv < DataManager._Instance.study[jj].Lv)//判定等级
                                    {
                                        TalB = false;
                                    }
                                    else
                                    {
                                        TalB = true;
                                    }
                                    judg = true;//记录是否存在科技
                                    break;
                                }
                            }
                            if (!judg)
                            {
                                Debug.Log("没有记录找个科技");
                                return 0;
                            }
                            break;
                        }
                    }
                    if (!judg)
                    {
                        Debug.Log("没有找个科技");
                        return 0;
                    }
                    judg = false;
                }
                else
                {
                    TalB = true;
                }
                //解算好友
                if (DataManager._Instance.book[j].FriendC != 0)//判定好友
                {
                    for (int jj = 0; jj < DataManager._Instance.friendship.Count; jj++)//遍历表格
                    {
                        // Friendship rows point to a friend through FriendId; the player's friend
                        // is matched on that and its Lv compared to the row's Lv.
                        if (DataManager._Instance.friendship[jj].Id == DataManager._Instance.book[j].FriendC)//判定
                        {
                            for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)//解算
                            {
                                if (UiManager._Instance.playerdata.Frienddata[i].Id == DataManager._Instance.friendship[jj].FriendId)//判定ID
                                {
                                    if (UiManager._Instance.playerdata.Frienddata[i].Lv < DataManager._Instance.friendship[jj].Lv)//判定等级
                                    {
                                        FriC = false;
                                    }
                                    else
                                    {
                                        FriC = true;
                                    }
                                    judg = true;//记录是否存在好友
                                    break;
                                }
                            }
                            if (!judg)
                            {
                                Debug.Log("没有记录找个好友");
                                return 0;
                            }
                            break;
                        }
                    }
                    if (!judg)
                    {
                        Debug.Log("没有找个好友");
                        return 0;
                    }
                    judg = false;
                }
                else
                {
                    FriC = true;
                }
                if (DataManager._Instance.book[j].FriendD != 0)//判定好友
                {
                    for (int jj = 0; jj < DataManager._Instance.friendship.Count; jj++)//遍历表格
                    {
                        if (DataManager._Instance.friendship[jj].Id == DataManager._Instance.book[j].FriendD)//判定
                        {
                            for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)//解算
                            {
                                if (UiManager._Instance.playerdata.Frienddata[i].Id == DataManager._Instance.friendship[jj].FriendId)//判定ID
                                {
                                    if (UiManager._Instance.playerdata.Frienddata[i].Lv < DataManager._Instance.friendship[jj].Lv)//判定等级
                                    {
                                        FriD = false;
                                    }
                                    else
                                    {
                                        FriD = true;
                                    }
                                    judg = true;//记录是否存在好友
                                    break;
                                }
                            }
                            if (!judg)
                            {
                                Debug.Log("没有记录找个好友");
                                return 0;
                            }
                            break;
                        }
                    }
                    if (!judg)
                    {
                        Debug.Log("没有找个好友");
                        return 0;
                    }
                    judg = false;
                }
                else
                {
                    FriD = true;
                }
                //解配方
                if (TalA)
                {
                    if (TalB)
                    {
                        if (FriC)
                        {
                            if (FriD)
                            {
                                // Reached only when all four flags are true.
                                return 1;//已解开
                            }
                        }
                    }
                }
                // The recipe was found, so the return is 2 here even when only one requirement
                // failed.
                return 2;//无法解开配方
            }
        }
        // No book row had this Id.
        Debug.Log("没有找个配方");
        return 0;
    }
    /// <summary>
    /// Returns the NpcName field of the first friend row with this Id, or 0 when none matches.
    /// </summary>
    public static int FriendName(int Id)//获取好友名称
    {
        for (int j = 0; j < DataManager._Instance.friend.Count; j++)//遍历
        {
            if (DataManager._Instance.friend[j].Id == Id)//判定
            {
                return DataManager._Instance.friend[j].NpcName;
            }
        }
        return 0;
    }
    public static void PetJudge()
    {
        for (int i = 0; i < DataManager._Instance.pet.Count; i++)//遍历宠物表
        {
            // A pet id that is not in the pet table spawns nothing and leaves any current pet
            // model in place.
            if (DataManager._Instance.pet[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Pet)//判定有读取的宠物
            {
                GeneratePet(UiManager._Instance.playerdata.AcctonArchive[0].Pet);
                break;
            }
        }
    }
    /// <summary>
    /// Switches the player into sailing: main panel buttons swap from mail, skill and tool to sail,
    /// and the character Body is hidden. A ship model is parented to the player at its local
    /// origin, and move speed drops to 2.
    /// </summary>
    public static void MaSail()
    {
        UiManager._Instance.MainPanelManager.MainPanelview.MailBtn.SetActive(false);
        UiManager._Instance.MainPanelManager.MainPanelview.SailBtn.SetActive(true);
        UiManager._Instance.MainPanelManager.MainPanelview.SkillBtn.gameObject.SetActive(false);
        UiManager._Instance.MainPanelManager.MainPanelview.ChaneUI();
        UiManager._Instance.player.transform.Find("Body").gameObject.SetActive(false);
        GameObject Ship = Instantiate(Resources.Load("Obj/StaticObj/Chuan002"),UiManager._Instance.player.gameObject.transform)as GameObject;
        Ship.name = "Ship";
        Ship.transform.name = "Ship";
        Ship.transform.localPosition = Vector3.zero;
        Ship.transform.localRotation = Quaternion.Euler(0,0,0);
        UiManager._Instance.MainPanelManager.MainPanelview.Tool.gameObject.SetActive(false);
        UiManager._Instance.MainPanelManager.MainPanelview.SailT.gameObject.SetActive(true);
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().speed = 2;
    }
    /// <summary>
    /// Only type 2 changes anything. It finds the matrix row for id, the completed building whose
    /// Id is that row's ReBID, and the rebuild row whose NpcIdA equals the building's current
    /// Npcid. It then switches the building to NpcIdB, applies the row's Type effect, saves, and
    /// swaps the scene model. Each level breaks after its first match, and if no rebuild row
    /// matches the current Npcid nothing is changed or saved.
    /// </summary>
    public static void AdReb(int type,int id)
    {
        switch(type)
        {
            case 1:
                break;
            case 2:
                for (int i = 0; i < DataManager._Instance.matrix.Count; i++)//遍历矩阵
                {
                    if (DataManager._Instance.matrix[i].Id == id)//判定存在配方
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.completed.Count; j++)//解算
                        {
                            if (UiManager._Instance.playerdata.completed[j].Id == DataManager._Instance.matrix[i].ReBID)//判定改建
                            {
                                for (int jj = 0; jj < DataManager._Instance.rebuild.Count; jj++)//遍历重建
                                {
                                    if (DataManager._Instance.rebuild[jj].NpcIdA == UiManager._Instance.playerdata.completed[j].Npcid)//判定原有模型
                                    {
                                        // Changing Npcid means a later call for the same building
                                        // only matches a rebuild row whose NpcIdA is the new
                                        // NpcIdB.
                                        UiManager._Instance.playerdata.completed[j].Npcid = DataManager._Instance.rebuild[jj].NpcIdB;//修改数据
                                        UiManager._Instance.playerdata.AcctonArchive[0].NOpId += 1;
                                        // Type effects: 1 adds one to MCar, and 3 sets Lks and
                                        // re-initialises the MrNpc on Mnpc. Type 4 sets the speed
                                        // factor to 1.2 in both the save and UiManager, 5 sets
                                        // only the runtime flag Yx, and 6 adds 20 to MPp and shows
                                        // it.
                                        if (DataManager._Instance.matrix[i].Type == 1)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].MCar += 1;
                                        }
                                        else if (DataManager._Instance.matrix[i].Type == 3)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].Lks = 1;
                                            UiManager._Instance.Mnpc.GetComponent<MrNpc>().Init();
                                        }
                                        else if (DataManager._Instance.matrix[i].Type == 4)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].Sxd = 1.2f;
                                            UiManager._Instance.Sdx = 1.2f;
                                        }
                                        else if (DataManager._Instance.matrix[i].Type == 5)
                                        {
                                            UiManager._Instance.Yx = true;
                                        }
                                        else if (DataManager._Instance.matrix[i].Type == 6)
                                        {
                                            UiManager._Instance.playerdata.AcctonArchive[0].MPp = UiManager._Instance.playerdata.AcctonArchive[0].MPp + 20;
                                            UiManager._Instance.MainPanelManager.MainPanelview.MPpN.text = UiManager._Instance.playerdata.AcctonArchive[0].MPp.ToString();
                                        }
                                        // Saved before the model swap, so the new Npcid is on disk
                                        // even if the scene lookup below finds nothing.
                                        UpdateAccount(DataManager._Instance.Curret);
                                        for (int z = 0; z < UiManager._Instance.Troot.transform.childCount; z++)
                                        {
                                            // Scene buildings under Troot are named by their
                                            // completed record Id, so this string compare ties the
                                            // record to its model.
                                            if (UiManager._Instance.Troot.transform.GetChild(z).gameObject.transform.name == UiManager._Instance.playerdata.completed[j].Id.ToString())
                                            {
                                                GameObject MMC = UiManager._Instance.Troot.transform.GetChild(z).gameObject;
                                                UiManager._Instance.MGC.transform.position = MMC.transform.position; 
                                                // Type 4 gets no special handling in RestoreToModel,
                                                // so only name, transform and BuildAi fields carry
                                                // over; MGC was moved to the old model's position
                                                // just before.
                                                RestoreToModel(MMC, DataManager._Instance.rebuild[jj].NpcIdB, 4, 0);
                                                // Destroy is deferred to the end of the frame, after
                                                // the replacement already exists under the same
                                                // parent.
                                                Destroy(MMC.gameObject);
                                                break;
                                            }
                                        }
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.OpBo();
                                        UiManager._Instance.MainPanelManager.MainPanelctrl.ShowBtn();
                                        break;
                                    }
                                }
                                break;
                            }
                        }
                        break;
                    }
                }
                break;
        }
    }
    public static void TAdBo()//少量货币
    {
    }
    public static void AdNpc()
    {
        // Enabling TuanGo and then calling Init in the same call means its first FixedUpdate
        // already sees the 0.5 s timer and 30 spawns.
        UiManager._Instance.Mnpc.GetComponent<TuanGo>().enabled = true;
        UiManager._Instance.Kaif();
        // MGC moves to (172, 2, 92), the same x and z as the bridge point the tour members walk
        // to.
        UiManager._Instance.MGC.gameObject.transform.position = new Vector3(172, 2, 92);
        UiManager._Instance.Mnpc.transform.GetComponent<TuanGo>().Init();
        HinPanel(StrHin(44));
    }//爬梯佬
    public static void AdLx(long Tim)
    {
        // Example: Tim of 500 grants 5000 through BoNShow.
        BoNShow(Tim * 10);
        HinPanel(StrHin(48));
    }//年来钞
    /// <summary>
    /// Integer division truncates rather than rounds: 1999 shows as "1K", 999999 as "999K" and
    /// 2500000000 as "2G"; values under 1000, including negatives, print in full.
    /// </summary>
    public static string Xians(long bo)
    {
        string text;
        if(bo >= 1000000000000)
        {
            text = (bo/1000000000000L).ToString("F0")+"T";
        }
        else if(bo >= 1000000000)
        {
            text = (bo/1000000000L).ToString("F0")+"G";
        }
        else if(bo>=1000000)
        {
            text = (bo/1000000L).ToString("F0")+"M";
        }
        else if(bo>=1000)
        {
            text = (bo/1000L).ToString("F0")+"K";
        }
        else
        {
            text = bo.ToString();
        }
        return text;
    }
    /// <summary>
    /// Adds TBo only while Bo is under 9e18 and TBo is under 223372036854775800. Together these
    /// keep the sum at most 9223372036854775800, just below long.MaxValue, so the addition cannot
    /// overflow. A TBo at or above its limit is ignored without any display change.
    /// </summary>
    public static void BoNShow(long TBo)
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < 9000000000000000000)
        {
            if(TBo < 223372036854775800)//有上限的算
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo + TBo;
                // The sum can reach 9e18 or more, in which case the value is kept but the label
                // shows "Max" with the widest background.
                if(UiManager._Instance.playerdata.AcctonArchive[0].Bo < 9000000000000000000)
                {
                    UiManager._Instance.MainPanelManager.MainPanelview.Bo.text= UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
                    // Background width follows the size of the number: under one million 270,
                    // under one billion 370, otherwise 470.
                    if(UiManager._Instance.playerdata.AcctonArchive[0].Bo < 1000000)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.BoBg.sizeDelta = new Vector2(270f,63);
                    }
                    else if(UiManager._Instance.playerdata.AcctonArchive[0].Bo < 1000000000)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.BoBg.sizeDelta = new Vector2(370f,63);
                    }
                    else if(UiManager._Instance.playerdata.AcctonArchive[0].Bo < 1000000000000)
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.BoBg.sizeDelta = new Vector2(470f,63);
                    }
                    else
                    {
                        UiManager._Instance.MainPanelManager.MainPanelview.BoBg.sizeDelta = new Vector2(470f,63);
                    }
                }
                else
                {
                    UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = "Max";
                    UiManager._Instance.MainPanelManager.MainPanelview.BoBg.sizeDelta = new Vector2(620f,63);
                }
            }
        }
        else
        {
            UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = "Max";
            UiManager._Instance.MainPanelManager.MainPanelview.BoBg.sizeDelta = new Vector2(620f,63);
        }
    }
    public static void BoTShow(long TBo)
    {
        // Callers get no failure signal: a cost larger than Bo leaves it at 0 instead of refusing,
        // and only the text is updated, not the BoBg width.
        if(UiManager._Instance.playerdata.AcctonArchive[0].Bo >= TBo)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo - TBo;
            UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
        }
        else
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Bo = 0;
            UiManager._Instance.MainPanelManager.MainPanelview.Bo.text = "0";
        }
    }

    /// <summary>
    /// 写文件到存档文件夹
    /// </summary>
    public static void Save(string name, string text)
    {
        // WriteAllText replaces the whole file each time.
        File.WriteAllText(Path.Combine(AccountStr, name), text);
    }
    /// <summary>
    /// 读存档文件夹的文件，没有时返回""
    /// </summary>
    public static string LoadFile(string name)
    {
        string path = Path.Combine(AccountStr, name);
        if (!File.Exists(path))
        {
            return "";
        }
        return File.ReadAllText(path);
    }
    /// <summary>
    /// 更新账号存档：账号在全部账号列表里，整个列表写入Accout.txt
    /// </summary>
    public static void UpdateAccount(AcctonModel acc)
    {
        // Writes the full DataManager._Instance.acc list as JSON, so every account is rewritten on
        // each call.
        Save("Accout.txt", Newtonsoft.Json.JsonConvert.SerializeObject(DataManager._Instance.acc));
    }
    /// <summary>
    /// 分配存档：当前账号的当前存档位成为playerdata
    /// </summary>
    public static void Allocation()
    {
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            // The first slot whose Id equals AcctonDataId becomes playerdata; with no match,
            // playerdata keeps its old value.
            if (DataManager._Instance.Curret.AcctonData[i].Id == DataManager._Instance.Curret.AcctonDataId)
            {
                UiManager._Instance.playerdata = DataManager._Instance.Curret.AcctonData[i];
                return;
            }
        }
    }
    /// <summary>
    /// 文本表取文本，没有时返回""
    /// </summary>
    public static string StrHin(int id)
    {
        for (int i = 0; i < DataManager._Instance.hint.Count; i++)
        {
            if (DataManager._Instance.hint[i].Id == id)
            {
                return DataManager._Instance.hint[i].Text;
            }
        }
        return "";
    }
    /// <summary>
    /// 开始游戏：帧率(主界面Fps显示)
    /// </summary>
    public static void PlayLight()
    {
        Application.targetFrameRate = 60;
    }
    /// <summary>
    /// 提示框
    /// </summary>
    public static void HinPanel(string text)
    {
        // InitHintPanel has to run first so HintPanelManager exists when the text is set.
        UiManager._Instance.InitHintPanel();
        UiManager._Instance.HintPanelManager.HintPanelview.HintText.text = text;
    }
    /// <summary>
    /// 头顶对话气泡：UPCanvasRota让它朝向镜头，2秒后淡出并销毁
    /// </summary>
    public static void HinSpeakPanel(GameObject obj, int id)
    {
        // Parented to obj so the bubble follows it, 2.5 units above its origin; only the Dialogue
        // text is filled, and NameShow keeps the prefab text.
        GameObject Speak = Instantiate(Resources.Load("SpeakPanel"), obj.transform) as GameObject;
        Speak.transform.localPosition = new Vector3(0, 2.5f, 0);
        Speak.transform.Find("DBack/Dialogue").GetComponent<Text>().text = StrHin(id);
        Speak.AddComponent<UPCanvasRota>();
    }
    /// <summary>
    /// 背包里道具的数量
    /// </summary>
    public static int NowPropNum(int id)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Id == id)
            {
                // Only the first slot with this id is counted.
                return UiManager._Instance.playerdata.AcctonProp[i].Number;
            }
        }
        return 0;
    }
    /// <summary>
    /// 背包里道具是否至少n个
    /// </summary>
    public static bool PlayerPackMackNumber(int id, int n)
    {
        // Example: holding 3 with n of 5 returns false.
        return NowPropNum(id) >= n;
    }
    /// <summary>
    /// 消耗道具，用完的格子空出来
    /// </summary>
    public static void PlayerCosProp(int id, int n)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Id == id)
            {
                // The count is not checked first: holding 3 and consuming 5 gives -2 and the slot
                // is removed. The return right after RemoveAt keeps the loop index from going
                // stale.
                UiManager._Instance.playerdata.AcctonProp[i].Number -= n;
                if (UiManager._Instance.playerdata.AcctonProp[i].Number <= 0)
                {
                    UiManager._Instance.playerdata.AcctonProp.RemoveAt(i);
                }
                return;
            }
        }
    }
    /// <summary>
    /// 获得道具：已有的叠加，新道具占一格；背包格(GridNumber)满了提示并不放入，返回 false
    /// </summary>
    public static bool PlayerGatherTWO(int id, int n)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonProp.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonProp[i].Id == id)
            {
                // Stacking onto an existing slot has no limit and does not check GridNumber.
                UiManager._Instance.playerdata.AcctonProp[i].Number += n;
                return true;
            }
        }
        // Example: GridNumber 20 with 20 slots filled rejects a new id but still accepts more of
        // an id already held.
        if (UiManager._Instance.playerdata.AcctonProp.Count >= UiManager._Instance.playerdata.AcctonArchive[0].GridNumber)
        {
            HinPanel(StrHin(673));//背包已满
            return false;
        }
        AcctonProp prop = new AcctonProp();
        prop.Id = id;
        prop.Number = n;
        UiManager._Instance.playerdata.AcctonProp.Add(prop);
        return true;
    }
    /// <summary>
    /// 建筑的生产记录(父物体位置为记录位置)；场景里摆好的建筑还没有记录时建一条空闲记录
    /// </summary>
    public static PlayerArchitecture Architecture(GameObject b)
    {
        int id = b.GetComponent<ObjectControlManager>().Id;
        Vector3 p = b.transform.parent.position;
        // Records are keyed by building id and the exact float position of the parent, so the
        // child's own offset plays no part; a newly added record is not saved here.
        PlayerArchitecture a = UiManager._Instance.playerdata.PlayerArchitecture.Find(r => r.ID == id && r.x == p.x && r.y == p.y && r.z == p.z);
        if (a == null)
        {
            a = new PlayerArchitecture { ID = id, x = p.x, y = p.y, z = p.z };
            UiManager._Instance.playerdata.PlayerArchitecture.Add(a);
        }
        return a;
    }
    /// <summary>
    /// 道具名称文本ID
    /// </summary>
    public static int PropName(int id)
    {
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (DataManager._Instance.prop[i].Id == id)
            {
                return DataManager._Instance.prop[i].NameTX;
            }
        }
        return 0;
    }
    /// <summary>
    /// 道具图标ID
    /// </summary>
    public static int PropIcon(int id)
    {
        for (int i = 0; i < DataManager._Instance.prop.Count; i++)
        {
            if (DataManager._Instance.prop[i].Id == id)
            {
                return DataManager._Instance.prop[i].IconId;
            }
        }
        return 0;
    }
    /// <summary>
    /// 图标
    /// </summary>
    public static Sprite PlayerAccoutIcon(int id)
    {
        // Resources.Load returns null when no sprite exists at Icon/<id>.
        return Resources.Load("Icon/" + id, typeof(Sprite)) as Sprite;
    }
    /// <summary>
    /// 建筑/NPC名称文本ID(世界NPC表)
    /// </summary>
    public static int PlayerName(int id)
    {
        for (int i = 0; i < DataManager._Instance.worldnpc.Count; i++)
        {
            if (DataManager._Instance.worldnpc[i].Id == id)
            {
                return DataManager._Instance.worldnpc[i].NameTX;
            }
        }
        return 0;
    }
    /// <summary>
    /// 换模型：NpcId的模型放在老对象的位置，同父物体同名(按名字找建筑)；老对象由调用者销毁。
    /// type 1 客房：容量取存档里的总容量；都带上建筑ID(面对时的动作按钮，如祈祷建成的神像)
    /// </summary>
    public static GameObject RestoreToModel(GameObject Old, int NpcId, int type, int num)
    {
        // Keeping Old's name matters because AdReb and the type 1 branch find buildings by
        // comparing names with completed Ids.
        GameObject go = Instantiate(Resources.Load("Obj/Npc/" + NpcId), Old.transform.parent) as GameObject;
        go.name = Old.name;
        go.transform.position = Old.transform.position;
        go.transform.rotation = Old.transform.rotation;
        if (type == 1)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id.ToString() == Old.name)
                {
                    // Room capacity comes from the matching completed record's State.
                    go.GetComponent<Room>().MaxNpc = UiManager._Instance.playerdata.completed[i].State;
                    break;
                }
            }
        }
        // Both the new prefab and Old must carry BuildAi; Category and ReBuildId come from Old
        // while Id becomes the new NpcId.
        BuildAi b = go.GetComponent<BuildAi>();
        b.Category = Old.GetComponent<BuildAi>().Category;
        b.Id = NpcId;
        b.ReBuildId = Old.GetComponent<BuildAi>().ReBuildId;
        return go;
    }
    /// <summary>
    /// 存档建筑重建：老对象已移除，按地图建筑表(mapreb)的位置在Troot下放NpcId的模型，名字是建筑ID
    /// </summary>
    public static void RestoreTwoModel(int ReBID, int NpcId)
    {
        for (int i = 0; i < DataManager._Instance.mapreb.Count; i++)
        {
            if (DataManager._Instance.mapreb[i].Id == ReBID)
            {
                // Only the first mapreb row with this ReBID is used; with no match nothing is
                // created.
                GameObject go = Instantiate(Resources.Load("Obj/Npc/" + NpcId), UiManager._Instance.Troot.transform) as GameObject;
                go.name = ReBID.ToString();
                go.transform.position = new Vector3(DataManager._Instance.mapreb[i].PositionX, DataManager._Instance.mapreb[i].PositionY, DataManager._Instance.mapreb[i].PositionZ);
                go.GetComponent<BuildAi>().Id = NpcId;
                go.GetComponent<BuildAi>().ReBuildId = ReBID;
                return;
            }
        }
    }
    /// <summary>
    /// 生成物体：type 1 场景里的物品(放在pos)，2 武器(右手WeaponRig)，3 工具(左手WeaponLeft)；x,y,z为旋转
    /// </summary>
    public static GameObject GenerateTWO(int type, int id, Vector3 pos, float x, float y, float z, GameObject rig, GameObject left, GameObject back, int num)
    {
        GameObject go;
        if (type == 2)
        {
            // Weapons and tools are parented to the hand object and then zeroed to its origin
            // below.
            go = Instantiate(Resources.Load("Obj/Weapon/" + id), rig.transform) as GameObject;
        }
        else if (type == 3)
        {
            go = Instantiate(Resources.Load("Obj/Tool/" + id), left.transform) as GameObject;
        }
        else
        {
            // Type 1, and any type other than 2 or 3, is created unparented at the world position
            // pos.
            go = Instantiate(Resources.Load("Obj/Prop/" + id)) as GameObject;
            go.transform.position = pos;
        }
        if (type > 1)
        {
            go.transform.localPosition = Vector3.zero;
        }
        // For an unparented object localRotation is its world rotation, so x, y and z act in world
        // space for type 1.
        go.transform.localRotation = Quaternion.Euler(x, y, z);
        go.name = id.ToString();
        return go;
    }
    /// <summary>
    /// 手持：当前武器(Opt 0/1)或工具(Opt 2/11)拿在手上，耐久条显示
    /// </summary>
    public static void PlayerHold()
    {
        for (int i = 0; i < UiManager._Instance.WeaponRig.transform.childCount; i++)
        {
            // Destroy is deferred to the end of the frame, so the children stay in place and
            // indexing by i still reaches each one.
            Destroy(UiManager._Instance.WeaponRig.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < UiManager._Instance.WeaponLeft.transform.childCount; i++)
        {
            Destroy(UiManager._Instance.WeaponLeft.transform.GetChild(i).gameObject);
        }
        int opt = UiManager._Instance.MainPanelManager.MainPanelctrl.Opt;
        // Opt 2 or 11 puts the current tool in the left hand; every other Opt puts the current
        // weapon in the right.
        if (opt == 2 || opt == 11)
        {
            GenerateTWO(3, UiManager._Instance.playerdata.AcctonArchive[0].Tool, Vector3.zero, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        }
        else
        {
            GenerateTWO(2, UiManager._Instance.playerdata.AcctonArchive[0].Weapon, Vector3.zero, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        }
        // The durability bar is reset to full on every swap.
        UiManager._Instance.MainPanelManager.MainPanelview.NJ.fillAmount = 1;
    }
    /// <summary>
    /// 宠物：宠物模型挂在玩家身边，跟着玩家走(换掉原来的)
    /// </summary>
    public static void GeneratePet(int id)
    {
        Transform p = UiManager._Instance.player.transform;
        for (int i = 0; i < p.childCount; i++)
        {
            // Every child named Pet is removed; the deferred Destroy keeps the loop index valid.
            if (p.GetChild(i).name == "Pet")
            {
                Destroy(p.GetChild(i).gameObject);
            }
        }
        GameObject pet = Instantiate(Resources.Load("Obj/Pet/" + id), p) as GameObject;
        pet.name = "Pet";
        // One unit to the player's right and one behind, in the player's local axes, so the pet
        // follows as the player moves and turns.
        pet.transform.localPosition = new Vector3(1, 0, -1);
    }
    /// <summary>
    /// 换乘：骑乘时当前坐骑模型(Car)挂在玩家身上，下来时移除
    /// </summary>
    public static void PlayerHZ()
    {
        Transform p = UiManager._Instance.player.transform;
        for (int i = 0; i < p.childCount; i++)
        {
            if (p.GetChild(i).name == "Car")
            {
                Destroy(p.GetChild(i).gameObject);
            }
        }
        // The old Car is removed in every case, so calling this while not mounted just takes the
        // mount off.
        if (UiManager._Instance.playerdata.AcctonArchive[0].isMount)
        {
            GameObject car = Instantiate(Resources.Load("Obj/Car/" + UiManager._Instance.playerdata.AcctonArchive[0].Car), p) as GameObject;
            car.name = "Car";
            car.transform.localPosition = Vector3.zero;
        }
    }
    /// <summary>
    /// 伤害结算：骑乘时不能攻击，下来后按等级表恢复攻击力
    /// </summary>
    public static void PlayerHurt()
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].isMount)
        {
            UiManager._Instance.playerdata.AcctonArchive[0].Attack = 0;
            return;
        }
        for (int i = 0; i < DataManager._Instance.level.Count; i++)
        {
            if (DataManager._Instance.level[i].Lv == UiManager._Instance.playerdata.AcctonArchive[0].LV)
            {
                // Without a level row for the current LV, Attack keeps its previous value.
                UiManager._Instance.playerdata.AcctonArchive[0].Attack = DataManager._Instance.level[i].Att;
                return;
            }
        }
    }
    /// <summary>
    /// 已接任务点名的NPC：每次动作进度+1(到目标数为止)，保存并在指引框显示
    /// </summary>
    public static void TaskCount(int npcId)
    {
        foreach (TaskData d in UiManager._Instance.playerdata.PlayrTask)
        {
            Task t = DataManager._Instance.task.Find(x => x.Id == d.Id);
            // Example: with NpcNum 5 and Number 4, one call raises Number to 5 and later calls
            // leave it there; each task that advances triggers its own save and diary refresh.
            if (t.NpcId == npcId && d.Number < t.NpcNum)
            {
                d.Number++;
                UpdateAccount(DataManager._Instance.Curret);
                UiManager._Instance.MainPanelManager.MainPanelctrl.MDiaryR();
            }
        }
    }
    /// <summary>
    /// 使用快捷栏道具：消耗一个，恢复20生命和20体力(不超上限)，刷新主界面并保存；grid为背包格数
    /// </summary>
    public static void PlayerUseTwo(int id, int grid)
    {
        if (NowPropNum(id) < 1)
        {
            HinPanel(StrHin(504));
            return;
        }
        PlayerCosProp(id, 1);
        Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
        // Example: MaxHp 100 and Hp 90 gives 100, not 110; the same cap holds for PlayerPower.
        a.Hp = Math.Min(a.MaxHp, a.Hp + 20);
        a.PlayerPower = Math.Min(a.MaxPlayerPower, a.PlayerPower + 20);
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
        UpdateAccount(DataManager._Instance.Curret);
    }
    /// <summary>
    /// 传送：传送门的ID是目标地图ID，记下地图和场景，保存后加载
    /// </summary>
    public static void MapInto(int id)
    {
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            if (DataManager._Instance.map[i].Id == id)
            {
                // MapId and scene are saved before loading, so the stored save already points at
                // the new map; an id with no map row does nothing.
                UiManager._Instance.playerdata.MapId = id;
                UiManager._Instance.playerdata.AcctonArchive[0].PlayerSence = DataManager._Instance.map[i].MapRes;
                UpdateAccount(DataManager._Instance.Curret);
                UiManager._Instance.InitLoadpanl(DataManager._Instance.map[i].MapRes);
                return;
            }
        }
    }
    /// <summary>
    /// 广告奖励回调(广告看完后由广告SDK调用)：按请求时设的dreamType发奖励。
    /// 1旅行团，2教官改建(keji)，3离线收益(仓库面板AdBtn设的tad)，5商贩折扣或祈祷免费建造(祈祷面板看广告时已关闭，所以商贩面板开着就是商贩)，6免费强化，8旅行团(DAsleep按钮)
    /// </summary>
    public static void AdReward()
    {
        // dreamType is set when the ad is requested and cleared at the end for every case, so a
        // repeat callback without a new request grants nothing.
        switch (UiManager._Instance.dreamType)
        {
            case 1:
                AdNpc();
                break;
            case 2:
                AdReb(2, UiManager._Instance.keji);
                break;
            case 3:
                AdLx(tad);
                // After offline earnings are paid the inventory panel is closed through its
                // controller.
                UiManager._Instance.InventoryPanelManager.InventoryPanelctrl.Back();
                break;
            case 5:
                // The choice depends on whether the pedlar panel is present and active; if so,
                // Rebate becomes 0.5 and that panel refreshes.
                if (UiManager._Instance.PedlarPanelManager != null && UiManager._Instance.PedlarPanelManager.gameObject.activeSelf)
                {
                    UiManager._Instance.Rebate = 0.5f;
                    UiManager._Instance.PedlarPanelManager.PedlarPanelctrl.Refresh();
                }
                else
                {
                    UiManager._Instance.MainPanelManager.MainPanelctrl.FreeBu();
                }
                break;
            case 6:
                UiManager._Instance.EquipPanelManager.EquipPanelctrl.AdInt();
                break;
            case 8:
                AdNpc();
                break;
        }
        UiManager._Instance.dreamType = 0;
    }
}
