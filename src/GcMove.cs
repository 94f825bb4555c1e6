/*
 * Moves the camera rig by the player's per-frame displacement, then pulls it back so its
 * horizontal offset from the player is at most Max; the clamp never changes its height.
 */
using UnityEngine;

/// <summary>
/// 相机支架(MGC)：随玩家移动，离玩家不超过 Max(随缩放档位 MaxMove 变化)。
/// </summary>
public class GcMove : MonoBehaviour
{
    public float Max = 20;
    private Vector3 last;

    void Start()
    {
        last = UiManager._Instance.player.transform.position;
    }

    //缩放档位 0-4 对应可偏离距离
    public void MaxMove(int n)
    {
        // n = 0 gives 20 and n = 4 gives 60.
        Max = 20 + 10 * n;
    }

    void LateUpdate()
    {
        Vector3 p = UiManager._Instance.player.transform.position;
        if (p == last)
        {
            return;
        }
        transform.position += p - last;
        last = p;
        // For example, an offset of (30, 0) with Max 20 becomes (20, 0).
        Vector3 d = new Vector3(transform.position.x - p.x, 0, transform.position.z - p.z);
        if (d.magnitude > Max)
        {
            d = d.normalized * Max;
            transform.position = new Vector3(p.x + d.x, transform.position.y, p.z + d.z);
        }
    }
}
