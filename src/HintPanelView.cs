/*
 * Gets HintPanelManager from the same GameObject and finds the Text at "Bg/HintText"; EventBind
 * attaches nothing, so the view binds no input.
 */
using UnityEngine;
using UnityEngine.UI;
public class HintPanelView : MonoBehaviour
{
    public HintPanelManager HintPanelmanager;
    public Text HintText;

    //初始化
    public void Init()
    {
        HintPanelmanager = gameObject.GetComponent<HintPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        HintText = transform.Find("Bg/HintText").GetComponent<Text>();
    }

    //事件绑定
    public void EventBind()
    {

    }
}
