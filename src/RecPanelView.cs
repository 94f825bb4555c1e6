/*
 * Finds the list container and back button under Bg and loads the RecItem row prefab used by
 * RecPanelCtrl.Refresh. It then binds Back to the controller, which the manager added before Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecPanelView : MonoBehaviour
{
    public RecPanelManager RecPanelmanager;
    public GameObject Content;//可回收道具列表
    public GameObject Item;//道具Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        RecPanelmanager = gameObject.GetComponent<RecPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("RecItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(RecPanelmanager.RecPanelctrl.Back);
    }
}
