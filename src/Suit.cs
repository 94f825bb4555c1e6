/// <summary>
/// 表行：服装
/// </summary>
public class Suit
{
    public int Id;
    public int NameTX;//名称文本
    public int State;
}
