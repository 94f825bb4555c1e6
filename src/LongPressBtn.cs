/*
 * Sets a held flag on press and clears it on release; while the flag is set, Update calls
 * MainPanelCtrl.LongPress every frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 动作键(Tool)按住：每帧调 MainPanelCtrl.LongPress(远程武器瞄准线)，抬起停止；松手的点击(PlayerGo 攻击)打向瞄准线末端，
/// 不是攻击时松手，瞄准线关闭、长度归零(之后的攻击打面前的目标)。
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
        // When Opt is 1, the laser and longPress are left as they are for the click handler to
        // use.
        if (UiManager._Instance.MainPanelManager.MainPanelctrl.Opt != 1)
        {
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().Laser.enabled = false;
            UiManager._Instance.MainPanelManager.MainPanelctrl.longPress = 0;
        }
    }

    void Update()
    {
        if (down)
        {
            UiManager._Instance.MainPanelManager.MainPanelctrl.LongPress();
        }
    }
}
