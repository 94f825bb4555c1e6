/*
 * Runs the world-map panel. Show treats a null MapName as the active scene and sets isFei only
 * when the selected map is a different scene; it also fills the map's name and description.
 * NowPlayer and BackPlayer highlight or clear the list entry for the current scene. Fei travels
 * only if isFei is set, the player holds item 251, and the target map's required completion record
 * matches. It then spends one item, moves the saved position to the completion point, closes the
 * panel and loads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class WMapPanelCtrl : MonoBehaviour
{
    public WMapPanelManager WMapPanelmanager;
    /// <summary>
    /// Null means nothing is selected, and Show then fills in the active scene.
    /// </summary>
    public string MapName;
    /// <summary>
    /// True only when the selected map differs from the active scene; Fei refuses to travel
    /// otherwise.
    /// </summary>
    bool isFei;
    public void Init()
    {
        WMapPanelmanager = this.gameObject.GetComponent<WMapPanelManager>();
    }


    public void Show()
    {
        if (MapName == null)
        {
            MapName = SceneManager.GetActiveScene().name;
            isFei = false;
        }
        else
        {
          
            if(MapName == SceneManager.GetActiveScene().name)
            {
                isFei = false;
            }
            else
            {
                
                isFei = true;
            }
        }
        // Uses the first wmap entry with this name; if none matches, the texts keep their previous
        // values.
        for (int i =0;i < DataManager._Instance.wmap.Count;i++)
        {
            if(DataManager._Instance.wmap[i].MapName == MapName)
            {
                WMapPanelmanager.WMapPanelview.ShowMap.gameObject.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.wmap[i].NameTX);
                WMapPanelmanager.WMapPanelview.ShowMap.gameObject.transform.Find("Res").GetComponent<Text>().text = Tools.StrHin(DataManager._Instance.wmap[i].RexTX);
                break;
            }
        }
    }

    /// <summary>
    /// Colours the list child named after the active scene white, then refreshes the details.
    /// </summary>
    public void NowPlayer()
    {
        for (int i = 0; i < WMapPanelmanager.WMapPanelview.Content.gameObject.transform.childCount; i++)
        {
            if (WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).transform.name == SceneManager.GetActiveScene().name)
            {
                WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).Find("Image").transform.GetComponent<Image>().color = Color.white;
                break;
            }
        }
        Show();
    }

    public void BackPlayer()
    {
        for (int i = 0; i < WMapPanelmanager.WMapPanelview.Content.gameObject.transform.childCount; i++)
        {
            if (WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).transform.name == SceneManager.GetActiveScene().name)
            {
                WMapPanelmanager.WMapPanelview.Content.gameObject.transform.GetChild(i).Find("Image").transform.GetComponent<Image>().color = Color.clear;
                break;
            }
        }
    }

    /// <summary>
    /// Clearing MapName makes the next Show start from the current scene again.
    /// </summary>
    public void Back()
    {
        MapName = null;
        BackPlayer();
        isFei = false;
        this.gameObject.SetActive(false);
    }

    public void Fei()
    {
        if(!isFei)
        {
            // Hint 737 is shown when the selection is the current scene.
            Tools.HinPanel(Tools.StrHin(737));
            return;
        }
       
        // Travel costs one of item 251, so fewer than 1 shows hint 740.
        if(Tools.NowPropNum(251)<1)
        {
            Tools.HinPanel(Tools.StrHin(740));
            return;
        }

        for (int i = 0; i < DataManager._Instance.map.Count;i++)
        {
            if(DataManager._Instance.map[i].MapRes == MapName)
            {
                // A map with FaId 0 has no required record, so it cannot be reached and shows hint
                // 738.
                if (DataManager._Instance.map[i].FaId == 0)
                {
                    Tools.HinPanel(Tools.StrHin(738));
                    return;
                }
                // The player's completion record with Id equal to FaId must also have Npcid equal
                // to FaNpc; a mismatch shows hint 739, and no matching record does nothing.
                for (int j = 0; j < UiManager._Instance.playerdata.completed.Count; j++)
                {
                    if (UiManager._Instance.playerdata.completed[j].Id == DataManager._Instance.map[i].FaId)
                    {
                        if (UiManager._Instance.playerdata.completed[j].Npcid == DataManager._Instance.map[i].FaNpc)
                        {
                            Tools.PlayerCosProp(251, 1);
                            for (int k = 0; k < DataManager._Instance.mapreb.Count; k++)
                            {
                                if (DataManager._Instance.mapreb[k].Id == UiManager._Instance.playerdata.completed[j].Id)
                                {
                                    // The flag is cleared before StorageLocation runs, and only
                                    // then is the archive's position overwritten with the
                                    // completion point's coordinates.
                                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                                    UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().StorageLocation();
                                    UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = DataManager._Instance.mapreb[k].PositionX;
                                    UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = DataManager._Instance.mapreb[k].PositionY;
                                    UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = DataManager._Instance.mapreb[k].PositionZ;
                                    UiManager._Instance.Rebate = 1;
                                    UiManager._Instance.playerdata.MapId = DataManager._Instance.map[i].Id;//主界面的地图名与建造按钮按它显示
                                    // Back sets MapName to null, so the scene to load is read from
                                    // map[i].MapRes.
                                    Back();
                                    UiManager._Instance.InitLoadpanl(DataManager._Instance.map[i].MapRes);
                                    break;
                                }
                            }
                        }
                        else
                        {
                            Tools.HinPanel(Tools.StrHin(739));
                            return;
                        }
                    }
                }




            }
        }

        
     
    }
}
