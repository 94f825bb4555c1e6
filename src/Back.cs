/// <summary>
/// 表行：背饰
/// </summary>
public class Back
{
    public int Id;
    public int NameTX;//名称文本
    public int State;
}
