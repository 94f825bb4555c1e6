/// <summary>
/// 表行：世界NPC
/// </summary>
public class WorldNpc
{
    public int Id;
    public int NameTX;//名称文本
}
