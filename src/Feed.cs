/// <summary>
/// 表行：饲料
/// </summary>
public class Feed
{
    /// <summary>
    /// NpcId matches the field's building ID. InP/InPN are the seed and count paid, and OutP/OutPN
    /// the harvest.
    /// </summary>
    public int NpcId;//饲料机
    public int InP;
    public int InPN;
    public int OutP;
    public int OutPN;
    public int Ep;//体力
    public int Time;//秒
    public int Name;//名称文本
}
