using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主界面 ObjBtnBox 里的动作按钮(MainPanelCtrl.ShowBtn 生成)：str 为目标ID，Type 为动作(即 Opt)。
/// 点击：BodyStr 为 1 时 Opt = Type 并执行(船上 PlayerSail，否则 PlayerGo)；BtnFalse 置 2 后点击无效。
/// </summary>
public class BodyBtnItem : MonoBehaviour
{
    public int str;
    public int Type;
    public int BodyStr;
    public Image CountDownBtn;//冷却遮罩

    public void Init()
    {
        CountDownBtn = transform.Find("CountDownBtn").GetComponent<Image>();
        GetComponent<Button>().onClick.AddListener(Click);
    }

    public void Click()
    {
        if (BodyStr != 1)
        {
            return;
        }
        MainPanelCtrl c = UiManager._Instance.MainPanelManager.MainPanelctrl;
        c.Opt = Type;
        c.RefTool();
        if (c.MainPanelmanager.MainPanelview.SailT.gameObject.activeSelf)
        {
            c.PlayerSail();
        }
        else
        {
            c.PlayerGo();
        }
        Tools.TaskCount(str);
    }
}
