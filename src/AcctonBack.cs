/// <summary>
/// 存档：背饰
/// </summary>
public class AcctonBack
{
    public int Id;
    public int Lv;
    public int State;//2已拥有
}
