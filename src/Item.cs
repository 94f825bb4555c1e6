/// <summary>
/// 表行：仓储道具
/// </summary>
public class Item
{
    public int Id;//道具ID
    public int ObjectId;//仓储建筑ID
}
