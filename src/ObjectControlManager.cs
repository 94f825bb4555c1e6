using UnityEngine;

/// <summary>
/// 玩家建造的物体：Id 对应 PlayerArchitecture 的 ID(父物体位置为记录位置)。
/// </summary>
public class ObjectControlManager : MonoBehaviour
{
    public int Id;
}
