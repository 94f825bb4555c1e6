/// <summary>
/// 表行：装备
/// </summary>
public class Product
{
    public int Id;
    public int Name;//名称文本
    public int Icon;//图标
    public int Prop;//合成材料
    public int PropN;//材料数量
    public int Time;//合成秒数
}
