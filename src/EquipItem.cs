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
    }

    //Lv 由 EquipPanelCtrl.Refresh 赋值后
    void Start()
    {
        StarShow();
    }

    public void Click()
    {
        EquipPanelCtrl c = UiManager._Instance.EquipPanelManager.EquipPanelctrl;
        c.Item = gameObject;
        c.EquipRefresh(id, Lv, 0, bookid);
    }

    //同 EquipPanelCtrl.StarShow 的分档：2-4 用 11/12，5-7 用 12/13 …，1 级用预制体原图，19 级以上不画
    public void StarShow()
    {
        Transform star = transform.Find("Star");
        for (int i = 0; i < star.childCount; i++)
        {
            Destroy(star.GetChild(i).gameObject);
        }
        if (Lv < 1 || Lv > 19)
        {
            return;
        }
        int b = (Lv - 2) / 3;
        for (int j = 0; j < 3; j++)
        {
            GameObject y = Instantiate(UiManager._Instance.EquipPanelManager.EquipPanelview.Xing, star);
            if (Lv > 1)
            {
                y.GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(Lv - j > 3 * b + 1 ? 12 + b : 11 + b);
            }
        }
    }
}
