/// <summary>
/// 表行：好友
/// </summary>
public class Friend
{
    public int Id;
    public int NpcName;//名称文本
}
