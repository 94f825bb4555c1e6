/*
 * Builds one button per avatar id from 1 to 8 and marks the one saved as the player's Icon. On
 * click it saves the new choice and redraws this panel and the account panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 头像界面：每个头像一个HeadPanelItem，选中的是玩家当前头像(存档Icon)，点击换头像。
/// </summary>
public class HeadPanelCtrl : MonoBehaviour
{
    public HeadPanelManager HeadPanelmanager;

    public void Init()
    {
        HeadPanelmanager = gameObject.GetComponent<HeadPanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        GameObject box = HeadPanelmanager.HeadPanelview.HeadIcon;
        for (int i = 0; i < box.transform.childCount; i++)
        {
            Destroy(box.transform.GetChild(i).gameObject);
        }
        for (int i = 1; i <= 8; i++)//8个头像，图标ID 1..8
        {
            // The for variable is shared across iterations, so this copy gives each lambda its own
            // id; without it every button would pass 9.
            int id = i;
            GameObject m = Instantiate(HeadPanelmanager.HeadPanelview.HeadPanelItem, box.transform);
            m.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(id);
            m.transform.Find("Image").gameObject.SetActive(id == UiManager._Instance.playerdata.AcctonArchive[0].Icon);
            m.GetComponent<Button>().onClick.AddListener(() => Choose(id));
        }
    }

    //选择头像
    public void Choose(int id)
    {
        UiManager._Instance.playerdata.AcctonArchive[0].Icon = id;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // Rebuilding moves the selection marker to the new avatar.
        Refresh();
        UiManager._Instance.AccoutDesPanelManager.AccoutDesPanelctrl.Refresh();
    }
}
