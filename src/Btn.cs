/// <summary>
/// 表行：操作按钮
/// </summary>
public class Btn
{
    public int Id;//组
    public int Name;//名称文本
    public int IconId;
    public int Type;//4隐藏
}
