/// <summary>
/// 存档：建筑生产记录
/// </summary>
public class PlayerArchitecture
{
    public int ID;//建筑ID
    public float x;//父物体位置
    public float y;
    public float z;
    /// <summary>
    /// Raise restores the animal from this: 1 resumes production, 2 resumes the finished state.
    /// </summary>
    public int isManufacture;//0空闲,1生产中,2完成
    public double UpTime;//开始时间(秒)
    public int MakingTime;//生产时长(秒)
    public int MakingObj;//产物
    public int MakingNumberObj;//产物数量
}
