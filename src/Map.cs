/// <summary>
/// 表行：地图
/// </summary>
public class Map
{
    public int Id;
    public int NameTX;//名称文本
    public string MapRes;//场景名
    public int Ride;//0禁止骑乘
    /// <summary>
    /// MetroPanelCtrl lists this map only when FaId is nonzero and a completed record with that id
    /// has model FaNpc.
    /// </summary>
    public int FaId;//传送点建筑ID,0无
    public int FaNpc;//传送点需要的模型
}
