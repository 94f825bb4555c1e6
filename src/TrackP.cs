/// <summary>
/// 存档：追踪材料
/// </summary>
public class TrackP
{
    public int Id;//道具ID
    public int Num;//数量
}
