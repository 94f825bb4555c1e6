/// <summary>
/// 表行：指引
/// </summary>
public class Guide
{
    public int Id;
    /// <summary>
    /// Type picks which hint section the guide panel shows. Par is the target value.
    /// </summary>
    public int Type;//条件类型
    public int PropID;
    public int Par;//目标值
    public int ObjId;
    public int TaTX;//进度文本
    public int TiTX;//说明文本
    public int TipsTX;//标题文本
}
