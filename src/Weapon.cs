/// <summary>
/// 表行：武器
/// </summary>
public class Weapon
{
    public int Id;
    public int IconId;
    public int NameTX;//名称文本
    public int State;
    public int Type;//2远程
    public float MinRange;
    public float MaxRange;
}
