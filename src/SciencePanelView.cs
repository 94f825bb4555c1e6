/*
 * Finds the progress text, list container and back button under Bg, loads the ScienceItem row
 * prefab that ReScience instantiates, and binds Back to the controller. The controller must exist
 * on the manager before Init.
 */
using UnityEngine;
using UnityEngine.UI;

public class SciencePanelView : MonoBehaviour
{
    public SciencePanelManager SciencePanelmanager;
    public Text Tips;//进度
    public GameObject Content;//科技列表
    public GameObject Item;//科技Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        SciencePanelmanager = gameObject.GetComponent<SciencePanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("ScienceItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(SciencePanelmanager.SciencePanelctrl.Back);
    }
}
