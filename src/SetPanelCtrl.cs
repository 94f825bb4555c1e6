using UnityEngine;

/// <summary>
/// 设置界面：开发者给道具界面(WhiteTo)从这里打开。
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

    public void Back()
    {
        gameObject.SetActive(false);
    }
}
