/// <summary>
/// 存档：宠物
/// </summary>
public class AcctonPet
{
    public int Id;
    public int State;//2已拥有
}
