/*
 * Mirrors visibility into UiManager.ReadPanel: OnEnable sets it on every activation, and Back
 * clears it before hiding the panel.
 */
using UnityEngine;

/// <summary>
/// 阅读界面：打开时 UiManager.ReadPanel 为 true，主界面的按钮先把它关掉。
/// </summary>
public class ReadPanelCtrl : MonoBehaviour
{
    public ReadPanelManager ReadPanelmanager;

    public void Init()
    {
        ReadPanelmanager = gameObject.GetComponent<ReadPanelManager>();
    }

    // 每次显示都记下打开状态
    void OnEnable()
    {
        UiManager._Instance.ReadPanel = true;
    }

    public void Back()
    {
        UiManager._Instance.ReadPanel = false;
        gameObject.SetActive(false);
    }
}
