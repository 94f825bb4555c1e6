using UnityEngine;
/// <summary>
/// 奶牛(饲料机 4442)：同 DWji，订单写入建筑的 PlayerArchitecture 记录，时间到后产物出现在建筑的 FZ 下。
/// </summary>
public class DWnu : MonoBehaviour
{
    //0,正常，1空闲可喂，2生产中，4完成
    public int Zt;
    int MakeTime;
    int str;
    int Number;
    GameObject Build;
    GameObject JW;
    GameObject JD;

    void Start()
    {
        Build = transform.parent.parent.gameObject;
        JW = Build.transform.Find("FZ").gameObject;
        Zt = 0;
        MakeTime = 60;
        str = 3055;
        Number = 1;
    }

    public void LayEgg(int NpcID)
    {
        JD = Tools.GenerateTWO(1, NpcID, JW.transform.position, 0, 0, 0, UiManager._Instance.WeaponRig, UiManager._Instance.WeaponLeft, UiManager._Instance.BackObj, 0);
        JD.name = "JD";
        JD.transform.SetParent(JW.transform);
        JD.transform.localPosition = Vector3.zero;
    }

    public void OpenLay()
    {
        Zt = 2;
        Storage(1);
    }

    //T 与 Storage(1) 的 UpTime 同为 UTC Ticks 秒
    public void CurrentTime(double T)
    {
        PlayerArchitecture p = Rec();
        if (p == null)
        {
            return;
        }
        if (T - p.UpTime >= p.MakingTime)
        {
            Zt = 4;
            LayEgg(p.MakingObj);
        }
    }

    //1 开始计时，0 直接完成出产物，其他 清空订单回到空闲(Zt 1)
    public void Storage(int order)
    {
        PlayerArchitecture p = Rec();
        if (p == null)
        {
            return;
        }
        if (order == 1)
        {
            p.isManufacture = 1;
            p.UpTime = new System.TimeSpan(System.DateTime.UtcNow.Ticks).TotalSeconds;
            p.MakingTime = MakeTime;
            p.MakingObj = str;
            p.MakingNumberObj = Number;
        }
        else if (order == 0)
        {
            p.isManufacture = 2;
            p.MakingObj = str;
            p.MakingNumberObj = Number;
            LayEgg(str);
            Zt = 4;
        }
        else
        {
            p.isManufacture = 0;
            p.MakingObj = 0;
            p.MakingNumberObj = 0;
            Zt = 1;
        }
    }

    //建筑的记录：按 ID 和建筑父物体位置
    PlayerArchitecture Rec()
    {
        foreach (PlayerArchitecture p in UiManager._Instance.playerdata.PlayerArchitecture)
        {
            if (Build.GetComponent<ObjectControlManager>().Id == p.ID && Build.transform.parent.position.x == p.x && Build.transform.parent.position.y == p.y && Build.transform.parent.position.z == p.z)
            {
                return p;
            }
        }
        return null;
    }
}
