/*
 * Drives one creature that belongs to a building: its grandparent object is the building, and the
 * building's child "FZ" is its home point. While idle it wanders in 5-unit legs around FZ, and
 * trigger contacts either stop it for the player or turn it aside. OpenLay starts a production
 * run, and Storage writes that run into the building's record in the player's saved architecture
 * list. CurrentTime later compares elapsed seconds with that record and, once the run is done,
 * spawns the product at FZ through LayEgg. The fields below are shared state that these methods
 * read and reset between calls.
 */
using System;
using UnityEngine;
public class DWji : MonoBehaviour
{
    //0,正常，1穷工作，可点击，2是被点击故障。3是交互，4是完成，5等待
    public int Zt;
    /// <summary>
    /// Both trigger handlers return at once while this is false; Start sets it to false.
    /// </summary>
    bool isJC;
    bool isBackH;
    /// <summary>
    /// Production length in seconds, written into the record by Storage(1) and compared against
    /// elapsed time in CurrentTime.
    /// </summary>
    int MakeTime;
    /// <summary>
    /// Product id that Storage writes as MakingObj and passes to LayEgg.
    /// </summary>
    int str;
    int Number;
    GameObject Build;
    GameObject JW;
    float WalkSpeed;
    float RunSpeed;
    /// <summary>
    /// Run target for MoveH, kept level with the creature's own height.
    /// </summary>
    Vector3 mb;
    GameObject JD;
    /// <summary>
    /// Seconds still left in the current run, set by CurrentTime while the run is unfinished.
    /// </summary>
    float Ztime;
    bool iskeepTiem;
    /// <summary>
    /// Current wander target; Move and OnTriggerEnter pick a new one and the creature walks toward
    /// it.
    /// </summary>
    Vector3 End;
    public float WorkRange;
    public GameObject go;
    bool istalk;
    /// <summary>
    /// Counts changes of heading; once it passes 5, isRest is set, and OpenLay resets it to 0.
    /// </summary>
    int Times;
    bool isRest;
    float RestTime;
    bool isEgg;
    // Start is called before the first frame update
    void Start()
    {
        isJC = false;
        // Needs a parent and a grandparent at Start, and the grandparent needs a child named "FZ",
        // or these lookups throw.
        Build = transform.parent.parent.gameObject;
        JW = transform.parent.parent.gameObject.transform.Find("FZ").gameObject;
        // Starting the target at the current position makes the first Move call within 10 units of
        // FZ pick a fresh random heading, because the distance is under 0.1.
        End = this.transform.position;
        Zt = 0;
        isBackH = false;
        MakeTime = 30;
        str = 3054;
        Number = 1;
        iskeepTiem = true;
        Ztime = 30;

        WalkSpeed =0.5f;

      
        RunSpeed = 1;
       
        WorkRange = 3;

        istalk = false;
        Times = 0;
        isRest = false;
        RestTime = 5;
        JD = null;
        isEgg = false;
    }
   
    void OutBusy()
    {



     
    }
    /// <summary>
    /// Ignores contacts until isJC is set and while busy; a player contact pauses the walk
    /// animation, and any non-Role collider turns the creature toward its right side.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!isJC)
        {
            return;
        }
        if (Zt == 2||Zt==3)
        {
            return;
        }

