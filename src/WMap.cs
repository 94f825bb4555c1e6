/// <summary>
/// 表行：世界地图
/// </summary>
public class WMap
{
    public string MapName;//场景名
    public int NameTX;//名称文本
    public int RexTX;//说明文本
}
