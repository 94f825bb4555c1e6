/// <summary>
/// 存档：拥有的工具
/// </summary>
public class AcctonTool
{
    public int Id;
}
