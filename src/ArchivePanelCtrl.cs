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
        UiManager._Instance.InitMainPanel();
        // 进入地图：建造按钮、地图名、界面数值
        UiManager._Instance.MainPanelManager.MainPanelctrl.BuildControl();
        UiManager._Instance.MainPanelManager.MainPanelctrl.MapName();
        UiManager._Instance.MainPanelManager.MainPanelctrl.Refresh();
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
            m.transform.Find("Lv").GetComponent<Text>().text = data.AcctonArchive.Count > 0 ? data.AcctonArchive[0].LV.ToString() : "";
            m.transform.Find("Image").gameObject.SetActive(data == UiManager._Instance.playerdata);
        }
    }
}
