/*
 * Locates the list container and back button, loads the task row prefab, binds the back button,
 * and fills the list once at the end of Init. Refresh needs Content and Item already set, so it
 * must stay after FindUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class TaskPanelView : MonoBehaviour
{
    public TaskPanelManager TaskPanelmanager;
    public GameObject Content;//任务列表
    public GameObject Item;//任务Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        TaskPanelmanager = gameObject.GetComponent<TaskPanelManager>();
        FindUI();
        EventBind();
        // TaskOpen 只打开界面，列表在这里第一次填
        TaskPanelmanager.TaskPanelctrl.Refresh();
    }

    //查找UI
    public void FindUI()
    {
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("TaskItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(TaskPanelmanager.TaskPanelctrl.Back);
    }
}
