/*
 * Finds the instructor panel's title, icon, description, price and two buttons by child paths
 * under Bg. It then wires Go and Back to the controller held by the manager. FindUI must run
 * before EventBind, because binding reads the button fields that FindUI fills.
 */
using UnityEngine;
using UnityEngine.UI;

public class MatrixPanelView : MonoBehaviour
{
    public MatrixPanelManager MatrixPanelmanager;
    public Text Title;//名称
    public Image Icon;//图标
    public Text Tips;//说明
    public Text Bo;//价格
    public Button GoBtn;//改建
    public Button BackBtn;//返回

    //初始化
    public void Init()
    {
        MatrixPanelmanager = gameObject.GetComponent<MatrixPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        Icon = transform.Find("Bg/Icon").GetComponent<Image>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        Bo = transform.Find("Bg/Bo").GetComponent<Text>();
        GoBtn = transform.Find("Bg/GoBtn").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
    }

    //事件绑定
    public void EventBind()
    {
        GoBtn.onClick.AddListener(MatrixPanelmanager.MatrixPanelctrl.Go);
        BackBtn.onClick.AddListener(MatrixPanelmanager.MatrixPanelctrl.Back);
    }
}
