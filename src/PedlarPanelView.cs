/*
 * Looks up the title, tips, discount-ad and back controls under Bg, loads the PedlarItem prefab
 * for goods rows, and binds the two buttons to the controller on the sibling manager. That
 * controller must already exist when Init runs, since EventBind reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class PedlarPanelView : MonoBehaviour
{
    public PedlarPanelManager PedlarPanelmanager;
    public Text Title;//货郎
    public Text Tips;//提示
    public Button AD;//广告打折按钮
    public Button BackBtn;//返回按钮
    public GameObject Content;//容器
    public GameObject PedlarItem;//货物Item预制体

    //初始化
    public void Init()
    {
        PedlarPanelmanager = gameObject.GetComponent<PedlarPanelManager>();
        FindUI();
        EventBind();
    }

    //查找UI
    public void FindUI()
    {
        Title = transform.Find("Bg/Title").GetComponent<Text>();
        Tips = transform.Find("Bg/Tips").GetComponent<Text>();
        AD = transform.Find("Bg/AD").GetComponent<Button>();
        BackBtn = transform.Find("Bg/BackBtn").GetComponent<Button>();
        Content = transform.Find("Bg/Content").gameObject;
        // If no PedlarItem asset exists, Resources.Load yields null and the as-cast keeps that
        // null.
        PedlarItem = Resources.Load("PedlarItem") as GameObject;
    }

    //事件绑定
    public void EventBind()
    {
        AD.onClick.AddListener(PedlarPanelmanager.PedlarPanelctrl.ADgo);
        BackBtn.onClick.AddListener(PedlarPanelmanager.PedlarPanelctrl.Back);
    }
}
