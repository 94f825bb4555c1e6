/// <summary>
/// 存档：客栈
/// </summary>
public class ShopInn
{
    public int Id;
    public int NpcId;
    public int State;
    public int OrderDishes;
}
