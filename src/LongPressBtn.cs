using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 动作键(Tool)按住：每帧调 MainPanelCtrl.LongPress(远程武器瞄准线)，抬起停止；松手的点击(PlayerGo 攻击)打向瞄准线末端。
/// </summary>
public class LongPressBtn : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private bool down;

    public void OnPointerDown(PointerEventData eventData)
    {
        down = true;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        down = false;
    }

    void Update()
    {
        if (down)
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.LongPress();
        }
    }
}
