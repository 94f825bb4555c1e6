/*
 * Fills in references to the guide panel's pieces. Init gets GuidePanelManager from the same
 * GameObject, FindUI resolves each field by its path under "Bg", and EventBind, which is empty,
 * attaches no listeners. Each lookup chains Transform.Find into .gameObject, so a renamed or moved
 * child makes Init throw a NullReferenceException rather than leave the field null.
 */
using UnityEngine;
using UnityEngine.UI;

public class GuidePanelView : MonoBehaviour
{
    public GuidePanelManager GuidePanelmanager;
    public GameObject Move;
    public GameObject Tool;
    public GameObject Sleep;
    public GameObject MoveH;
    public GameObject ToolH;

    public GameObject Chat;
    public GameObject Face;
    public GameObject Ride;
    public GameObject ReBuild;
    public GameObject Equip;
    public GameObject Skill;
    public GameObject SkillF;
    public GameObject SkillF01;
    public GameObject SkillF02;
    public GameObject SkillF03;
    public GameObject SkillF04;
    public GameObject SkillF05;
    public GameObject SkillF06;
    public GameObject SkillF07;
    public GameObject SkillF08;
    public GameObject SkillF09;
    public GameObject SkillF10;
    public GameObject Att;

    //初始化
    public void Init()
    {
        GuidePanelmanager = gameObject.GetComponent<GuidePanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Move = transform.Find("Bg/Move").gameObject;
        // MoveH and ToolH are searched relative to Move and Tool, so each parent must be assigned
        // first; both children are named "Bg", the same name as the panel's own root child.
        MoveH = Move.transform.Find("Bg").gameObject;
        Tool = transform.Find("Bg/Tool").gameObject;
        ToolH = Tool.transform.Find("Bg").gameObject;
        Sleep = transform.Find("Bg/Sleep").gameObject;
        Face = transform.Find("Bg/Face").gameObject;
        Chat = transform.Find("Bg/Chat").gameObject;
        Ride = transform.Find("Bg/Ride").gameObject;
        ReBuild = transform.Find("Bg/ReBuild").gameObject;
        Equip = transform.Find("Bg/Equip").gameObject;
        Skill = transform.Find("Bg/Skill").gameObject;
        SkillF = transform.Find("Bg/SkillF").gameObject;
        // The ten SkillF fields are the children F01 through F10 of SkillF, looked up one by one,
        // so every one of them has to exist under SkillF.
        SkillF01 = SkillF.transform.Find("F01").gameObject;
        SkillF02 = SkillF.transform.Find("F02").gameObject;
        SkillF03 = SkillF.transform.Find("F03").gameObject;
        SkillF04 = SkillF.transform.Find("F04").gameObject;
        SkillF05 = SkillF.transform.Find("F05").gameObject;
        SkillF06 = SkillF.transform.Find("F06").gameObject;
        SkillF07 = SkillF.transform.Find("F07").gameObject;
        SkillF08 = SkillF.transform.Find("F08").gameObject;
        SkillF09 = SkillF.transform.Find("F09").gameObject;
        SkillF10 = SkillF.transform.Find("F10").gameObject;
        Att = transform.Find("Bg/Att").gameObject;
    }

    //事件绑定
    public void EventBind()
    {

    }
}
