/*
 * Finds the build panel's count text, Bo text and back button under Bg, then binds the button to
 * the controller's Back. The bind needs the manager's controller to be in place already.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildPanelView : MonoBehaviour
{
    public BuildPanelManager BuildPanelmanager;
    public Text Tips;//建筑数
    public Text Bo;//Bo
    public Button BackBtn;//退出建造

    //初始化
    public void Init()
    {
        BuildPanelmanager = gameObject.GetComponent<BuildPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Bo = transform.Find("Bg/Bo").GetComponent<Text>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        BackBtn.onClick.AddListener(BuildPanelmanager.BuildPanelctrl.Back);
    }
}
