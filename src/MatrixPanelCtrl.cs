/*
 * Shows the instructor rebuild entry that the save currently points at. Refresh finds the matrix
 * row whose Id equals the archive's NOpId and fills in title, icon, description and price. The Go
 * button appears only when that row's Thing is at most the archive's NBuId; for example, Thing 5
 * needs NBuId 5 or more. If no row matches, a finished text replaces the entry and Go is hidden.
 * Go itself closes this panel and opens the main controller's Op.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 教官：教官改建表(matrix)中当前一行(NOpId)的名称、说明和价格；建造进度(NBuId)够了才能去改建。
/// </summary>
public class MatrixPanelCtrl : MonoBehaviour
{
    public MatrixPanelManager MatrixPanelmanager;
    public int NpcID;

    public void Init()
    {
        MatrixPanelmanager = gameObject.GetComponent<MatrixPanelManager>();
    }

    public void Back()
    {
        NpcID = 0;
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        MatrixPanelView view = MatrixPanelmanager.MatrixPanelview;
        for (int i = 0; i < DataManager._Instance.matrix.Count; i++)
        {
            if (DataManager._Instance.matrix[i].Id == UiManager._Instance.playerdata.AcctonArchive[0].NOpId)
            {
                view.Title.text = Tools.StrHin(DataManager._Instance.matrix[i].Name);
                view.Icon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.matrix[i].Icon);
                view.Tips.text = Tools.StrHin(DataManager._Instance.matrix[i].Show);
                view.Bo.text = Tools.Xians(DataManager._Instance.matrix[i].Bo);
                view.GoBtn.gameObject.SetActive(DataManager._Instance.matrix[i].Thing <= UiManager._Instance.playerdata.AcctonArchive[0].NBuId);
                return;
            }
        }
        //全部改建完成
        view.Title.text = Tools.StrHin(3);
        view.Tips.text = "";
        view.Bo.text = "";
        view.GoBtn.gameObject.SetActive(false);
    }

    //去改建：打开教官改建(重建)界面
    public void Go()
    {
        Back();
        UiManager._Instance.MainPanelManager.MainPanelctrl.Op();
    }
}
