/// <summary>
/// 表行：任务
/// </summary>
public class Task
{
    public int Id;
    public int Title;//标题文本
    public int Type;
    /// <summary>
    /// When this is 0, the task board shows no progress count.
    /// </summary>
    public int NpcId;//0无计数
    public int TipsTX;//说明文本
    public int NpcNum;//目标数
}
