using UnityEngine;

/// <summary>
/// 船(玩家下的 Ship)：ShipAtt 开炮，1前 2左 3右；射程 Range 处最近的目标被击中(同 PlayerAttack 的收获)。
/// </summary>
public class ShipAi : MonoBehaviour
{
    public float Range = 8;

    public void ShipAtt(int d)
    {
        Vector3 dir = d == 1 ? transform.forward : (d == 2 ? -transform.right : transform.right);
        UiManager._Instance.player.GetComponent<PlayerMoveAi>().Shot(transform.position + dir.normalized * Range);
    }
}
