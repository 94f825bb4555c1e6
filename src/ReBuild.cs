/// <summary>
/// 表行：重建
/// </summary>
public class ReBuild
{
    public int Id;
    public int NpcIdA;//原模型
    public int NpcIdB;//新模型
    public int Type;//0修复,1-5奖励类型
    public int Thing;//奖励ID
    public int Mw;
    public long Gold;//金币
    public long Bo;//柏
    public int InNum;//材料数
    /// <summary>
    /// Material slots A to D, each a prop Id and a count.
    /// </summary>
    public int InAP;
    public int InAPN;
    public int InBP;
    public int InBPN;
    public int InCP;
    public int InCPN;
    public int InDP;
    public int InDPN;
}
