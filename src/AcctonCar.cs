/// <summary>
/// 存档：坐骑
/// </summary>
public class AcctonCar
{
    public int Id;
    public int State;//2已拥有
}
