/*
 * Finds the list container and back button under Bg, loads the row prefab from Resources, and
 * binds only the back button. StudyPanelCtrl.Refresh creates the rows and their click handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class StudyPanelView : MonoBehaviour
{
    public StudyPanelManager StudyPanelmanager;
    public GameObject Content;//课程列表
    public GameObject Item;//课程Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        StudyPanelmanager = gameObject.GetComponent<StudyPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("StudyItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(StudyPanelmanager.StudyPanelctrl.Back);
    }
}
