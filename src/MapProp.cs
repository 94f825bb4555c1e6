/// <summary>
/// 表行：建造链
/// </summary>
public class MapProp
{
    public int Id;//建造序号
    public int Type;//1祈祷,2提示
    /// <summary>
    /// Price and income are long, so they can exceed the int range.
    /// </summary>
    public long Bo;//价格
    public long Go;//收益
    public int NpcId;//神名文本
    public int RebId;//改建的建筑ID
    public int RoomID;//加容量的建筑ID
    public int RoomPn;//容量
    public int bookId;
}
