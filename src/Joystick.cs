/*
 * Tracks one pointer: the press point is fixed at pointer-down, and Direction is recomputed
 * against it on every drag.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 屏幕摇杆：按下记起点，拖动时 Direction 为起点指向手指的单位向量，抬起归零。PlayerMoveAi 每帧读取。
/// </summary>
public class Joystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Vector2 Direction;//方向
    private Vector2 start;

    public void OnPointerDown(PointerEventData eventData)
    {
        start = eventData.position;
        Direction = Vector2.zero;
    }

    public void OnDrag(PointerEventData eventData)
    {
        Vector2 d = eventData.position - start;
        // Direction is zero when the finger is back exactly on the press point, since a zero
        // vector cannot be normalised.
        Direction = d.magnitude > 0 ? d.normalized : Vector2.zero;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        Direction = Vector2.zero;
    }
}
