/*
 * Controls the save-slot screen. StarGame hides the screen and calls Restore to bring scene
 * objects in line with the loaded save. It then opens the main panel and refreshes its build
 * controls, map name and values. Back returns to the update panel. PlayMusic rebuilds the slot
 * list from the current account's saves and marks the slot that is the live player data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 存档界面：场景载入后显示当前存档，开始游戏进入主界面，返回回到登录界面。
/// </summary>
public class ArchivePanelCtrl : MonoBehaviour
{
    public ArchivePanelManager ArchivePanelmanager;

    public void Init()
    {
        ArchivePanelmanager = gameObject.GetComponent<ArchivePanelManager>();
    }

    //返回登录界面
    public void Back()
    {
        gameObject.SetActive(false);
        UiManager._Instance.InitUpdatePanel();
    }

    //开始游戏
    public void StarGame()
    {
        gameObject.SetActive(false);
        // Scene models are swapped before the main panel is opened and refreshed.
        Restore();
        UiManager._Instance.InitMainPanel();
        // 进入地图：建造按钮、地图名、界面数值
        UiManager._Instance.MainPanelManager.MainPanelctrl.BuildControl();
        UiManager._Instance.MainPanelManager.MainPanelctrl.MapName();
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
    }

    /// <summary>
    /// 读档：存档里建成、升级、修好的建筑(Npcid 不再是地图表的)换成那个模型；没有存档记录的损坏物体，修好时得到的奖励已拥有(State 2)就换成修好的模型。
    /// 第一座建筑建成后马场NPC在；开局没有顾客。
    /// </summary>
    void Restore()
    {
        Data pd = UiManager._Instance.playerdata;
        // Maps each scene object to the model id that replaces it. A later assignment for the same
        // object overwrites an earlier one, so the rebuild pass below wins over the saved-building
        // pass.
        Dictionary<GameObject, int> swap = new Dictionary<GameObject, int>();
        foreach (Completed c in pd.completed)
        {
            foreach (GameObject root in new[] { UiManager._Instance.Broot, UiManager._Instance.Sroot, UiManager._Instance.Troot })
            {
                for (int i = 0; i < root.transform.childCount; i++)
                {
                    // A saved building is swapped only when its stored model differs from the map
                    // table's default model for that id.
                    if (root.transform.GetChild(i).name == c.Id.ToString() && c.Npcid != DataManager._Instance.mapreb.Find(m => m.Id == c.Id).NpcId)
                    {
                        swap[root.transform.GetChild(i).gameObject] = c.Npcid;
                    }
                }
            }
        }
        BuildAi[] builds = FindObjectsOfType<BuildAi>();
        foreach (ReBuild r in DataManager._Instance.rebuild)
        {
            // Looks up the save state of the reward by Type: 1 weapon, 2 suit, 3 back, 4 car, any
            // other value pet. The state is null when the save has no entry, and null never equals
            // 2.
            int? state = r.Type == 1 ? pd.AcctonWeapon.Find(x => x.Id == r.Thing)?.State
                : r.Type == 2 ? pd.AcctonSuit.Find(x => x.Id == r.Thing)?.State
                : r.Type == 3 ? pd.AcctonBack.Find(x => x.Id == r.Thing)?.State
                : r.Type == 4 ? pd.AcctonCar.Find(x => x.Id == r.Thing)?.State
                : pd.AcctonPet.Find(x => x.Id == r.Thing)?.State;
            foreach (BuildAi b in builds)
            {
                // Only objects with no save record (ReBuildId 0) whose reward is owned get the
                // repaired model NpcIdB.
                if (b.Id == r.NpcIdA && b.ReBuildId == 0 && state == 2)
                {
                    swap[b.gameObject] = r.NpcIdB;
                }
            }
        }
        // Swaps are applied after both passes, so each object is replaced once; the old object is
        // destroyed after RestoreToModel is called with it.
        foreach (KeyValuePair<GameObject, int> s in swap)
        {
            s.Key.GetComponent<BoxCollider>().enabled = false;//同一帧的查找不再选中旧模型
            Tools.RestoreToModel(s.Key, s.Value, 1, 0);
            Destroy(s.Key);
        }
        // An NBuId above 1 means a building has been finished, so the NPC is initialized.
        if (pd.AcctonArchive[0].NBuId > 1)
        {
            UiManager._Instance.Mnpc.GetComponent<MrNpc>().Init();
        }
        pd.AcctonArchive[0].NPp = 0;
    }

    /// <summary>
    /// 背景音乐由宿主播放(这里没有声音)；存档列表：账号的每个存档位一行，名称和等级，当前存档高亮。
    /// </summary>
    public void PlayMusic()
    {
        GameObject content = ArchivePanelmanager.ArchivePanelview.Content;
        for (int i = 0; i < content.transform.childCount; i++)
        {
            Destroy(content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.Curret.AcctonData.Count; i++)
        {
            Data data = DataManager._Instance.Curret.AcctonData[i];
            GameObject m = Instantiate(ArchivePanelmanager.ArchivePanelview.ArchiveItem, content.transform);
            m.transform.Find("Name").GetComponent<Text>().text = data.DaName;
            // A slot with no character shows an empty level.
            m.transform.Find("Lv").GetComponent<Text>().text = data.AcctonArchive.Count > 0 ? data.AcctonArchive[0].LV.ToString() : "";
            // The highlight compares references, so only the slot object that is the live player
            // data is marked.
            m.transform.Find("Image").gameObject.SetActive(data == UiManager._Instance.playerdata);
        }
    }
}
