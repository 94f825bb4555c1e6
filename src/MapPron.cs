/// <summary>
/// 表行：地图产出
/// </summary>
public class MapPron
{
    public int Id;
    public int Num;
}
