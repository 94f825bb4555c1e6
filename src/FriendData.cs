/// <summary>
/// 存档：好友
/// </summary>
public class FriendData
{
    /// <summary>
    /// Save record per friend. Lv and Exp are the favorability level and experience the panels
    /// display.
    /// </summary>
    public int Id;
    public int Lv;
    public int Exp;
    public int AskId;
    public int Xin;
    public int Mail;//已处理信件的好友等级(Mail<Lv时有新信)
}
