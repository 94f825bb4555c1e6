/// <summary>
/// 表行：Pp升级
/// </summary>
public class Drop
{
    public int Id;
    public long Bo;//价格
}
