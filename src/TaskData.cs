/// <summary>
/// 存档：任务进度
/// </summary>
public class TaskData
{
    public int Id;
    public int Number;//进度
}
