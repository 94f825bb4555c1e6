/*
 * Lists subway stations in other maps and travels to one. Refresh rebuilds the list from the map
 * table. It skips the active scene and maps with no station building (FaId 0). An entry is added
 * only when a completed record has the station's Id and the model FaNpc. Choosing a station sets
 * the saved position to the station building's coordinates and enters that map.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 地铁：列出别的地图中传送点已建好(completed 的 FaId 记录模型为 FaNpc)的站，点一站即乘地铁过去(不要机票)。
/// </summary>
public class MetroPanelCtrl : MonoBehaviour
{
    public MetroPanelManager MetroPanelmanager;
    public GameObject JC;//所在地铁站

    public void Init()
    {
        MetroPanelmanager = gameObject.GetComponent<MetroPanelManager>();
    }

    public void Back()
    {
        JC = null;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        MetroPanelView view = MetroPanelmanager.MetroPanelview;
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.map.Count; i++)
        {
            Map m = DataManager._Instance.map[i];
            if (m.MapRes == UnityEngine.SceneManagement.SceneManager.GetActiveScene().name || m.FaId == 0)
            {
                continue;
            }
            for (int j = 0; j < UiManager._Instance.playerdata.completed.Count; j++)
            {
                if (UiManager._Instance.playerdata.completed[j].Id == m.FaId && UiManager._Instance.playerdata.completed[j].Npcid == m.FaNpc)
                {
                    GameObject temp = Instantiate(view.Item, view.Content.transform);
                    temp.name = m.MapRes;
                    temp.transform.Find("Name").GetComponent<Text>().text = Tools.StrHin(m.NameTX);
                    // m is declared inside the loop body, so each button's lambda keeps its own
                    // map row.
                    temp.GetComponent<Button>().onClick.AddListener(() => Go(m));
                }
            }
        }
    }

    //乘地铁到该站
    private void Go(Map m)
    {
        // The station building is looked up in mapreb by FaId. If none is found, nothing happens
        // and the panel stays open.
        for (int k = 0; k < DataManager._Instance.mapreb.Count; k++)
        {
            if (DataManager._Instance.mapreb[k].Id == m.FaId)
            {
                // isStorageLocation is switched off and StorageLocation is called before PlaceX,
                // PlaceY and PlaceZ are overwritten. MapInto runs only after the new position is
                // written.
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().isStorageLocation = false;
                UiManager._Instance.player.transform.GetComponent<PlayerMoveAi>().StorageLocation();
                UiManager._Instance.playerdata.AcctonArchive[0].PlaceX = DataManager._Instance.mapreb[k].PositionX;
                UiManager._Instance.playerdata.AcctonArchive[0].PlaceY = DataManager._Instance.mapreb[k].PositionY;
                UiManager._Instance.playerdata.AcctonArchive[0].PlaceZ = DataManager._Instance.mapreb[k].PositionZ;
                Back();
                Tools.MapInto(m.Id);
                return;
            }
        }
    }
}
