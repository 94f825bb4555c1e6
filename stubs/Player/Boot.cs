// The start: does the host's part that Unity would do. It builds the first scene's objects that carry the game's scene
// scripts (Unity would load them from the scene file) and then runs the stand-in's console on standard input.
using System;
using UnityEngine;

public static class Boot
{
    /// <summary>Builds the first scene: the Canvas with UiManager and the ad component, the camera rig, the player,
    /// the NPC root with its (disabled) tourist group, and the building roots with the map's buildings.</summary>
    public static void BuildScene()
    {
        GameObject canvas = new GameObject("Canvas");
        GameObject mgc = new GameObject("MGC");
        mgc.AddComponent<GcMove>();
        new GameObject("Main Camera").transform.SetParent(mgc.transform);
        new GameObject("Player");
        new GameObject("Mnpc").AddComponent<TuanGo>().enabled = false;
        new GameObject("Troot").AddComponent<Troot>();
        GameObject sroot = new GameObject("Sroot");
        GameObject broot = new GameObject("Broot");
        // 地图建筑(场景里摆好的)：按建筑ID命名，ID小于100在 Broot 下，其余在 Sroot 下
        foreach (MapReb r in new DataManager().mapreb)
        {
            GameObject b = new GameObject(r.Id.ToString());
            b.transform.SetParent((r.Id < 100 ? broot : sroot).transform);
            b.transform.position = new Vector3(r.PositionX, r.PositionY, r.PositionZ);
        }
        // 可改建建筑：Troot 下按建筑ID命名(1、2 由改建订单升级；5 是存档里的损坏建筑，位置同 MapReb)，
        // 另有四处无存档的损坏物体(ReBuildId 0)，修好得弓、衣服、坐骑、宠物
        Place("1", "Troot", 0, 10, 0, 0);
        Place("2", "Troot", 8, 10, 0, 0);
        Place("5", "Troot", -20, 15, 2041, 5);
        Place("2051", null, -10, -10, 2051, 0);
        Place("2061", null, -14, -10, 2061, 0);
        Place("2071", null, -18, -10, 2071, 0);
        Place("2081", null, -22, -10, 2081, 0);
        // 起点(0.5, 0.5)东边一排，相隔 3：树(工作 7001)、石头(攻击 7012)、钓鱼点(7002)、去 Map009 的传送门(9)、航海点(7013)、去不能骑乘的 Map201 的传送门(201)
        Place("Tree", null, 3.5f, 0.5f, 7001, 0);
        Place("Rock", null, 6.5f, 0.5f, 7012, 0);
        Place("FishSpot", null, 9.5f, 0.5f, 7002, 0);
        Place("Portal", null, 12.5f, 0.5f, 9, 0);
        Place("SailPoint", null, 15.5f, 0.5f, 7013, 0);
        GameObject.Find("SailPoint").AddComponent<SailAi>().GetComponent<BuildAi>().Category = 20;
        Place("Portal201", null, 18.5f, 0.5f, 201, 0);
        // 起点西边一排，相隔 3：小贩 4001、4002(NPC)，饲料机 4441(鸡)、4442(牛)：记录位置/建筑(FZ 放产物)/X/动物(Raise)
        float x = 0.5f;
        foreach (int id in new[] { 4001, 4002, 4441, 4442 })
        {
            x -= 3;
            GameObject o = new GameObject("Npc" + id);
            if (id < 4441) o.AddComponent<NpcMoveAi>().Id = id;
            else { GameObject b = new GameObject("Feeder"); b.AddComponent<ObjectControlManager>().Id = id; b.transform.SetParent(o.transform); b.transform.Find("X/Animal").gameObject.AddComponent<Raise>().Id = id; }
            o.transform.position = new Vector3(x, 0, 0.5f);
        }
        // 起点南边 z = -12.5 一排，相隔 3：任务板、仓储、床、工坊、农田(仓储/工坊/农田是玩家建筑：子物体上 ObjectControlManager，父物体位置为记录位置)、
        // 邮局、教官、书院、强化、扭蛋、地铁站(19)；NPC：好友 5001、资源回收 4003(8)、企业 4004(9)；客栈 1 的顾客(有需求)
        x = 0.5f;
        foreach (int id in new[] { 7011, 7003, 7004, 7009, 7010, 7005, 7006, 7007, 7008, 7014, 7015, 5001, 4003, 4004, 1 })
        {
            GameObject o = new GameObject("Obj" + id);
            if (id == 7003 || id == 7009 || id == 7010) { GameObject b = new GameObject("B"); b.AddComponent<ObjectControlManager>().Id = id; b.transform.SetParent(o.transform); }
            else if (id > 7000) { BuildAi b = o.AddComponent<BuildAi>(); b.Id = id; b.Category = id == 7015 ? 19 : 0; }
            else if (id > 1) { NpcMoveAi n = o.AddComponent<NpcMoveAi>(); n.Id = id; n.Category = id == 4003 ? 8 : id == 4004 ? 9 : 0; }
            else { ShopNpcMove s = o.AddComponent<ShopNpcMove>(); s.shopid = id; s.isGoods = true; }
            o.transform.position = new Vector3(x, 0, -12.5f);
            x += 3;
        }
        canvas.AddComponent<Example>();
        canvas.AddComponent<UiManager>();
    }

    static void Place(string name, string parent, float x, float z, int id, int reBuildId)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(GameObject.Find(parent).transform);
        go.transform.position = new Vector3(x, 0, z);
        if (id > 0) { BuildAi b = go.AddComponent<BuildAi>(); b.Id = id; b.ReBuildId = reBuildId; }
    }

    public static void Main()
    {
        BuildScene();
        Engine.Step();
        GameConsole.Run(Console.In, Console.Out);
    }
}
