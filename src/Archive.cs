/*
 * Holds one character's persistent state: scene and position, level and stats, resources, build
 * and upgrade counters, equipped gear and UI settings. Field initializers give a new character its
 * defaults, such as the start scene, speed 1, avatar 1 and first ids 1. The parameterized
 * constructor fills in the name and stats and starts Hp and PlayerPower at their maximums.
 */
using System;
/// <summary>
/// 存档：角色数据(AcctonArchive[0])
/// </summary>
public class Archive
{
    public string PlayerName;//名字
    public string PlayerSence = "Map100";//所在场景
    public float PlaceX, PlaceY, PlaceZ;//位置
    public int LV, MaxLV, Exp, MaxExp;//等级
    public int Hp, MaxHp, PlayerPower, MaxPlayerPower, Attack;
    public long Bo;//柏
    public long Mbo;//每秒收益
    public int Gold, Food, Ore, Wood, Crystal;
    /// <summary>
    /// Set to the current time when an instance is created; a value present in loaded JSON replaces
    /// it.
    /// </summary>
    public DateTime ByTime = DateTime.Now;//离线时间
    public int Kqlx;//1已首次登录
    /// <summary>
    /// Restore treats a value above 1 as meaning at least one building has been finished.
    /// </summary>
    public int NBuId = 1;//下一个建造
    public int NPpId = 1;//下一个Pp升级
    public int NOpId = 1;//下一个教官改建
    /// <summary>
    /// Restore resets NPp to 0 each time a game starts.
    /// </summary>
    public int MPp = 10, NPp;//人数上限/人数
    public int McDx, Tra, RoomId, Mw;
    public int Sj;//镜头视角
    public int MCar, Lks;//车,房子
    public float Sxd = 1;//速度
    public int Weapon, Tool, Car, Pet;//当前装备
    public bool isMount;//骑乘
    public int ShortcutA, ShortcutB;//快捷栏道具
    public int GridNumber, Petgrid;//背包格/宠物格
    public int GuideId = 1, GuidePar;//指引
    public int Icon = 1;//头像

    public Archive()
    {
    }

    public Archive(string name, int maxLv, int exp, int hp, int ep, int maxExp, int lv, float x, float y, float z, int grid)
    {
        PlayerName = name;
        MaxLV = maxLv;
        Exp = exp;
        Hp = MaxHp = hp;
        PlayerPower = MaxPlayerPower = ep;
        MaxExp = maxExp;
        LV = lv;
        PlaceX = x;
        PlaceY = y;
        PlaceZ = z;
        GridNumber = grid;
    }
}
