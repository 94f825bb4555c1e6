/// <summary>
/// 表行：工具
/// </summary>
public class Tool
{
    public int Id;
    public int IconId;
    public int State;//2初始拥有
}
