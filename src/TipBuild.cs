using UnityEngine;

/// <summary>
/// 目标标记：isTarget 为玩家当前面对的物体(UiManager.OptForObject)。
/// </summary>
public class TipBuild : MonoBehaviour
{
    public bool isTarget;
}
