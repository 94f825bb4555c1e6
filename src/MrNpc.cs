/*
 * Spawns the MrNpc model as a child at this object's origin, destroying any earlier copy so that
 * repeated Init calls keep one instance. When the archive's Lks is 1, it moves the model to the
 * Broot child named after RoomId. If several children share that name, the last one wins.
 */
using UnityEngine;

/// <summary>
/// 马场NPC(Mnpc 上)：第一座建筑建成后出现；房子升级(Lks 1)后住进 RoomId 对应的 Broot 建筑。
/// </summary>
public class MrNpc : MonoBehaviour
{
    public GameObject Npc;

    public void Init()
    {
        if (Npc != null)
        {
            Destroy(Npc);
        }
        Npc = Instantiate(Resources.Load("Obj/StaticObj/MrNpc") as GameObject, transform);
        Npc.name = "MrNpc";
        Npc.transform.localPosition = Vector3.zero;
        if (UiManager._Instance.playerdata.AcctonArchive[0].Lks == 1)
        {
            for (int i = 0; i < UiManager._Instance.Broot.transform.childCount; i++)
            {
                if (UiManager._Instance.Broot.transform.GetChild(i).name == UiManager._Instance.playerdata.AcctonArchive[0].RoomId.ToString())
                {
                    Npc.transform.position = UiManager._Instance.Broot.transform.GetChild(i).position;
                }
            }
        }
    }
}
