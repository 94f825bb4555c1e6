/// <summary>
/// 表行：配方/套装
/// </summary>
public class Book
{
    public int Id;
    /// <summary>
    /// MinP 3 with MaxP 6 covers indexes 3, 4 and 5.
    /// </summary>
    public int MinP;//首个装备序号
    public int MaxP;//装备序号上限(不含)
    public int State;
    public int Type;//合成工坊
    public int TalentA;//科技A
    public int TalentB;//科技B
    public int FriendC;//好友C
    public int FriendD;//好友D
}
