/*
 * OnEnable resets the 5 s countdown each time the popup opens, Update ticks it down and shows
 * whole seconds, and EnterOk ignores clicks until it reaches zero.
 */
using UnityEngine;

/// <summary>
/// 问卷弹窗：打开时倒计时(NumTips)，倒计时结束前继续按钮不起作用，结束后继续关闭弹窗。
/// </summary>
public class JiePanelCtrl : MonoBehaviour
{
    public JiePanelManager JiePanelmanager;
    public float Num;//倒计时秒数

    public void Init()
    {
        JiePanelmanager = gameObject.GetComponent<JiePanelManager>();
    }

    //管理员提示：视图找到后由这里填
    void Start()
    {
        JiePanelmanager.JiePanelview.ShowTips.text = Tools.StrHin(604);
    }

    void OnEnable()
    {
        Num = 5;
    }

    void Update()
    {
        if (Num > 0)
        {
            Num -= Time.deltaTime;
            // The display rounds up, so 4.3 s left shows 5; it goes blank once the time runs out.
            JiePanelmanager.JiePanelview.NumTips.text = Num > 0 ? Mathf.CeilToInt(Num).ToString() : "";
        }
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    //继续
    public void EnterOk()
    {
        if (Num > 0)
        {
            return;
        }
        Back();
    }
}
