/*
 * Runs a timed tour group: after Init, every 0.5 s of fixed time it spawns one Tuany walker with
 * TuanMove under this object. After 30 spawns, about 15 s, it shows hint 43, clears TuanOK and
 * disables itself.
 */
using UnityEngine;

public class TuanGo : MonoBehaviour
{
    private float Ti;
    private int Pp;
    public void Init()
    {
        Ti = 0.5f;
        Pp = 30;
    }

    void FixedUpdate()
    {
        Ti -= Time.fixedDeltaTime;
        if (Ti <= 0)
        {
            Pp--;
            Mkty();//制造团员
            Ti = 0.5f;
            // Enabled without Init, Ti and Pp start at 0, so the first tick spawns once and ends
            // at once.
            if (Pp <= 0)
            {
                Tools.HinPanel(Tools.StrHin(43));
                UiManager._Instance.TuanOK = 0;//旅行团结束
                this.gameObject.transform.GetComponent<TuanGo>().enabled = false;
            }
        }
    }
    private void Mkty()
    {
        GameObject Lubo = Instantiate(Resources.Load("Obj/StaticObj/Tuany"), this.gameObject.transform) as GameObject;
        Lubo.AddComponent<TuanMove>();//标记脚本
        Lubo.GetComponent<TuanMove>().Init();//初始化脚本
    }
}
