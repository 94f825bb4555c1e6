/*
 * Drives the rebuild and repair panel in two steps: a refresh method fills the panel and stores a
 * pending job in private fields, then a button method checks the player's resources against those
 * fields, applies the job to the saved player data and the scene, saves, and hides the panel.
 * Refresh takes a world-NPC id, a rebuild id and a scene object, loads the matching rebuild-table
 * row into reb, lists up to four materials, and sets the per-slot readiness flags and Gold.
 * RepairOK sends that job to Repair when ReBID is non-zero or to RepairTwo when it is zero; both
 * spend gold and materials, run a tutorial check, and call Remake or RemakeTwo to unlock items and
 * swap the scene model. Refreshc instead looks up the matrix row for the archive's NOpId and fills
 * Bo, BuildID, ToNpc, Openid and ThId, which BoReb spends directly and AdReb routes through a
 * reward ad. Init assigns ReBuildPanelmanager, which every UI write goes through, and Back or
 * BackBtn resets the job fields as the panel closes.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Refresh and Refreshc fill separate sets of fields, and those fields persist while the GameObject
/// is inactive. A button press therefore acts on whatever the most recent matching refresh stored,
/// or on the zeros left by Back, BackBtn or Bomit.
/// </summary>
public class ReBuildPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// 窗口访问
    /// </summary>
    public ReBuildPanelManager ReBuildPanelmanager;

    /// <summary>
    /// 重建新建订单
    /// </summary>
    private ReBuild reb;

    /// <summary>
    /// 计算材料够与不够
    /// </summary>
    private int a, b, c, d;

    /// <summary>
    /// Taken from Refresh's rebuildid argument. Zero sends RepairOK to RepairTwo and makes Remake
    /// return at once; a non-zero value is matched against completed[].Id in Repair and Remake.
    /// Only BackBtn resets it.
    /// </summary>
    public int ReBID;

    /// <summary>
    /// 老NPC
    /// </summary>
    private GameObject Old;

    /// <summary>
    /// Copied from the rebuild row's Gold in Refresh only when that value is positive, so otherwise
    /// it keeps its earlier value (zero after BackBtn). Repair and RepairTwo compare the archive
    /// Gold with it and subtract it after casting to int.
    /// </summary>
    private long Gold;

    /// <summary>
    /// Cost from the matrix row found by Refreshc. BoReb and AdReb act only when it is positive,
    /// and only BoReb compares it with the archive Bo.
    /// </summary>
    private long Bo;

    /// <summary>
    /// NpcIdB of the first rebuild row whose NpcIdA equals the target building's current Npcid.
    /// BoReb writes it into that completed entry and passes it to Tools.RestoreToModel as the new
    /// model id.
    /// </summary>
    private int ToNpc;

    /// <summary>
    /// Id of the completed entry that the matrix row's ReBID points to. BoReb also uses it as the
    /// name of the Troot child to replace, because those children are named by their decimal id.
    /// </summary>
    private int BuildID;

    /// <summary>
    /// Set to the archive's NOpId only when a matrix row with that id exists, so a positive value
    /// shows that Refreshc found its row. AdReb passes it on, either as UiManager.keji or to
    /// Tools.AdReb.
    /// </summary>
    private int Openid;

    /// <summary>
    /// The matrix row's Type, which selects the extra effect in BoReb (1, 3, 4, 5 and 6 are
    /// handled, and other values add nothing). Back clears it, but Bomit and BackBtn do not.
    /// </summary>
    private int ThId;

    /*-------------------------------------------------------------------------*/

    /// <summary>
    /// 脚本激活
    /// </summary>
    public void Init()
    {
        //脚本
        ReBuildPanelmanager = gameObject.GetComponent<ReBuildPanelManager>();
        // Clears any object kept from an earlier panel; Refresh sets a new one and RemakeTwo
        // destroys it.
        Old = null;
    }

    /// <summary>
    /// 退窗口
    /// </summary>
    private void Back()
    {
        //清空内容
        Bo = 0;
        // Back resets only the fields that Refreshc fills, plus ThId, which are the ones BoReb and
        // AdReb use. reb, ReBID, the material flags and Gold keep their values.
        BuildID = 0;
        ToNpc = 0;
        Openid = 0;
        ThId = 0;

        //关闭窗口
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 退窗口
    /// </summary>
    public void BackBtn()
    {
        //清空内容
        Bo = 0;
        // BackBtn resets the state of both refresh paths, with ThId as the only exception, so a
        // repair button pressed before the next Refresh has no job to act on.
        BuildID = 0;
        ToNpc = 0;
        Openid = 0;

        // Repair, RepairTwo, Remake, RemakeTwo and the material part of RTr all check reb first,
        // so with it null they change nothing.
        reb = null;
         ReBID = 0;
         // A flag is set only for a slot that the current row lists. Resetting all four here stops
         // a 1 left by an earlier row from counting toward the next row's materials.
         a = 0;
         b = 0;
         c = 0;
         d = 0;
         Gold = 0;

        //关闭窗口
        gameObject.SetActive(false);
    }

    /*-------------------------------------------------------------------------*/
    /*-----------------------------------生活重建------------------------------*/

    private void RebT(int n, int m,int id,int bid)
    {
        // Finds the completed entry with Id n, then the first rebuild row whose NpcIdA equals that
        // entry's current Npcid. If the archive has enough Bo, it pays that cost, advances the
        // entry to NpcIdB, raises MaxLV by one and replaces the scene object. If no entry or row
        // matches, nothing changes.
        for (var i = 0; i <   UiManager._Instance.playerdata.completed.Count; i++)
        {
            if (UiManager._Instance.playerdata.completed[i].Id == n)
            {
                for (var u = 0; u < DataManager._Instance.rebuild.Count; u++)
                {
                    if (DataManager._Instance.rebuild[u].NpcIdA == UiManager._Instance.playerdata.completed[i].Npcid)
                    {
                        // The comparison is strict, so an exact balance is enough. For example,
                        // with 300 Bo held and a cost of 300, the else branch runs and leaves 0.
                        if (DataManager._Instance.rebuild[u].Bo > UiManager._Instance.playerdata.AcctonArchive[0].Bo)
                        {
                            Tools.HinPanel(Tools.StrHin(536));
                            return;
                        }
                        else
                        {
                            // The cost is taken and the Npcid advanced before the scene lookup, so
                            // the data changes even if no Troot child matches.
                            UiManager._Instance.playerdata.AcctonArchive[0].Bo -= DataManager._Instance.rebuild[u].Bo;
                            UiManager._Instance.playerdata.completed[i].Npcid =
                                       DataManager._Instance.rebuild[u].NpcIdB;
                            UiManager._Instance.playerdata.AcctonArchive[0].MaxLV =
                                        UiManager._Instance.playerdata.AcctonArchive[0].MaxLV + 1;
                            // Only when m is 1 is n also recorded as the archive's RoomId.
                            if (m == 1)
                            {
                                UiManager._Instance.playerdata.AcctonArchive[0].RoomId = n;
                                Debug.Log(UiManager._Instance.playerdata.AcctonArchive[0].RoomId);
                            }
                            for (int j = 0; j < UiManager._Instance.Troot.transform.childCount; j++)
                            {
                                // Children of Troot are matched by name against the entry's Id as
                                // text; for example, Id 12 matches a child named "12".
                                if (UiManager._Instance.Troot.transform.GetChild(j).gameObject.transform.name ==
                                    UiManager._Instance.playerdata.completed[i].Id.ToString())
                                {
                                    GameObject go = UiManager._Instance.Troot.transform.GetChild(j).gameObject;
                                    //清除碰撞体
                                    go.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                                    // Unity defers Destroy until the end of the frame, so go is
                                    // still intact while RestoreToModel reads it. Its collider is
                                    // switched off first.
                                    Tools.RestoreToModel(go, DataManager._Instance.rebuild[u].NpcIdB, 4,bid);
                                    Destroy(go.gameObject);
                                    return;
                                }
                            }

                            // The method returns after the first matching rebuild row whether or
                            // not a scene child was found, so at most one building is changed per
                            // call.
                            return;
                        }
                    }
                }

                return;
            }
        }
    }

    /*-------------------------------柏的重建方法-------------------------------*/

    /// <summary>
    /// 柏的新建筑
    /// </summary>
    public void BoReb()
    {
        // All four values are positive only after Refreshc found a matrix row with a positive Bo,
        // a completed entry for it, and a rebuild row for that entry's Npcid. In any other case
        // the button silently does nothing.
        if (Bo > 0 && BuildID > 0 && ToNpc > 0 && Openid > 0)
        {
            // The check uses >=, so holding exactly Bo is enough. When the check fails, nothing
            // below runs and NOpId is not advanced.
            if (UiManager._Instance.playerdata.AcctonArchive[0].Bo >= Bo)
            {
                // This method does not subtract Bo itself; the amount is handed to Tools.BoTShow.
                Tools.BoTShow(Bo);
                // Advancing NopId makes the next Refreshc show the matrix row with the next id,
                // for example 7 becoming 8. If no row has that id, the panel opens blank and both
                // action buttons do nothing.
                UiManager._Instance.playerdata.AcctonArchive[0].NOpId++;
                //把建筑物的ID换成新ID
                for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
                {
                    if (UiManager._Instance.playerdata.completed[i].Id == BuildID)
                    {
                        // Only the first completed entry with BuildID is updated, which matches
                        // the entry Refreshc chose.
                        UiManager._Instance.playerdata.completed[i].Npcid = ToNpc;
                        break;
                    }
                }

                //根据thID增加属性，单一完成判断要加一次
                if (ThId == 1)
                {
                    //出车判断
                    Debug.Log("chewe");
                    // This adds one on every BoReb with ThId 1 and has no cap in this method.
                    UiManager._Instance.playerdata.AcctonArchive[0].MCar++;
                }
                else if(ThId == 3)
                {
                    //升级房子，家里是置空的，要初始化，还需要外界刷新一下
                    UiManager._Instance.playerdata.AcctonArchive[0].Lks = 1;
                    UiManager._Instance.Mnpc.GetComponent<MrNpc>().Init();
                }
                else if (ThId == 4)
                {
                    //腿快
                    UiManager._Instance.playerdata.AcctonArchive[0].Sxd = 1.2f;
                    // The archive value and the live UiManager value are both set to 1.2f, so the
                    // saved and current values match.
                    UiManager._Instance.Sdx = 1.2f;
                }
                else if (ThId == 5)
                {
                    //医院解锁
                    UiManager._Instance.Yx = true;
                }
                else if (ThId == 6)
                {
                    //药房
                    UiManager._Instance.playerdata.AcctonArchive[0].MPp =
                        UiManager._Instance.playerdata.AcctonArchive[0].MPp + 20;
                    // The label is rewritten right after the increment; for example, MPp 40
                    // becomes 60 and the text shows "60".
                    UiManager._Instance.MainPanelManager.MainPanelview.MPpN.text =
                        UiManager._Instance.playerdata.AcctonArchive[0].MPp.ToString();
                }

                //序列化数据
                Tools.UpdateAccount(DataManager._Instance.Curret);

                //建筑物刷新,把新ID组建复制到老的建筑物位置
                for (int i = 0; i < UiManager._Instance.Troot.transform.childCount; i++)
                {
                    //修正新建筑的Name属性就是id
                    if (UiManager._Instance.Troot.transform.GetChild(i).gameObject.transform.name == BuildID.ToString())
                    {
                        // The scene swap runs after UpdateAccount, so the saved data already holds
                        // the new Npcid before the object is rebuilt.
                        GameObject go = UiManager._Instance.Troot.transform.GetChild(i).gameObject;

                        // MGC is moved to the old building's position while go still exists, since
                        // that position is read from go.
                        UiManager._Instance.MGC.transform.position = go.transform.position;

                        //复制新元素
                        Tools.RestoreToModel(go, ToNpc, 4,0);
                        //移除老元素
                        Destroy(go.gameObject);
                        // Only the first child whose name equals BuildID is replaced.
                        break;
                    }
                }

                //重绘玩家柏元素
                UiManager._Instance.MainPanelManager.MainPanelctrl.OpBo();

                //按钮状态刷新
                UiManager._Instance.MainPanelManager.MainPanelctrl.ShowBtn();

                //关闭窗口
                Back();
            }
            else
            {
                // On too little Bo, only the hint appears; the panel stays open and its fields
                // stay set for another attempt.
                Tools.HinPanel(Tools.StrHin(39));
                return;
            }
        }
    }

    /*-------------------------------广告的重建方法-------------------------------*/
    /// <summary>
    /// 广告建筑
    /// </summary>
    public void AdReb()
    {
        // The guard is the same as in BoReb, but Bo is never compared with the player's balance
        // here, because this path does not spend Bo.
        if (Bo > 0 && BuildID > 0 && ToNpc > 0 && Openid > 0)
        {
            // Any platform other than the Windows editor goes through the reward ad. Inside the
            // editor, Tools.AdReb is called directly with the same Openid.
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                // dreamType, OdID and keji are all stored on UiManager before the ad is shown.
                // MakeOdID must run before OnChargeRequest, because that call reads the OdID it
                // builds.
                UiManager._Instance.dreamType = 2;
                MakeOdID();
                // A TalkingData virtual-currency charge request is reported under the order id
                // that was just built.
                TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "GGKF", 1, "GGKF", 1, "GGKF");
                UiManager._Instance.keji = Openid;
                // The ad is loaded and then shown straight away on the Canvas's Example component,
                // and the panel closes without waiting for the result.
                UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
                UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
                //关闭窗口
                Back();
            }
            else
            {
                // In the editor, the same type value 2 and Openid go to Tools.AdReb without any ad
                // or order id.
                Tools.AdReb(2,Openid);
                        //关闭窗口
                        Back();

            }
        }
    }

    /// <summary>
    /// 数据初始化
    /// </summary>
    private void Bomit()
    {
        // Bomit runs before the matrix lookup, so when no row matches NOpId the panel stays blank
        // with zeroed ids and both action buttons stay inert. ThId is not reset here.
        ReBuildPanelmanager.ReBuildPanelview.Mode(false);
        ReBuildPanelmanager.ReBuildPanelview.BuildName.text = "";
        ReBuildPanelmanager.ReBuildPanelview.Icon.sprite = null;
        ReBuildPanelmanager.ReBuildPanelview.Tips.text = "";
        BuildID = 0;
        Bo = 0;
        ToNpc = 0;
        Openid = 0;
    }

    //指令ID
    private void MakeOdID()
    {
        // Builds an order id of the form device id, "_", the current UTC time as text, "_", and a
        // random number. The time text follows the system's DateTime formatting.
        string os = TalkingDataGA.GetDeviceId() + "_";
        if (os==null)
        {
            os = "Lorsavia+";
        }
        os = os + System.DateTime.UtcNow;
        // UnityEngine.Random.Range with int arguments excludes its upper bound, so this suffix is
        // an integer from 0 to 98.
        os = os + "_" + Random.Range(0, 99).ToString();
        UiManager._Instance.OdID = os;
        Debug.Log(os);
    }

    /// <summary>
    /// 基础重建建筑界面刷新
    /// </summary>
    public void Refreshc()
    {
        // Outside the Windows editor, a reward ad is preloaded as soon as this panel is refreshed,
        // ahead of any AdReb press.
        if (Application.platform != RuntimePlatform.WindowsEditor)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        //先将ID清零，突发情况准备
        Bomit();
        // Only the first matrix row whose Id equals the archive's NOpId is used, and the method
        // returns right after it.
        for (var i = 0; i < DataManager._Instance.matrix.Count; i++)
        {
            if (DataManager._Instance.matrix[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NOpId)
            {
                // Openid is set only here, so it stays zero from Bomit when no row matches.
                Openid = UiManager._Instance.playerdata.AcctonArchive[0].NOpId;
                //设置重建界面属性
                ReBuildPanelmanager.ReBuildPanelview.BuildName.text =
                    Tools.StrHin(DataManager._Instance.matrix[i].Name);
                ReBuildPanelmanager.ReBuildPanelview.Icon.sprite =
                    Tools.PlayerAccoutIcon(DataManager._Instance.matrix[i].Icon);
                ReBuildPanelmanager.ReBuildPanelview.Tips.text = Tools.StrHin(DataManager._Instance.matrix[i].Show);

                //设置BUID
                Bo = DataManager._Instance.matrix[i].Bo;
                // Bo is shown through Tools.Xians, and the raw number is kept for BoReb's
                // comparison.
                ReBuildPanelmanager.ReBuildPanelview.Bo.text = Tools.Xians(Bo);

                //查完成状态表，建筑物状态BUID，ID,填残的ID
                ThId = DataManager._Instance.matrix[i].Type;
                // For example, if the matrix row has ReBID 12, completed entry 12 has Npcid 300,
                // and the rebuild row with NpcIdA 300 has NpcIdB 301, the result is BuildID 12 and
                // ToNpc 301. If no rebuild row matches, ToNpc stays 0 and BoReb ignores the press.
                for (var n = 0; n < UiManager._Instance.playerdata.completed.Count; n++)
                {
                    if (UiManager._Instance.playerdata.completed[n].Id == DataManager._Instance.matrix[i].ReBID)
                    {
                        BuildID = UiManager._Instance.playerdata.completed[n].Id;
                        //再查重建表的A,重建表的B
                        for (var m = 0; m < DataManager._Instance.rebuild.Count; m++)
                        {
                            if (DataManager._Instance.rebuild[m].NpcIdA ==
                                UiManager._Instance.playerdata.completed[n].Npcid)
                            {
                                ToNpc = DataManager._Instance.rebuild[m].NpcIdB;
                                break;
                            }
                        }

                        // The search stops at the first completed entry with that Id, whether or
                        // not a rebuild row was found for it.
                        break;
                    }
                }

                // ThId, Bo and Openid are already set at this point even if BuildID or ToNpc
                // stayed zero.
                return;
            }
        }
    }


    /// <summary>
    /// 开窗口加载数据
    /// </summary>
    /// <param name="id"></param>
    public void Refresh(int id, int rebuildid, GameObject op)
    {
        //优先初始化界面
        Omit();

        //设置ID
        ReBID = rebuildid;

        //设置老对象
        Old = op;

        //查询NPC表，设置标题名字
        for (var i = 0; i < DataManager._Instance.worldnpc.Count; i++)
        {
            // The title comes from the first worldnpc row with this id; if none matches, BuildName
            // keeps its earlier text.
            if (DataManager._Instance.worldnpc[i].Id == id)
            {
                ReBuildPanelmanager.ReBuildPanelview.BuildName.GetComponent<Text>().text =
                    Tools.StrHin(DataManager._Instance.worldnpc[i].NameTX);
                break;
            }
        }

        //查询重建表，修复，重建对应图片,设置对应属性，报错提醒
        for (var i = 0; i < DataManager._Instance.rebuild.Count; i++)
        {
            //根据Npc表的id找到对应的建筑物id
            if (DataManager._Instance.rebuild[i].NpcIdA == id)
            {
                // The loop has no break, so each rebuild row whose NpcIdA equals id is processed
                // in turn. reb ends as the last such row, and each row adds its own material
                // items.
                reb = DataManager._Instance.rebuild[i];
                //设置属性并且更改图片

                //判断类型是否为重建，1为重建，0为修复
                if (DataManager._Instance.rebuild[i].Type > 0)
                {
                    ReBuildPanelmanager.ReBuildPanelview.Title.text = Tools.StrHin(74);
                    ReBuildPanelmanager.ReBuildPanelview.ReBuild.transform.Find("Text").GetComponent<Text>().text =Tools.StrHin(74);
                }
                else
                {
                    ReBuildPanelmanager.ReBuildPanelview.Title.text = Tools.StrHin(73);
                    ReBuildPanelmanager.ReBuildPanelview.ReBuild.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(73);
                }

                //1先计算材料，建立四个GO
                //设置成功赋值为1
                if (DataManager._Instance.rebuild[i].InAP != 0)
                {
                    // A zero material id means the slot is empty. Each filled slot instantiates
                    // one Item under Container, showing the prop icon and a label such as "<name>
                    // × 3" for a count of 3.
                    GameObject go =
                        Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item,
                            ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    go.transform.Find("Image").GetComponent<Image>().sprite =
                        Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InAP));
                    go.transform.Find("Name").GetComponent<Text>().text =Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InAP)) + " × " +
                                                                         DataManager._Instance.rebuild[i].InAPN;
                    // Tools.PlayerPackMackNumber decides each slot's state: a black label with the
                    // flag set to 1, or a red label with the flag set to 0. Repair later checks
                    // only these flags, not the pack itself.
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InAP,
                        DataManager._Instance.rebuild[i].InAPN))
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.black;
                        // a stands for slot A. Flags for empty slots are left unchanged, which is
                        // why BackBtn resets all four.
                        a = 1;
                    }
                    else
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.red;
                        a = 0;
                    }
                }

                // Slots B, C and D follow the same pattern as A, setting b, c and d.
                if (DataManager._Instance.rebuild[i].InBP != 0)
                {
                    GameObject go =
                        Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item,
                            ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    go.transform.Find("Image").GetComponent<Image>().sprite =
                        Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InBP));
                    go.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InBP)) + " × " +
                                                                          DataManager._Instance.rebuild[i].InBPN;
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InBP,
                        DataManager._Instance.rebuild[i].InBPN))
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.black;
                        b = 1;
                    }
                    else
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.red;
                        b = 0;
                    }
                }

                if (DataManager._Instance.rebuild[i].InCP != 0)
                {
                    GameObject go =
                        Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item,
                            ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    go.transform.Find("Image").GetComponent<Image>().sprite =
                        Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InCP));
                    go.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InCP)) + " × " +
                                                                          DataManager._Instance.rebuild[i].InCPN;
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InCP,
                        DataManager._Instance.rebuild[i].InCPN))
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.black;
                        c = 1;
                    }
                    else
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.red;
                        c = 0;
                    }
                }

                if (DataManager._Instance.rebuild[i].InDP != 0)
                {
                    GameObject go =
                        Instantiate(ReBuildPanelmanager.ReBuildPanelview.Item,
                            ReBuildPanelmanager.ReBuildPanelview.Container.transform);
                    go.transform.Find("Image").GetComponent<Image>().sprite =
                        Tools.PlayerAccoutIcon(Tools.PropIcon(DataManager._Instance.rebuild[i].InDP));
                    go.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(Tools.PropName(DataManager._Instance.rebuild[i].InDP)) + " × " +
                                                                          DataManager._Instance.rebuild[i].InDPN;
                    // Only the fourth item gets an explicit local position of (274, 0, 0) inside
                    // Container.
                    go.transform.localPosition = new Vector3(274, 0, 0);
                    if (Tools.PlayerPackMackNumber(DataManager._Instance.rebuild[i].InDP,
                        DataManager._Instance.rebuild[i].InDPN))
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.black;
                        d = 1;
                    }
                    else
                    {
                        go.transform.Find("Name").GetComponent<Text>().color = Color.red;
                        d = 0;
                    }
                }

                //2金币刷新
                if (DataManager._Instance.rebuild[i].Gold > 0)
                {
                    ReBuildPanelmanager.ReBuildPanelview.Gold.text =
                        Tools.StrHin(501) + DataManager._Instance.rebuild[i].Gold + Tools.StrHin(106);
                    // The gold cost is stored here so that Repair and RepairTwo can compare it and
                    // subtract it later.
                    Gold = DataManager._Instance.rebuild[i].Gold;
                }
            }
        }
    }

    /// <summary>
    /// 建设新建筑指引判断
    /// </summary>
    private void ReGuid()
    {
        // Finds the guide row for the archive's current GuideId and acts only on the first one.
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                // Only a type-15 step whose ObjId building has been rebuilt (its Npcid no longer
                // PropID) advances here. Any other current step leaves the tutorial unchanged.
                if (DataManager._Instance.guide[i].Type == 15)
                {
                    //当引导属性为15时，证明需要建设新建筑
                    for (int j = 0; j < UiManager._Instance.playerdata.completed.Count; j++)
                    {
                        // This completed entry qualifies only when its Id is the guide's ObjId and
                        // its Npcid differs from the guide's PropID. Repair calls this before
                        // Remake, so the Npcid values seen here are the ones from before this
                        // repair is applied.
                        if (UiManager._Instance.playerdata.completed[j].Id ==DataManager._Instance.guide[i].ObjId && UiManager._Instance.playerdata.completed[j].Npcid != DataManager._Instance.guide[i].PropID)
                        {
                            //修改指引进度
                            Tools.HinPanel(Tools.StrHin(619));
                            // The step is finished by resetting GuidePar, reporting the old id to
                            // TalkingData as completed, adding one to GuideId and reporting the
                            // new id as begun; for example, "20" completes and "21" begins.
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                            TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            UiManager._Instance.playerdata.AcctonArchive[0].GuideId =UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                            TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            //箭头指向和光圈取消
                            Invoke("GuideR",0.5f);
                            // The method returns after the first qualifying entry, so the tutorial
                            // advances by at most one step per call. GuideR runs half a second
                            // later.
                            return;
                        }
                    }
                }

                // Guide rows after the one for the current GuideId are never examined.
                break;
            }
        }
    }

    /// <summary>
    /// Called through Invoke from ReGuid and ReGuidTwo. It calls the main panel's DiaryR and then
    /// saves the account again, after the save already made by the repair method.
    /// </summary>
    public void GuideR()
    {
        UiManager._Instance.MainPanelManager.MainPanelctrl.DiaryR();

        //序列化数据
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // CancelInvoke removes any other pending GuideR calls on this component, so several queued
        // invokes result in a single run.
        CancelInvoke("GuideR");
    }

    /// <summary>
    /// 建设重建完整NPc建筑状态指引判断
    /// </summary>
    private void ReGuidTwo()
    {
        // Unlike ReGuid, this checks the guide's ObjId against the loaded rebuild row's Id, not
        // against a completed entry. reb is always non-null here because RepairTwo calls it only
        // inside its reb check.
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                //当引导属性为16时，完成npc建筑状态,判断id是否相等
                if ((DataManager._Instance.guide[i].Type == 16)&& (reb.Id == DataManager._Instance.guide[i].ObjId))
                {

                            //修改指引进度
                            Tools.HinPanel(Tools.StrHin(619));
                            UiManager._Instance.playerdata.AcctonArchive[0].GuidePar = 0;
                            TDGAMission.OnCompleted(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            UiManager._Instance.playerdata.AcctonArchive[0].GuideId =UiManager._Instance.playerdata.AcctonArchive[0].GuideId + 1;
                            TDGAMission.OnBegin(UiManager._Instance.playerdata.AcctonArchive[0].GuideId.ToString());
                            //箭头指向和光圈取消
                            Invoke("GuideR",0.5f);
                            return;

                }

                // Guide rows after the current GuideId's row are skipped, as in ReGuid.
                break;
            }
        }
    }




    /// <summary>
    /// 清除界面材料信息
    /// </summary>
    public void Omit()
    {
        // Switches the view to the material mode and clears the text left by an earlier refresh.
        ReBuildPanelmanager.ReBuildPanelview.Mode(true);
        ReBuildPanelmanager.ReBuildPanelview.Tips.text = "";
        ReBuildPanelmanager.ReBuildPanelview.Gold.text = "";
        // Unity's Destroy takes effect only at the end of the frame, so childCount stays the same
        // during the loop and each old item is visited once. Items that Refresh creates later in
        // the same call are not included.
        for (int i = 0; i < ReBuildPanelmanager.ReBuildPanelview.Container.transform.childCount; i++)
        {
            Destroy(ReBuildPanelmanager.ReBuildPanelview.Container.transform.GetChild(i).gameObject);
        }
    }

    /*-------------------------------------------------------------------------*/
    /*-----------------------------------生活修复------------------------------*/

    /// <summary>
    /// 判断住哪个方法
    /// </summary>
    public void RepairOK()
    {
        // ReBID is zero only when Refresh was given a zero rebuild id or BackBtn cleared it, and
        // in that case the path without a completed entry is used.
        if (ReBID == 0)
        {
            RepairTwo();
        }
        else
        {
            Repair();
        }
    }

    /// <summary>
    /// 生活修复,默认限主体
    /// </summary>
    public void Repair()
    {
        // Repair keeps the same order of steps for every material count: check the gold, check the
        // flags, consume materials, subtract gold, refresh the numbers, run the guide check, apply
        // the rebuild, save, clear pathing, and close.
        if (reb != null)
        {
            for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id == ReBID)
                {
                    // Only the first completed entry with ReBID is checked. If its State is 2, the
                    // hint appears and BackBtn closes the panel before any gold or material is
                    // taken.
                    if (UiManager._Instance.playerdata.completed[i].State == 2)
                    {
                        Tools.HinPanel(Tools.StrHin(637));
                        BackBtn();
                        return;
                    }

                    break;
                }
            }

            //先判断金币
            if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < Gold)
            {
                // The gold check comes before the material flags, so when both are short only the
                // gold hint appears.
                Tools.HinPanel(Tools.StrHin(536));
                return;
            }
            //根据材料个数判断使用哪一种方法消耗以及判断材料够与不够
            if (reb.InNum == 4)
            {
                // reb.InNum decides how many leading flags must be 1; for example, InNum 2 checks
                // only a and b. A value outside 1 to 4 matches no branch, so nothing is spent or
                // changed.
                if (a == 1 && b == 1 && c == 1 && d == 1)
                {
                    // Materials are consumed only after every needed flag is 1, so a partial
                    // shortage leaves the pack untouched.
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    Tools.PlayerCosProp(reb.InDP, reb.InDPN);
                    // Remake reads reb and ReBID, and BackBtn clears them, which is why BackBtn
                    // comes last. ReGuid runs before Remake, so it sees the completed entries
                    // before Remake writes NpcIdB.
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断
                    ReGuid();

                    //核心属性获得
                    Remake();
                    
                    //补零是为了防止双击扣两次金币，主要是否后加飘动的金币引起的
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = false;

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    // A missing material shows the hint and returns, leaving the panel open with
                    // its fields intact.
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
            else if (reb.InNum == 3)
            {
                // For three materials, only a, b and c are checked and consumed, and d is ignored.
                if (a == 1 && b == 1 && c == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断
                    ReGuid();

                    //核心属性获得
                    Remake();

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
            else if (reb.InNum == 2)
            {
                // For two materials, only slots A and B are checked and consumed.
                if (a == 1 && b == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断
                    ReGuid();

                    //核心属性获得
                    Remake();

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
            else if (reb.InNum == 1)
            {
                // For a single material, only slot A and flag a are used.
                if (a == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断
                    ReGuid();

                    //核心属性获得
                    Remake();

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
        }
    }


    /*-----------------------------------------------------------------------*/
    /// <summary>
    /// 完整的修复，扣金币，不加建造进度任务
    /// </summary>
    public void RepairTwo()
    {
        // Follows the same flow as Repair but without the State 2 check on a completed entry, and
        // it calls ReGuidTwo and RemakeTwo.
        if (reb != null)
        {
            //先判断金币
            if (UiManager._Instance.playerdata.AcctonArchive[0].Gold < Gold)
            {
                Tools.HinPanel(Tools.StrHin(536));
                return;
            }

            //根据材料个数判断使用哪一种方法消耗以及判断材料够与不够
            if (reb.InNum == 4)
            {
                if (a == 1 && b == 1 && c == 1 && d == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    Tools.PlayerCosProp(reb.InDP, reb.InDPN);
                    // The subtraction uses Gold cast to int, after the check against the archive
                    // Gold has passed.
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断,注重发的不同方法
                    ReGuidTwo();

                    //核心属性获得
                    RemakeTwo();

                    //补零是为了防止双击扣两次金币，主要是否后加飘动的金币引起的
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().isStorageLocation = false;

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
            else if (reb.InNum == 3)
            {
                if (a == 1 && b == 1 && c == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    Tools.PlayerCosProp(reb.InCP, reb.InCPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断
                    ReGuidTwo();

                    //核心属性获得
                    RemakeTwo();

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
            else if (reb.InNum == 2)
            {
                if (a == 1 && b == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    Tools.PlayerCosProp(reb.InBP, reb.InBPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断
                    ReGuidTwo();

                    //核心属性获得
                    RemakeTwo();

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
            else if (reb.InNum == 1)
            {
                if (a == 1)
                {
                    Tools.PlayerCosProp(reb.InAP, reb.InAPN);
                    UiManager._Instance.playerdata.AcctonArchive[0].Gold -= (int)Gold;

                    //UI数字刷新
                    UiManager._Instance.MainPanelManager.MainPanelctrl.NumRefresh();

                    //新建筑指引判断
                    ReGuidTwo();

                    //核心属性获得
                    RemakeTwo();

                    //序列化数据
                    Tools.UpdateAccount(DataManager._Instance.Curret);

                    //清除寻路
                    UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();

                    //退出当前界面
                    BackBtn();
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(524));
                    return;
                }
            }
        }
    }


    /// <summary>
    /// 修复调用的方法
    /// </summary>
    public void RemakeTwo()
    {
        // Adds reb.Mw to the archive and then unlocks the single item that reb.Type and reb.Thing
        // name. The IF block is reached either by the goto or by falling through once the type
        // branch ends, so the scene swap happens even when nothing was unlocked.
        if (reb != null)
        {
            // Mw is added on every call, including when the item was already unlocked.
            UiManager._Instance.playerdata.AcctonArchive[0].Mw =
                UiManager._Instance.playerdata.AcctonArchive[0].Mw + reb.Mw;
            //别的都要判断任务是否是重复的，只有车和房子不用判断
            if (reb.Type == 1)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonWeapon.Count; i++)
                {
                    // The player's weapon list is searched by reb.Thing, and only the first match
                    // is considered.
                    if (UiManager._Instance.playerdata.AcctonWeapon[i].Id == reb.Thing)
                    {
                        // State 2 means already unlocked, so the loop breaks without a hint and
                        // execution falls through to IF.
                        if (UiManager._Instance.playerdata.AcctonWeapon[i].State == 2)
                        {
                            break;
                        }
                        else
                        {
                            // The state is set before the catalog lookup, so the item is unlocked
                            // even if the catalog has no entry to name it in the hint.
                            UiManager._Instance.playerdata.AcctonWeapon[i].State = 2;
                            for (int j = 0; j < DataManager._Instance.weapon.Count; j++)
                            {
                                if (DataManager._Instance.weapon[j].Id ==
                                    UiManager._Instance.playerdata.AcctonWeapon[i].Id)
                                {
                                    // The hint is the text for 641 joined with the catalog name.
                                    // The goto skips the remaining searches and goes straight to
                                    // the scene swap.
                                    Tools.HinPanel(Tools.StrHin(641)+Tools.StrHin(DataManager._Instance.weapon[j].NameTX));
                                    goto IF;
                                }
                            }

                            break;
                        }
                    }
                }
            }
            else if (reb.Type == 2)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonSuit.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonSuit[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonSuit[i].State == 2)
                        {
                            break;
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonSuit[i].State = 2;
                            for (int j = 0; j < DataManager._Instance.suit.Count; j++)
                            {
                                if (DataManager._Instance.suit[j].Id ==
                                    UiManager._Instance.playerdata.AcctonSuit[i].Id)
                                {
                                    Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.suit[j].NameTX));
                                    goto IF;
                                }
                            }

                            break;
                        }
                    }
                }
            }
            else if (reb.Type == 3)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonBack.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonBack[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonBack[i].State == 2)
                        {
                            
                            break;
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonBack[i].State = 2;
                            for (int j = 0; j < DataManager._Instance.back.Count; j++)
                            {
                                if (DataManager._Instance.back[j].Id ==
                                    UiManager._Instance.playerdata.AcctonBack[i].Id)
                                {
                                    Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.back[j].NameTX));
                                    goto IF;
                                }
                            }

                            break;
                        }
                    }
                }
            }
            else if (reb.Type == 4)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonCar.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonCar[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonCar[i].State == 2)
                        {
                            break;
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonCar[i].State = 2;
                            for (int j = 0; j < DataManager._Instance.car.Count; j++)
                            {
                                if (DataManager._Instance.car[j].Id ==
                                    UiManager._Instance.playerdata.AcctonCar[i].Id)
                                {
                                    Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.car[j].NameTX));
                                    goto IF;
                                }
                            }

                            break;
                        }
                    }
                }
            }
            else if (reb.Type == 5)
            {
                for (int i = 0; i < UiManager._Instance.playerdata.AcctonPet.Count; i++)
                {
                    if (UiManager._Instance.playerdata.AcctonPet[i].Id == reb.Thing)
                    {
                        if (UiManager._Instance.playerdata.AcctonPet[i].State == 2)
                        {
                            break;
                        }
                        else
                        {
                            UiManager._Instance.playerdata.AcctonPet[i].State = 2;
                            for (int j = 0; j < DataManager._Instance.pet.Count; j++)
                            {
                                if (DataManager._Instance.pet[j].Id ==
                                    UiManager._Instance.playerdata.AcctonPet[i].Id)
                                {
                                    // Petgrid is only ever raised: with Petgrid 4 and PetExtent 6
                                    // it becomes 6, while a PetExtent of 3 leaves it at 4.
                                    if (UiManager._Instance.playerdata.AcctonArchive[0].Petgrid <
                                        DataManager._Instance.pet[j].PetExtent)
                                    {
                                        UiManager._Instance.playerdata.AcctonArchive[0].Petgrid =
                                            DataManager._Instance.pet[j].PetExtent;
                                    }

                                    Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.pet[j].NameTX));
                                    goto IF;
                                }
                            }

                            break;
                        }
                    }
                }
            }

            // Uses the Old object given to Refresh, disables its collider, builds reb.NpcIdB in
            // its place and destroys it.
            IF:
            {
                // PlayerMoveAi's go reference is cleared before the object is destroyed.
                UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
                //将NPC移除
                Old.gameObject.transform.GetComponent<BoxCollider>().enabled = false;

                //复制新元素
                Tools.RestoreToModel(Old, reb.NpcIdB, 0,0);
                //移除老元素
                Destroy(Old.gameObject);
            }
        }
    }

    /// <summary>
    /// 生活重建
    /// </summary>
    public void Remake()
    {
        // Unlike RemakeTwo, every change here depends on finding the completed entry for ReBID; if
        // none exists, Mw is not added and the scene is left as it is.
        if (reb != null)
        {
            // A zero ReBID has no completed entry to update, so the method returns before anything
            // changes.
            if (ReBID == 0)
            {
                return;
            }

            // The first completed entry with ReBID receives NpcIdB, and the break at the end of
            // IFN stops the scan there.
            for (int i = 0; i < UiManager._Instance.playerdata.completed.Count; i++)
            {
                if (UiManager._Instance.playerdata.completed[i].Id == ReBID)
                {
                    // Npcid is written before the unlock branches, and the account is saved
                    // afterward by the caller.
                    UiManager._Instance.playerdata.completed[i].Npcid = reb.NpcIdB;
                    UiManager._Instance.playerdata.AcctonArchive[0].Mw =
                        UiManager._Instance.playerdata.AcctonArchive[0].Mw + reb.Mw;
                    //别的都要判断任务是否是重复的，只有车和房子不用判断
                    if (reb.Type == 1)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonWeapon.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonWeapon[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonWeapon[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonWeapon[j].State = 2;
                                    for (int k = 0; k < DataManager._Instance.weapon.Count; k++)
                                    {
                                        if (DataManager._Instance.weapon[k].Id ==
                                            UiManager._Instance.playerdata.AcctonWeapon[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641)+Tools.StrHin(DataManager._Instance.weapon[k].NameTX));
                                            goto IFN;
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }
                    else if (reb.Type == 2)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonSuit.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonSuit[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonSuit[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonSuit[j].State = 2;
                                    for (int k = 0; k < DataManager._Instance.suit.Count; k++)
                                    {
                                        if (DataManager._Instance.suit[k].Id ==
                                            UiManager._Instance.playerdata.AcctonSuit[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.suit[k].NameTX));
                                            goto IFN;
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }
                    else if (reb.Type == 3)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonBack.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonBack[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonBack[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonBack[j].State = 2;
                                    for (int k = 0; k < DataManager._Instance.back.Count; k++)
                                    {
                                        if (DataManager._Instance.back[k].Id ==
                                            UiManager._Instance.playerdata.AcctonBack[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.back[k].NameTX));
                                            goto IFN;
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }
                    else if (reb.Type == 4)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonCar.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonCar[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonCar[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonCar[j].State = 2;
                                    for (int k = 0; k < DataManager._Instance.car.Count; k++)
                                    {
                                        if (DataManager._Instance.car[k].Id ==
                                            UiManager._Instance.playerdata.AcctonCar[j].Id)
                                        {
                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.car[k].NameTX));
                                            goto IFN;
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }
                    else if (reb.Type == 5)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonPet.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonPet[j].Id == reb.Thing)
                            {
                                if (UiManager._Instance.playerdata.AcctonPet[j].State == 2)
                                {
                                    break;
                                }
                                else
                                {
                                    UiManager._Instance.playerdata.AcctonPet[j].State = 2;
                                    for (int k = 0; k < DataManager._Instance.pet.Count; k++)
                                    {
                                        if (DataManager._Instance.pet[k].Id ==
                                            UiManager._Instance.playerdata.AcctonPet[j].Id)
                                        {
                                            // Petgrid is raised only when the pet's PetExtent is
                                            // larger, as in RemakeTwo.
                                            if (UiManager._Instance.playerdata.AcctonArchive[0].Petgrid <
                                                DataManager._Instance.pet[k].PetExtent)
                                            {
                                                UiManager._Instance.playerdata.AcctonArchive[0].Petgrid =
                                                    DataManager._Instance.pet[k].PetExtent;
                                            }

                                            Tools.HinPanel(Tools.StrHin(641) + Tools.StrHin(DataManager._Instance.pet[k].NameTX));
                                            goto IFN;
                                        }
                                    }

                                    break;
                                }
                            }
                        }
                    }

                    IFN:
                    {
                        // On this path, the object destroyed is PlayerMoveAi's go, not the op
                        // passed to Refresh. Old is overwritten with it.
                        Old = UiManager._Instance.player.GetComponent<PlayerMoveAi>().go;
                        UiManager._Instance.player.GetComponent<PlayerMoveAi>().go = null;
                        //将NPC移除
                        Old.gameObject.transform.GetComponent<BoxCollider>().enabled = false;

                        // The new model is built by Tools.RestoreTwoModel from ReBID and NpcIdB,
                        // not copied from the destroyed object.
                        Destroy(Old.gameObject);

                        //再对比Mreconst表，根据ID
                        Tools.RestoreTwoModel(ReBID, reb.NpcIdB);

                        
                        // Leaves the completed scan after the first match.
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 准备好的建筑立马箭头指向重建按钮
    /// </summary>
    public void RTr()
    {
        // Both branches end with the list holding only this row's materials. A non-empty list is
        // cleared first, and an empty list is filled directly.
        if (UiManager._Instance.playerdata.mytrack.Count > 0)
        {
            // The list is cleared even when reb is null, and in that case it stays empty.
            UiManager._Instance.playerdata.mytrack.Clear();
            if (reb != null)
            {
                // Tra is set to the name Tools.PlayerName gives for the row's source NpcIdA.
                UiManager._Instance.playerdata.AcctonArchive[0].Tra = Tools.PlayerName(reb.NpcIdA);
                // Slots with an id above zero are added in A, B, C, D order, each with its
                // required count.
                if (reb.InAP > 0)
                {
                    TrackP t = new TrackP();
                    t.Id = reb.InAP;
                    t.Num = reb.InAPN;
                    UiManager._Instance.playerdata.mytrack.Add(t);
                }

                if (reb.InBP > 0)
                {
                    TrackP t = new TrackP();
                    t.Id = reb.InBP;
                    t.Num = reb.InBPN;
                    UiManager._Instance.playerdata.mytrack.Add(t);
                }

                if (reb.InCP > 0)
                {
                    TrackP t = new TrackP();
                    t.Id = reb.InCP;
                    t.Num = reb.InCPN;
                    UiManager._Instance.playerdata.mytrack.Add(t);
                }

                if (reb.InDP > 0)
                {
                    TrackP t = new TrackP();
                    t.Id = reb.InDP;
                    t.Num = reb.InDPN;
                    UiManager._Instance.playerdata.mytrack.Add(t);
                }
            }
        }
        else
        {
            // The list is already empty here, so appending gives the same result as the first
            // branch.
            if (reb != null)
            {
                if (reb != null)
                {
                    UiManager._Instance.playerdata.AcctonArchive[0].Tra = Tools.PlayerName(reb.NpcIdA);
                    if (reb.InAP > 0)
                    {
                        TrackP t = new TrackP();
                        t.Id = reb.InAP;
                        t.Num = reb.InAPN;
                        UiManager._Instance.playerdata.mytrack.Add(t);
                    }

                    if (reb.InBP > 0)
                    {
                        TrackP t = new TrackP();
                        t.Id = reb.InBP;
                        t.Num = reb.InBPN;
                        UiManager._Instance.playerdata.mytrack.Add(t);
                    }

                    if (reb.InCP > 0)
                    {
                        TrackP t = new TrackP();
                        t.Id = reb.InCP;
                        t.Num = reb.InCPN;
                        UiManager._Instance.playerdata.mytrack.Add(t);
                    }

                    if (reb.InDP > 0)
                    {
                        TrackP t = new TrackP();
                        t.Id = reb.InDP;
                        t.Num = reb.InDPN;
                        UiManager._Instance.playerdata.mytrack.Add(t);
                    }
                }
            }
        }

        // The main panel's SysTra and the account save run on every call, even when reb is null.
        UiManager._Instance.MainPanelManager.MainPanelctrl.SysTra();
        Tools.UpdateAccount(DataManager._Instance.Curret);
    }
}
