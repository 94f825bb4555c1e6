/*
 * Sets up the save-slot screen in Init. It finds its widgets and fills their labels from the hint
 * text table through Tools.StrHin, then binds the return and start buttons to the manager's
 * controller. It stores scene objects found by name on UiManager, picks the active save with
 * Tools.Allocation, and starts music.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ArchivePanelView : MonoBehaviour
{
    public ArchivePanelManager ArchivePanelmanager;

    public Button ReturnBtn;
    public Button StarGameBtn;
    public GameObject Content;
    public GameObject ArchiveItem;
    public Text Title;
    public Text Tips;

    public void Init()
    {
        ArchivePanelmanager = this.gameObject.GetComponent<ArchivePanelManager>();
        FindUI();
        EventBind();
        // GameObject.Find only sees active objects, so a missing or inactive object leaves null on
        // UiManager.
        UiManager._Instance.GroundGrid = GameObject.Find("GroundGrid");
        UiManager._Instance.Ground = GameObject.Find("Ground");
        UiManager._Instance.GameMap = GameObject.Find("GameMap");
        UiManager._Instance.Directionallight = GameObject.Find("Directional light");
        // If no slot of the current account matches AcctonDataId, playerdata keeps its previous
        // value.
        Tools.Allocation();//分配存档
        ArchivePanelmanager.ArchivePanelctrl.PlayMusic();
    }

    public void FindUI()
    {
        ReturnBtn = transform.Find("Bg/ReturnBtn").GetComponent<Button>();
        // StrHin gives "" for an unknown id, so a missing entry leaves the label blank.
        ReturnBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(634);
        StarGameBtn = transform.Find("Bg/StarGameBtn").GetComponent<Button>();
        StarGameBtn.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(633);
        Content = transform.Find("Bg/Scroll View/Viewport/Content").gameObject;
        this.ArchiveItem = Resources.Load("ArchiveItem") as GameObject;
        Title = transform.Find("Bg/Back/Text").GetComponent<Text>();
        Title.text = Tools.StrHin(72);
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Tips.text = Tools.StrHin(635);
    }

    public void EventBind()
    {
        ReturnBtn.onClick.AddListener(ArchivePanelmanager.ArchivePanelctrl.Back);
        StarGameBtn.onClick.AddListener(ArchivePanelmanager.ArchivePanelctrl.StarGame);
    }

}
