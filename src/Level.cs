/// <summary>
/// 表行：等级
/// </summary>
public class Level
{
    public int Lv;
    public int Hp;
    public int Exp;
    public int Ep;
    public int Att;
}