        if (other.tag == "Role" && other.gameObject.transform.name == "Player")
        {
           
            istalk = true;
            GetComponent<Animator>().SetFloat("speed", 0);
        }
        else if (other.tag != "Role")
        {
            // This local mb hides the field of the same name. Example: with right = (1,0,0) and
            // position y = 0, the offset is (5,0,0) and End lies 5 units to the right at height 2.
            Vector3 mb = new Vector3(transform.right.x, transform.position.y, transform.right.z);
            mb = mb.normalized * 5;
            End = new Vector3(transform.position.x + mb.x, 2f, transform.position.z + mb.z);
            gameObject.transform.LookAt(End);
            Times++;
            if (Times > 5)
            {
                isRest = true;
            }
        }
             
        

    }
    /// <summary>
    /// Leaving the player restarts the walk animation at 0.9, the same speed CurrentTime uses when
    /// a run finishes.
    /// </summary>
    void OnTriggerExit(Collider other)
    {
        if (!isJC)
        {
            return;
        }
        if (Zt == 2 || Zt == 3)
        {
            return;
        }
        if (other.tag == "Role"&&other.gameObject.transform.name=="Player")
        {
            istalk = false;
            GetComponent<Animator>().SetFloat("speed", 0.9f);
        }
    }


    /// <summary>
    /// Builds the product object through Tools.GenerateTWO at FZ, reparents it under FZ and zeroes
    /// its local position so it stays on that point when the building moves; then sets isEgg.
    /// </summary>
    public void LayEgg(int NpcID)
    {
        JD = Tools.GenerateTWO(1, NpcID, JW.transform.position, 0, 0, 0, UiManager._Instance.WeaponRig,  UiManager._Instance.WeaponLeft,  UiManager._Instance.BackObj,0);
        JD.name = "JD";
        JD.transform.name = "JD";
        JD.transform.SetParent(JW.gameObject.transform);
        JD.transform.localPosition=Vector3.zero;
        isEgg = true;

    }
    /// <summary>
    /// Starts a production run. Turning off the capsule collider stops trigger reactions, the rest
    /// counters go back to their Start values, and Storage(1) stamps the start time into the saved
    /// record.
    /// </summary>
    public void OpenLay()
    {
       
   
        Zt = 2;
        gameObject.transform.GetComponent<CapsuleCollider>().enabled = false;
        isBackH = true;
        isRest = false;
        istalk = false;
        Times = 0;
        RestTime = 5;
       GetComponent<Animator>().SetFloat("speed", 1.5f);
        Storage(1)       ;

    }

    /// <summary>
    /// Moves one step per call. Farther than 10 units from FZ, it heads 5 units toward FZ;
    /// otherwise, once within 0.1 of End, it picks a random horizontal heading 5 units long. Each
    /// call advances WalkSpeed × fixedDeltaTime, for example 0.5 × 0.02 = 0.01 units with Unity's
    /// default fixed step.
    /// </summary>
    void Move()
    {
        if(Vector3.Distance(gameObject.transform.position, JW.transform.position) > 10)
        {
            End = JW.transform.position - transform.position;
            End = End.normalized * 5;
            End = new Vector3(transform.position.x + End.x, transform.position.y, transform.position.z + End.z);
        }
        else if (Vector3.Distance(gameObject.transform.position, End) < 0.1f)
        {
            double a = UnityEngine.Random.Range(-1.0f, 1.0f);
            double b = UnityEngine.Random.Range(-1.0f, 1.0f);
            // A zero offset would normalize to zero and leave End on the creature, so a small x
            // offset is forced.
            if (a == 0 && b == 0)
            {
                a = 0.01f;
            }
            // Example: a = 0.3 and b = 0.4 normalize to (0.6, 0.8); scaled by 5, End lies 3 units
            // along x and 4 units along z.
            End = new Vector3(transform.position.x + (float)a, transform.position.y, transform.position.z + (float)b);
            End = End - transform.position;
            End = End.normalized * 5;
            End = new Vector3(transform.position.x + End.x, transform.position.y, transform.position.z + End.z);
            Times++;
            if (Times > 5)
            {
                isRest = true;
            }
        }
        gameObject.transform.LookAt(End);
        transform.position = Vector3.MoveTowards(transform.position, End, WalkSpeed * Time.fixedDeltaTime);

    }
    /// <summary>
    /// Runs straight toward FZ at RunSpeed, keeping its own height so it doesn't tilt.
    /// </summary>
    void MoveH()
    {
        mb = new Vector3(JW.transform.position.x, transform.position.y, JW.transform.position.z );
        this.transform.LookAt(mb);
        transform.position = Vector3.MoveTowards(transform.position, mb, RunSpeed * Time.fixedDeltaTime);

    }

    /// <summary>
    /// T must use the same seconds base as UpTime, which Storage(1) takes from UtcNow ticks.
    /// Example: UpTime 1000, MakingTime 30 and T 1020 give time 20, so Ztime is 10; with T 1030 the
    /// run finishes, the collider comes back on and the product spawns. The building record is
    /// matched by Id and by the local position of the building's parent.
    /// </summary>
    public void CurrentTime(double T)
    {
        
        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (Build.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID && Build.transform.parent.localPosition.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x && Build.transform.parent.localPosition.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y && Build.transform.parent.localPosition.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
            {
                double time = T - UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime;
              
                if (time >= UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime)
                {
                    Zt = 4;
                    iskeepTiem = true;
                    gameObject.transform.GetComponent<CapsuleCollider>().enabled = true;
                    gameObject.GetComponent<Animator>().SetFloat("speed", 0.9f);
                    gameObject.GetComponent<Animator>().SetBool("lay", false);
                    LayEgg(UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj);
                }
                else
                {
                    // The cast truncates, so an elapsed 20.7 seconds counts as 20 and leaves Ztime
                    // at 10.
                    Ztime = UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime - (int)time;
                    iskeepTiem =false;
                }
            }
        }
    }
    /// <summary>
    /// Order 1 records a new run, order 0 marks it finished (isManufacture 2) and spawns the
    /// product, and any other value clears the record and sets Zt to 1. The loop doesn't stop at
    /// the first match, so every record matching the building's Id and the world position of its
    /// parent is updated.
    /// </summary>
    public void Storage(int order)
    {

        for (int i = 0; i < UiManager._Instance.playerdata.PlayerArchitecture.Count; i++)
        {
            if (Build.GetComponent<ObjectControlManager>().Id == UiManager._Instance.playerdata.PlayerArchitecture[i].ID && Build.transform.parent.position.x == UiManager._Instance.playerdata.PlayerArchitecture[i].x && Build.transform.parent.position.y == UiManager._Instance.playerdata.PlayerArchitecture[i].y && Build.transform.parent.position.z == UiManager._Instance.playerdata.PlayerArchitecture[i].z)
            {
                if (order == 1)
                {
                   // TimeSpan over UtcNow.Ticks gives seconds counted from DateTime's tick origin,
                   // the same base CurrentTime expects for T.
                   double zTemp2 = new System.TimeSpan(System.DateTime.UtcNow.Ticks).TotalSeconds;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture =1;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].UpTime = zTemp2;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingTime = MakeTime;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj =str;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = Number;


                }
                else if (order == 0)
                {
                    UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 2;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = str;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = Number;
                    LayEgg(str);
                    Zt = 4;
                   
                }
                else
                {
                    UiManager._Instance.playerdata.PlayerArchitecture[i].isManufacture = 0;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingObj = 0;
                    UiManager._Instance.playerdata.PlayerArchitecture[i].MakingNumberObj = 0;
                    Zt = 1;
                }
            }


        }

    }

}
