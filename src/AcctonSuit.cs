/// <summary>
/// 存档：服装
/// </summary>
public class AcctonSuit
{
    public int Id;
    public int Lv;
    public int State;//2已拥有
}
