/// <summary>
/// 存档：地图建筑
/// </summary>
public class Completed
{
    public int Id;//建筑ID(场景物体名)
    public int Npcid;//当前模型
    public int State;//容量/2已修复
}
