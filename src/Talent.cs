/// <summary>
/// 表行：天赋
/// </summary>
public class Talent
{
    public int Id;
    public int Name;//名称文本
}
