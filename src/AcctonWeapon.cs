/// <summary>
/// 存档：武器
/// </summary>
public class AcctonWeapon
{
    public int Id;
    public int Lv;
    public int State;//2已拥有
}
