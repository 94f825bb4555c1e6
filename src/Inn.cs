/// <summary>
/// 表行：客栈
/// </summary>
public class Inn
{
    public int Id;
    public int Prop;//顾客要的菜
    public long Bo;//报酬
}
