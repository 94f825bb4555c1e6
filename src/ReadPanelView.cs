/*
 * Finds the back button under Bg and binds it to the controller's Back, which also clears
 * UiManager.ReadPanel. The manager must hold that controller before Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadPanelView : MonoBehaviour
{
    public ReadPanelManager ReadPanelmanager;
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        ReadPanelmanager = gameObject.GetComponent<ReadPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(ReadPanelmanager.ReadPanelctrl.Back);
    }
}
