/// <summary>
/// 表行：商贩
/// </summary>
public class Pedlar
{
    public int Id;
    public int NpcId;
    /// <summary>
    /// Buy charges gold for Type 1 or 3 and Bo for any other value.
    /// </summary>
    public int Type;//1/3金币,2/4柏
    public int APropId;
    public int APropNum;
    public int AGold;
    public int BPropId;
    public int BPropNum;
    public int BGold;
    public int CPropId;
    public int CPropNum;
    public int CGold;
    public int DPropId;
    public int DPropNum;
    public int DGold;
}
