/*
 * Walks one tour member through three phases picked by Jd: to the bridge point Bp, down to a point
 * under the bridge, then out to Dp where it is destroyed. Init places it at a random spot on one
 * of three strips and must run before the first FixedUpdate.
 */
using UnityEngine;

public class TuanMove : MonoBehaviour
{
    private Vector3 Ap;
    private Vector3 Bp;
    private Vector3 Cp;
    private Vector3 Dp;
    private int Jd;
    private float Speed;

    public void Init()
    {
        // Reseeds Unity's shared Random from the clock, which also affects any other code drawing
        // from it.
        Random.InitState((System.Int32)System.DateTime.Now.Ticks);//初始化随机种子
        // The int overload of Random.Range excludes its maximum, so Site is 1, 2 or 3; for
        // example, Site 3 gives x from 30 to 39 and z from 40 to 149.
        int Site = Random.Range(1, 4);
        int Site1;
        int Site2;
        if(Site == 1)
        {
            Site1 = Random.Range(40, 160);
            Site2 = Random.Range(40, 50);
        }
        else if(Site == 2)
        {
            Site1 = Random.Range(40, 160);
            Site2 = Random.Range(140, 150);
        }
        else
        {
            Site1 = Random.Range(30, 40);
            Site2 = Random.Range(40, 150);
        }
        Ap = new Vector3(Site1, 10, Site2);//随机出生位置
        Bp = new Vector3(172, 10, 92);//坐标
        // This Cp is replaced with the under-bridge point in MoveInto before ToLuo or ToLev read
        // it.
        Cp = new Vector3(174, 10, 92);//坐标
        Dp = new Vector3(200, 10, 92);//坐标
        this.gameObject.transform.position = Ap;//设置出生位置
        Speed = 20;//设置移动速度
        Jd = 1;//前往
    }

    private void FixedUpdate()
    {
        switch(Jd)
        {
            case 1:
                MoveInto();//移动进入
                break;
            case 2:
                ToLuo();//移动掉落
                break;
            case 3:
                ToLev();//移动离开
                break;
        }
    }
    private void MoveInto()
    {
        this.transform.LookAt(Bp);//看向目标
        // Step per tick is fixedDeltaTime times Speed times 1.5, and Speed is set to the remaining
        // distance, floored at 1, so the walker slows near Bp. Example: 50 units away at a 0.02 s
        // step moves 1.5 units.
        this.transform.position = Vector3.MoveTowards(this.transform.position, Bp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Bp, this.transform.position) < 3)
        {
            Tools.HinSpeakPanel(this.gameObject, 45);
            Cp = new Vector3(172, -1.5f, 92);//桥下
            Jd = 2;//下落
            Speed = 2f;
        }
        else
        {
            Speed = Vector3.Distance(Bp, this.transform.position);
            if(Speed < 1)
            {
                Speed = 1;
            }
        }
    }
    private void ToLuo()
    {
        // No LookAt here, so the member keeps facing Bp while it moves at a fixed 3 units per
        // second.
        this.transform.position = Vector3.MoveTowards(this.transform.position, Cp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Cp, this.transform.position) < 2)
        {
            // Find returns null if the prefab lacks this bone path, and reading gameObject would
            // then throw.
            this.gameObject.transform.Find("Bone_diaoqiao01/Bone_diaoqiao02/Bone_diaoqiao03/Npc").gameObject.SetActive(false);//下落摔了
            Jd = 3;//离开
            Speed = 3f;
            ShopDeal.AdpGo();//塞进去
        }
    }
    private void ToLev()
    {
        this.transform.LookAt(Dp);//看向目标
        this.transform.position = Vector3.MoveTowards(this.transform.position, Dp, Time.fixedDeltaTime * Speed * 1.5f);
        if (Vector3.Distance(Dp, this.transform.position) < 1)
        {
            Jd = 0;//停止
            Speed = 1f;
            Destroy(this.gameObject);//毁灭掉棋子
        }
        else
        {
            // Speed grows with the distance from Cp, the point just left, with a minimum of 3: 10
            // units past Cp moves at 15 units per second.
            Speed = Vector3.Distance(Cp, this.transform.position);
            if(Speed < 3)
            {
                Speed = 3;
            }
        }
    }
}
