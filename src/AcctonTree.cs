/// <summary>
/// 存档：套装(book)
/// </summary>
public class AcctonTree
{
    public int Id;
    public int state;//套装总星
}
