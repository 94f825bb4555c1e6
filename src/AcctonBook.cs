/// <summary>
/// 存档：装备(product)
/// </summary>
public class AcctonBook
{
    public int Id;
    public int state;//2已解开
    public int lv;//强化等级
}
