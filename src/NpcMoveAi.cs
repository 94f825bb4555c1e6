using UnityEngine;

/// <summary>
/// 世界NPC：Id 为 btn 表的组(动作按钮)，Category 为种类(8资源回收,9企业)。
/// </summary>
public class NpcMoveAi : MonoBehaviour
{
    public int Category;
    public int Id;
}
