/// <summary>
/// 表行：地图建筑
/// </summary>
public class MapReb
{
    public int Id;
    public int NpcId;//初始模型
    public int State;//容量/状态
    /// <summary>
    /// MetroPanelCtrl.Go places the player here when a map's FaId equals this Id.
    /// </summary>
    public float PositionX;
    public float PositionY;
    public float PositionZ;
}
