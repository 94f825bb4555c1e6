/// <summary>
/// 表行：家族
/// </summary>
public class Family
{
    public int Id;
    public int Name;//名称文本
    public int Prop;//加入要交的道具
    public int PropN;
}
