/// <summary>
/// 表行：家族
/// </summary>
public class Family
{
    public int Id;
}
