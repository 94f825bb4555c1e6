using UnityEngine;

/// <summary>
/// 场景建筑：Id 为 btn 表的组，Category 为种类(19地铁,20航海点)，ReBuildId 为存档里这座建筑的ID(completed，0 为无存档的损坏物体)。
/// </summary>
public class BuildAi : MonoBehaviour
{
    public int Category;
    public int Id;
    public int ReBuildId;
}
