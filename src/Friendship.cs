/// <summary>
/// 表行：好感要求
/// </summary>
public class Friendship
{
    public int Id;
    public int FriendId;//好友ID
    public int Lv;//需要等级
}
