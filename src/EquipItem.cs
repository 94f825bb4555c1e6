/*
 * Represents one row of the equipment list. Clicking it makes this row the panel's Item and passes
 * its id, Lv and bookid to EquipRefresh. Stars draws up to three level stars, and the upgrade
 * panel uses it too.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 装备界面的一行：id(AcctonBook)、type(1选中)、Lv、bookid(book 行)。点击选中它；StarShow 在 Star 下画三颗等级星。
/// </summary>
public class EquipItem : MonoBehaviour
{
    public int id;
    public int type;
    public int Lv;
    public int bookid;

    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(Click);
        transform.Find("Image").gameObject.SetActive(false);//选中框
    }

    //Lv 由 EquipPanelCtrl.Refresh 赋值后
    void Start()
    {
        // Start runs after the code that created the row has set Lv, whereas Awake already ran
        // during Instantiate.
        StarShow();
    }

    public void Click()
    {
        EquipPanelCtrl c = UiManager._Instance.EquipPanelManager.EquipPanelctrl;
        c.Item = gameObject;
        c.EquipRefresh(id, Lv, 0, bookid);
    }

    public void StarShow()
    {
        Stars(transform.Find("Star").gameObject, Lv, UiManager._Instance.EquipPanelManager.EquipPanelview.Xing);
    }

    //三颗星(强化界面也用)，同 EquipPanelCtrl.StarShow 的分档：2-4 用 11/12，5-7 用 12/13 …，1 级用预制体原图，19 级以上不画
    public static void Stars(GameObject box, int lv, GameObject xing)
    {
        for (int i = 0; i < box.transform.childCount; i++)
        {
            Destroy(box.transform.GetChild(i).gameObject);
        }
        // b groups levels in threes, and C# division truncates, so lv 1 gives 0. Example for lv 3:
        // b is 0 and the tests 3>1, 2>1, 1>1 give sprites 12, 12, 11.
        int b = (lv - 2) / 3;
        // A level of 0, or one above 19, leaves the box empty once it has been cleared.
        for (int j = 0; j < 3 && lv > 0 && lv <= 19; j++)
        {
            GameObject y = Instantiate(xing, box.transform);
            if (lv > 1)
            {
                y.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(lv - j > 3 * b + 1 ? 12 + b : 11 + b);
            }
        }
    }
}
