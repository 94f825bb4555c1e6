/*
 * Finds the list container and back button under Bg, loads the row prefab from Resources, and
 * wires the back button. The rows themselves are made by TalentPanelCtrl.Refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalentPanelView : MonoBehaviour
{
    public TalentPanelManager TalentPanelmanager;
    public GameObject Content;//天赋列表
    public GameObject Item;//天赋Item预制体
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        TalentPanelmanager = gameObject.GetComponent<TalentPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Content = transform.Find("Bg/Content").gameObject;
        Item = Resources.Load("TalentItem") as GameObject;
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(TalentPanelmanager.TalentPanelctrl.Back);
    }
}
