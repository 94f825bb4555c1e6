using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.IO;
using System;
public partial class Tools : MonoBehaviour
{
    public static int tad = 0;//广告
    public static readonly string AccountStr = Application.persistentDataPath;//存档文件夹路径
    public static MemoryStream memoryStream = new MemoryStream();//数據緩沖區
    public static int Gain = 1;//加成
    public static int tisnum = 3;//冷却提示次数
    /// <summary>
    /// Checks whether recipe Id is unlocked. Returns 0 when the recipe, a requirement row, or the
    /// player's record for it is missing. Returns 1 when every talent and friendship level is
    /// reached, and 2 when any falls short. Only the first book row with this Id is checked.
    /// </summary>
    public static int BookOpen(int Id)//框取配方解算
    {
        bool TalA = false;//科技A结算
        bool TalB = false;//科技B结算
        bool FriC = false;//好友C结算
        bool FriD = false;//好友D结算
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
                        if (DataManager._Instance.study[jj].Id == DataManager._Instance.book[j].TalentA)//判定
                        {
                            // The player's talent is matched by the study row's Type, not its Id,
                            // and its level must be at least the row's Lv.
                            for (int i = 0; i < UiManager._Instance.playerdata.Talentdata.Count; i++)//解算
                            {
                                if (UiManager._Instance.playerdata.Talentdata[i].ID == DataManager._Instance.study[jj].Type)//判定类型
                                {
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
                            // The study row exists but the player holds no talent of that type, so
                            // the result is 0 rather than 2.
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
                    // Reset so the next requirement's lookup starts unmarked; without it a later
                    // missing row would pass as found.
                    judg = false;
                }
                else
                {
                    TalA = true;
                }
                // Same rules as TalentA: zero means no requirement.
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
                        if (DataManager._Instance.friendship[jj].Id == DataManager._Instance.book[j].FriendC)//判定
                        {
                            for (int i = 0; i < UiManager._Instance.playerdata.Frienddata.Count; i++)//解算
                            {
                                // Friendship rows are matched by FriendId against the player's
                                // friend Id, and the friend level must reach the row's Lv.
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
                // Same rules as FriendC: zero means no requirement.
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
                                return 1;//已解开
                            }
                        }
                    }
                }
                return 2;//无法解开配方
            }
        }
        Debug.Log("没有找个配方");
        return 0;
    }
    /// <summary>
    /// Returns the NpcName value of the first friend row with this Id, or 0 when none matches.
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
    /// <summary>
    /// Only an archived pet Id that exists in the pet table is spawned; an unknown Id spawns
    /// nothing. Reads AcctonArchive[0], so the archive list must not be empty.
    /// </summary>
    public static void PetJudge()
    {
        for (int i = 0; i < DataManager._Instance.pet.Count; i++)//遍历宠物表
        {
            if (DataManager._Instance.pet[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].Pet)//判定有读取的宠物
            {
                GeneratePet(UiManager._Instance.playerdata.AcctonArchive[0].Pet);
                break;
            }
        }
    }
    /// <summary>
    /// Switches the player to sailing. Hides the mail, skill and tool controls, shows the sail
    /// controls, hides the Body child, parents a ship model at the player's origin, then sets move
    /// speed to 2.
    /// </summary>
    public static void MaSail()
    {
        UiManager._Instance.MainPanelManager.MainPanelview.MailBtn.SetActive(false);
        UiManager._Instance.MainPanelManager.MainPanelview.SailBtn.SetActive(true);
        UiManager._Instance.MainPanelManager.MainPanelview.SkillBtn.gameObject.SetActive(false);
        UiManager._Instance.MainPanelManager.MainPanelview.ChaneUI();
        // Body must be a direct child of the player; Find returns null otherwise and this line
        // throws.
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
    /// Applies a rebuild for matrix entry id; type 1 does nothing. Type 2 finds the matrix row,
    /// then the completed building whose Id equals its ReBID, then the first rebuild row whose
    /// NpcIdA is that building's current Npcid. If any step finds nothing, no data or scene object
    /// changes.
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
                                        // After this swap the building's Npcid is NpcIdB, so a
                                        // repeat call only matches again if some rebuild row has
                                        // that value as NpcIdA.
                                        UiManager._Instance.playerdata.completed[j].Npcid = DataManager._Instance.rebuild[jj].NpcIdB;//修改数据
                                        UiManager._Instance.playerdata.AcctonArchive[0].NOpId += 1;
                                        // Bonus by matrix Type: 1 adds one MCar, 3 sets Lks and
                                        // reinitialises the Mnpc's MrNpc, 4 sets Sxd to 1.2 in
                                        // both the archive and UiManager, 5 sets Yx, 6 adds 20 MPp
                                        // and refreshes its label. Types 1 and 6 stack on every
                                        // rebuild, while 3, 4 and 5 are plain assignments. Other
                                        // types change only the model.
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
                                        // The account is saved before the scene model is swapped.
                                        UpdateAccount(DataManager._Instance.Curret);
                                        for (int z = 0; z < UiManager._Instance.Troot.transform.childCount; z++)
                                        {
                                            // Scene models under Troot are named by their
                                            // completed-building Id; this name is the only link
                                            // between the data entry and its model.
                                            if (UiManager._Instance.Troot.transform.GetChild(z).gameObject.transform.name == UiManager._Instance.playerdata.completed[j].Id.ToString())
                                            {
                                                GameObject MMC = UiManager._Instance.Troot.transform.GetChild(z).gameObject;
                                                // MGC is placed on the old model before
                                                // RestoreToModel builds the new one, and the old
                                                // model is destroyed only afterwards.
                                                UiManager._Instance.MGC.transform.position = MMC.transform.position; 
                                                RestoreToModel(MMC, DataManager._Instance.rebuild[jj].NpcIdB, 4, 0);
                                                // Destroy takes effect at the end of the frame; the
                                                // break keeps the loop from visiting this child
                                                // again.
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
    /// <summary>
    /// Starts a tourist group. Enables TuanGo and moves MGC to (172, 2, 92), the same x and z as
    /// the bridge point TuanMove walks to. Init resets the spawn count in the same call, before the
    /// next physics step.
    /// </summary>
    public static void AdNpc()
    {
        UiManager._Instance.Mnpc.GetComponent<TuanGo>().enabled = true;
        UiManager._Instance.Kaif();
        UiManager._Instance.MGC.gameObject.transform.position = new Vector3(172, 2, 92);
        UiManager._Instance.Mnpc.transform.GetComponent<TuanGo>().Init();
        HinPanel(StrHin(44));
    }//爬梯佬
    /// <summary>
    /// Pays ten money per unit of Tim through BoNShow; Tim 60 gives 600.
    /// </summary>
    public static void AdLx(long Tim)
    {
        BoNShow(Tim * 10);
        HinPanel(StrHin(48));
    }//年来钞
    /// <summary>
    /// Shortens a money amount with integer division, so it truncates: 1,999,999 shows as 1M.
    /// Amounts under 1000, including negative ones, print as the plain number.
    /// </summary>
    public static string Xians(long bo)
    {
        string TeXt;
        if(bo >= 1000000000000)
        {
            TeXt = (bo/1000000000000L).ToString("F0")+"T";
        }
        else if(bo >= 1000000000)
        {
            TeXt = (bo/1000000000L).ToString("F0")+"G";
        }
        else if(bo>=1000000)
        {
            TeXt = (bo/1000000L).ToString("F0")+"M";
        }
        else if(bo>=1000)
        {
            TeXt = (bo/1000L).ToString("F0")+"K";
        }
        else
        {
            TeXt = bo.ToString();
        }
        return TeXt;
    }
    /// <summary>
    /// Adds TBo to the balance and resizes the money box by size: under 1M it is 270 wide, under 1G
    /// 370, otherwise 470. At or above 9e18 the label shows Max instead.
    /// </summary>
    public static void BoNShow(long TBo)
    {
        if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < 9000000000000000000)
        {
            // Both caps together keep the sum below long.MaxValue: at most
            // 8,999,999,999,999,999,999 + 223,372,036,854,775,799 = 9,223,372,036,854,775,798,
            // just under 9,223,372,036,854,775,807. A larger TBo leaves balance and label
            // unchanged.
            if(TBo < 223372036854775800)//有上限的算
            {
                UiManager._Instance.playerdata.AcctonArchive[0].Bo = UiManager._Instance.playerdata.AcctonArchive[0].Bo + TBo;
                if(UiManager._Instance.playerdata.AcctonArchive[0].Bo < 9000000000000000000)
                {
                    UiManager._Instance.MainPanelManager.MainPanelview.Bo.text= UiManager._Instance.playerdata.AcctonArchive[0].Bo.ToString();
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
            UiManager._Instance.MainPanelManager.MainPanelview.BoBg.sizeDelta = new Vector2(270f,63);
        }
    }
    /// <summary>
    /// Subtracts TBo; when the balance is smaller it clamps to 0 instead of going negative, so a
    /// payment is never refused here. The money box size is not updated.
    /// </summary>
    public static void BoTShow(long TBo)
    {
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
}
