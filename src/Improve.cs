/// <summary>
/// 表行：强化
/// </summary>
public class Improve
{
    public int Lv;
    public int Rate;//成功率,0不可强化
}
