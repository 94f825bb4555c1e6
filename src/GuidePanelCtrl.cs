/*
 * Hides all of the guide panel's hint groups, shows the one picked by the current guide step's
 * Type, and schedules Back.
 */
using UnityEngine;

/// <summary>
/// 新手指引遮罩：按当前指引步骤(guide表Type)显示对应的一节操作提示，3秒后自动关闭。
/// 首次进入游戏(MainPanelCtrl.Lxsy)和每进入新的一步(MainPanelCtrl.NextDiary)时打开。
/// </summary>
public class GuidePanelCtrl : MonoBehaviour
{
    public GuidePanelManager GuidePanelmanager;

    public void Init()
    {
        GuidePanelmanager = gameObject.GetComponent<GuidePanelManager>();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        GuidePanelView v = GuidePanelmanager.GuidePanelview;
        GameObject[] all = { v.Move, v.Tool, v.Sleep, v.Chat, v.Face, v.Ride, v.ReBuild, v.Equip, v.Skill, v.SkillF, v.Att };
        for (int i = 0; i < all.Length; i++)
        {
            all[i].SetActive(false);
        }
        // Move is shown when no guide row matches the saved GuideId or the row's Type has no case
        // below.
        GameObject s = v.Move;//移动
        for (int i = 0; i < DataManager._Instance.guide.Count; i++)
        {
            if (DataManager._Instance.guide[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].GuideId)
            {
                switch (DataManager._Instance.guide[i].Type)
                {
                    case 1: case 2: case 3: s = v.Tool; break;//收集道具
                    case 4: case 8: s = v.Equip; break;//配方/装备
                    case 7: s = v.Chat; break;//好友
                    case 9: s = v.Att; break;//等级
                    case 10: s = v.Skill; break;
                    case 14: s = v.Ride; break;//去地图
                    case 15: case 16: s = v.ReBuild; break;//改建
                }
                break;
            }
        }
        s.SetActive(true);
        // Cancelling first means each Refresh restarts the 3 s timer instead of adding another
        // pending close.
        CancelInvoke("Back");
        Invoke("Back", 3f);
    }
}
