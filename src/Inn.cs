/// <summary>
/// 表行：客栈
/// </summary>
public class Inn
{
    public int Id;
}
