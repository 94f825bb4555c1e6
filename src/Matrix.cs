/// <summary>
/// 表行：教官改建
/// </summary>
public class Matrix
{
    public int Id;
    public int Name;//名称文本
    public int Icon;//图标
    public int Show;//说明文本
    public long Bo;//价格
    public int Type;//奖励类型
    public int ReBID;//改建的建筑ID
    /// <summary>
    /// The row can be rebuilt only once the save's NBuId reaches this value.
    /// </summary>
    public int Thing;//需要的建造进度
}
