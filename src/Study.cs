/// <summary>
/// 表行：科技
/// </summary>
public class Study
{
    public int Id;
    public int Type;//天赋ID
    public int Lv;//需要等级
    public long Bo;//学费
}
