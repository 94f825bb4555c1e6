/*
 * Moves the player onto this point, switches to sailing, then reselects the nearest target from
 * the new position.
 */
using UnityEngine;

/// <summary>
/// 航海点(BuildAi Category 20)：GoSail 让玩家上船出海。
/// </summary>
public class SailAi : MonoBehaviour
{
    public void GoSail()
    {
        UiManager._Instance.player.transform.position = transform.position;
        Tools.MaSail();
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
    }
}
