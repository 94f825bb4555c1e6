/*
 * Each menu action hides this panel first and then asks UiManager to open the chosen one, so
 * settings is already hidden when that panel appears.
 */
using UnityEngine;

/// <summary>
/// 设置界面：开发者给道具界面(WhiteTo)和问卷弹窗(Jie)从这里打开。
/// </summary>
public class SetPanelCtrl : MonoBehaviour
{
    public SetPanelManager SetPanelmanager;

    public void Init()
    {
        SetPanelmanager = gameObject.GetComponent<SetPanelManager>();
    }

    public void WhiteTo()
    {
        Back();
        UiManager._Instance.InitWhiteToPanel();
    }

    public void Jie()
    {
        Back();
        UiManager._Instance.InitJiePanel();
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }
}
