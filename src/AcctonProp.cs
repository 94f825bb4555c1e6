/// <summary>
/// 存档：背包/仓储道具
/// </summary>
public class AcctonProp
{
    public int Id;//道具ID
    public int Number;//数量
}
