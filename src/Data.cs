/*
 * Holds one save slot, stored as part of an account: the slot's identity and version, the current
 * map, a list for each kind of owned item, and the character, buildings, backpack, storage, tasks
 * and tracking. Lists start empty, so a fresh slot and a JSON field that is missing both give
 * empty lists rather than null.
 */
using System.Collections.Generic;
/// <summary>
/// 存档：一个存档位(UiManager.playerdata)
/// </summary>
public class Data
{
    public int Id;
    public int Type;//0未开始,1已开始
    public string DaName;//存档名
    public int Ver;//存档版本
    public int MapId = 100;//当前地图(100主城)
    /// <summary>
    /// Other code reads entry 0 as the character, so a started slot needs one entry; the save list
    /// copes with none.
    /// </summary>
    public List<Archive> AcctonArchive = new List<Archive>();//角色
    public List<AcctonTool> AcctonTool = new List<AcctonTool>();
    public List<AcctonWeapon> AcctonWeapon = new List<AcctonWeapon>();
    public List<AcctonCar> AcctonCar = new List<AcctonCar>();
    public List<AcctonSuit> AcctonSuit = new List<AcctonSuit>();
    public List<AcctonBack> AcctonBack = new List<AcctonBack>();
    public List<AcctonPet> AcctonPet = new List<AcctonPet>();
    public List<AcctonBook> AcctonBook = new List<AcctonBook>();//装备
    public List<AcctonTree> AcctonTree = new List<AcctonTree>();//套装
    public List<TalentData> Talentdata = new List<TalentData>();
    public List<FriendData> Frienddata = new List<FriendData>();
    public List<Completed> completed = new List<Completed>();//地图建筑
    public List<ShopInn> shopinn = new List<ShopInn>();
    public List<MapPn> mapPn = new List<MapPn>();
    public List<MyFamily> myfamily = new List<MyFamily>();
    public List<PlayerArchitecture> PlayerArchitecture = new List<PlayerArchitecture>();//生产
    /// <summary>
    /// Backpack and storage share AcctonProp, which is an Id plus a Number.
    /// </summary>
    public List<AcctonProp> AcctonProp = new List<AcctonProp>();//背包
    public List<AcctonProp> PlayerStorageNumber = new List<AcctonProp>();//仓储
    public List<TaskData> PlayrTask = new List<TaskData>();//任务
    public List<TrackP> mytrack = new List<TrackP>();//追踪

    public Data()
    {
    }

    public Data(int id, int type, string daName, int ver)
    {
        Id = id;
        Type = type;
        DaName = daName;
        Ver = ver;
    }
}
