/*
 * Loads every static table and the account list when constructed. The table fields use
 * initializers, which run before the constructor body, and each one calls Load for its row type.
 * The account list is read from Accout.txt through Tools.LoadFile. Curret and Name hold the
 * account and name in use, and the panels read all of this through _Instance.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
/// <summary>
/// 数据管理：账号存档(Accout.txt)和所有静态表(Resources/Data/*.json)，构造时全部读入。
/// </summary>
public class DataManager
{
    public static DataManager _Instance;
    public List<AcctonModel> acc;//全部账号
    public AcctonModel Curret;//当前账号
    public string Name;//当前名称
    public List<Book> book = Load<Book>();//配方/套装
    public List<Study> study = Load<Study>();//科技
    public List<Friendship> friendship = Load<Friendship>();//好感
    public List<Friend> friend = Load<Friend>();//好友
    public List<Pet> pet = Load<Pet>();//宠物
    public List<Matrix> matrix = Load<Matrix>();//教官改建
    public List<ReBuild> rebuild = Load<ReBuild>();//重建
    public List<Level> level = Load<Level>();//等级
    public List<Tool> tool = Load<Tool>();//工具
    public List<Weapon> weapon = Load<Weapon>();//武器
    public List<Car> car = Load<Car>();//坐骑
    public List<Suit> suit = Load<Suit>();//服装
    public List<Back> back = Load<Back>();//背饰
    public List<Product> product = Load<Product>();//装备
    public List<Talent> talent = Load<Talent>();//天赋
    public List<Inn> inn = Load<Inn>();//客栈
    public List<Family> family = Load<Family>();//家族
    public List<MapReb> mapreb = Load<MapReb>();//地图建筑
    public List<MapPron> mappron = Load<MapPron>();//地图产出
    public List<WMap> wmap = Load<WMap>();//世界地图
    public List<Map> map = Load<Map>();//地图
    public List<Prop> prop = Load<Prop>();//道具
    public List<Guide> guide = Load<Guide>();//指引
    public List<Pedlar> pedlar = Load<Pedlar>();//商贩
    public List<MapProp> mapprop = Load<MapProp>();//建造链
    public List<Task> task = Load<Task>();//任务
    public List<Improve> improve = Load<Improve>();//强化
    public List<Feed> feed = Load<Feed>();//饲料
    public List<Btn> btn = Load<Btn>();//按钮
    public List<Drop> drop = Load<Drop>();//Pp升级
    public List<Item> item = Load<Item>();//仓储道具
    public List<WorldNpc> worldnpc = Load<WorldNpc>();//世界NPC
    public List<Hint> hint = Load<Hint>();//文本

    public DataManager()
    {
        // A null deserialization result becomes an empty account list.
        acc = JsonConvert.DeserializeObject<List<AcctonModel>>(Tools.LoadFile("Accout.txt")) ?? new List<AcctonModel>();
    }

    public void SetName(string name)
    {
        Name = name;
    }

    //读表
    private static List<T> Load<T>()
    {
        // The asset path comes from the row type's class name, so Book loads Data/Book; renaming a
        // row class changes the file it reads.
        return JsonConvert.DeserializeObject<List<T>>(Resources.Load<TextAsset>("Data/" + typeof(T).Name).text);
    }
}
