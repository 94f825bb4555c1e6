using UnityEngine;

/// <summary>
/// Broot 下的房间：容纳人数上限(MainPanelCtrl.UpRoomP 写入)。
/// </summary>
public class Room : MonoBehaviour
{
    public int MaxNpc;
}
