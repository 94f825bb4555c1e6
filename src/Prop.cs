/// <summary>
/// 表行：道具
/// </summary>
public class Prop
{
    public int Id;
    public int IconId;
    public int NameTX;//名称文本
    public int ShowTX;//描述文本
    public int TipsTX;//类型文本
    public long Bo;//回收价
}
