/// <summary>
/// 存档：家族
/// </summary>
public class MyFamily
{
    public int Id;
    public int state;//0未加入
    public int buff;
    public int Prop;
    public int PropN;
}
