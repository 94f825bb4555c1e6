/*
 * Finds the panel's two input fields and two buttons under the child Bg, then wires the Enter and
 * Back buttons to the controller's EnterBtn and Back methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class WhiteToPanelView : MonoBehaviour
{
    public WhiteToPanelManager WhiteToPanelmanager;
    public InputField InputFieldId;//道具Id
    public InputField InputFieldNumber;//数量
    public Button EnterBtn;//确定按钮
    public Button BackBtn;//返回按钮

    //初始化
    public void Init()
    {
        // Needs a WhiteToPanelManager on this object whose controller field is already set, or
        // binding the listeners in EventBind throws.
        WhiteToPanelmanager = gameObject.GetComponent<WhiteToPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        // Find returns null for a missing path, so a renamed child makes GetComponent throw here.
        InputFieldId = transform.Find("Bg/InputFieldId").GetComponent<InputField>();
        InputFieldNumber = transform.Find("Bg/InputFieldNumber").GetComponent<InputField>();
        EnterBtn = transform.Find("Bg/EnterBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        EnterBtn.onClick.AddListener(WhiteToPanelmanager.WhiteToPanelctrl.EnterBtn);
        BackBtn.onClick.AddListener(WhiteToPanelmanager.WhiteToPanelctrl.Back);
    }
}
