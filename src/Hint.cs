/// <summary>
/// 表行：文本
/// </summary>
public class Hint
{
    public int Id;
    public string Text;
}
