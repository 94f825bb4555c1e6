/// <summary>
/// 存档：地图产出
/// </summary>
public class MapPn
{
    public int Id;
    public int Num;
}
