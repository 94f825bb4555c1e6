/// <summary>
/// 表行：装备
/// </summary>
public class Product
{
    public int Id;
    public int Name;//名称文本
    public int Icon;//图标
}
