/// <summary>
/// 存档：天赋
/// </summary>
public class TalentData
{
    public int ID;
    public int Lv;
    public int Exp;
}
