/*
 * Lists every task in the task table and shows progress for the tasks the player has taken. A
 * click records the task in the save if it is new and makes it the one MainPanelCtrl tracks.
 * Refresh runs once from TaskPanelView.Init, then on every later show through OnEnable.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 任务板：任务表每个任务一行(标题、说明、已接的显示进度)；点一行接取任务(加入 PlayrTask)并在主界面追踪(GuideTask)。
/// </summary>
public class TaskPanelCtrl : MonoBehaviour
{
    public TaskPanelManager TaskPanelmanager;

    public void Init()
    {
        TaskPanelmanager = gameObject.GetComponent<TaskPanelManager>();
    }

    // 任务板只由 InitTaskPanel 打开，再次显示时刷新
    void OnEnable()
    {
        // OnEnable already fires inside AddComponent, before Init sets the manager, so this check
        // skips that first call.
        if (TaskPanelmanager != null)
        {
            Refresh();
        }
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    public void Refresh()
    {
        TaskPanelView view = TaskPanelmanager.TaskPanelview;
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < DataManager._Instance.task.Count; i++)
        {
            Task t = DataManager._Instance.task[i];
            GameObject temp = Instantiate(view.Item, view.Content.transform);
            temp.name = "Task" + t.Id;
            temp.transform.Find("Title").GetComponent<Text>().text = Tools.StrHin(t.Title);
            temp.transform.Find("Tips").GetComponent<Text>().text = Tools.StrHin(t.TipsTX);
            // Left blank unless the task has been taken and its NpcId is non-zero; for example,
            // Number 2 and NpcNum 5 show 2/5.
            temp.transform.Find("Num").GetComponent<Text>().text = "";
            for (int j = 0; j < UiManager._Instance.playerdata.PlayrTask.Count; j++)
            {
                if (UiManager._Instance.playerdata.PlayrTask[j].Id == t.Id && t.NpcId != 0)
                {
                    temp.transform.Find("Num").GetComponent<Text>().text = UiManager._Instance.playerdata.PlayrTask[j].Number + "/" + t.NpcNum;
                }
            }
            // t is declared per iteration, so each row's closure passes its own task id.
            temp.GetComponent<Button>().onClick.AddListener(() => Take(t.Id));
        }
    }

    //接取并追踪
    private void Take(int id)
    {
        bool has = false;
        for (int j = 0; j < UiManager._Instance.playerdata.PlayrTask.Count; j++)
        {
            if (UiManager._Instance.playerdata.PlayrTask[j].Id == id)
            {
                has = true;
            }
        }
        // Taking a task a second time adds no duplicate entry but still switches tracking to it.
        if (!has)
        {
            TaskData data = new TaskData();
            data.Id = id;
            UiManager._Instance.playerdata.PlayrTask.Add(data);
            Tools.UpdateAccount(DataManager._Instance.Curret);
        }
        UiManager._Instance.MainPanelManager.MainPanelctrl.GuideTask = id;
        UiManager._Instance.MainPanelManager.MainPanelctrl.MDiaryR();
        Refresh();
    }
}
