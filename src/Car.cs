/// <summary>
/// 表行：坐骑
/// </summary>
public class Car
{
    public int Id;
    public int NameTX;//名称文本
    public int State;
}
