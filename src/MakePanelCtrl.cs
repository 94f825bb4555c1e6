/*
 * Runs a workshop's production flow. Pick flattens the product ranges of every recipe book whose
 * Type matches this workshop into one index sequence. SelectBtn lists that sequence and describes
 * the selected index te. Making spends the materials and writes an order onto the building the
 * player is facing. The order page counts down from the building's UpTime in UTC seconds, with
 * Update ticking it every frame. Once the time has passed, the order is marked finished so that
 * Gather can record the product and free the building.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 合成/战炉：配方页列出工坊(Type 为面对的工坊，配方表 book 中 Type 相同的配方)的产品(product[MinP..MaxP))，选一个(te)付材料开始生产；
/// 订单记在建筑的 PlayerArchitecture 记录(isManufacture 0空闲/1生产中/2完成, UpTime, MakingTime, MakingObj, MakingNumberObj)；
/// 订单页显示剩余秒数，完成后收取产品。时间用 UTC ticks 的秒，与 MainPanelCtrl.Make 相同。
/// </summary>
public class MakePanelCtrl : MonoBehaviour
{
    public MakePanelManager MakePanelmanager;
    public int Type;//工坊(MainPanelCtrl.Type)
    public int te;//选中的产品

    private PlayerArchitecture Order;

    public void Init()
    {
        MakePanelmanager = gameObject.GetComponent<MakePanelManager>();
    }

    public void Back()
    {
        // Clearing Order stops the per-frame countdown in Update.
        Order = null;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (Order != null && Order.isManufacture == 1)
        {
            CurrentTime(new TimeSpan(DateTime.UtcNow.Ticks).TotalSeconds);
        }
    }

    //工坊的配方：配方表中 Type 为本工坊的每本配方的产品，依次编号(te)
    private int Pick(int n, out Book bk)
    {
        bk = null;
        for (int i = 0; i < DataManager._Instance.book.Count; i++)
        {
            Book b = DataManager._Instance.book[i];
            if (b.Type == Type)
            {
                // Each matching book covers MinP up to but not including MaxP, and the result is
                // used directly as an index into the product table. Example: books with ranges
                // 5..8 and 20..22 map n 0..2 to 5, 6, 7 and n 3..4 to 20, 21. For n 5 the ranges
                // run out and Pick returns -1.
                if (n < b.MaxP - b.MinP)
                {
                    bk = b;
                    return b.MinP + n;
                }
                n -= b.MaxP - b.MinP;
            }
        }
        return -1;
    }

    //配方页
    public void SelectBtn()
    {
        MakePanelView view = MakePanelmanager.MakePanelview;
        view.List.SetActive(true);
        view.Order.SetActive(false);
        // Unity only destroys objects at the end of the frame, so the child count stays fixed
        // while this loop walks it.
        for (int i = 0; i < view.Content.transform.childCount; i++)
        {
            Destroy(view.Content.transform.GetChild(i).gameObject);
        }
        view.Tips.text = "";
        Book b;
        int j;
        // Calls Pick with n = 0, 1, 2 and so on until it returns -1, so the list holds every
        // product of this workshop in Pick order.
        for (int n = 0; (j = Pick(n, out b)) >= 0; n++)
        {
            // k copies n so that each button's lambda keeps its own index instead of sharing the
            // loop variable.
            int k = n;
            Product p = DataManager._Instance.product[j];
            GameObject temp = Instantiate(view.Item, view.Content.transform);
            temp.name = "Product" + p.Id;
            temp.transform.Find("Text").GetComponent<Text>().text = Tools.StrHin(p.Name);
            temp.transform.Find("Icon").GetComponent<Image>().sprite = Tools.PlayerAccoutIcon(p.Icon);
            // Clicking an item selects that product and rebuilds the whole page so its details
            // appear.
            temp.GetComponent<Button>().onClick.AddListener(() => { te = k; SelectBtn(); });
        }
        // If te is past the end of this workshop's list, Pick returns -1 and the details stay
        // empty. The number in brackets is how many of the material the player already owns.
        j = Pick(te, out b);
        if (j >= 0)
        {
            Product p = DataManager._Instance.product[j];
            view.Tips.text = Tools.StrHin(p.Name) + "\n" + Tools.StrHin(Tools.PropName(p.Prop)) + " × " + p.PropN + " (" + Tools.NowPropNum(p.Prop) + ")\n" + Tools.StrHin(677) + p.Time + Tools.StrHin(526);
        }
    }

    //开始生产：配方要解锁(Tools.BookOpen)，材料够
    public void Making()
    {
        Book b;
        int j = Pick(te, out b);
        if (j < 0)
        {
            return;
        }
        // The recipe must be unlocked (BookOpen returns 1) and the player must own at least PropN
        // of the material. Otherwise a hint is shown and nothing is spent.
        if (Tools.BookOpen(b.Id) != 1)
        {
            Tools.HinPanel(Tools.StrHin(2401));
            return;
        }
        Product p = DataManager._Instance.product[j];
        if (Tools.NowPropNum(p.Prop) < p.PropN)
        {
            Tools.HinPanel(Tools.StrHin(511));
            return;
        }
        // The order is written on the architecture record of the object that the player's movement
        // script currently targets.
        PlayerArchitecture a = Tools.Architecture(UiManager._Instance.player.GetComponent<PlayerMoveAi>().go);
        Tools.PlayerCosProp(p.Prop, p.PropN);
        a.isManufacture = 1;
        a.UpTime = new TimeSpan(DateTime.UtcNow.Ticks).TotalSeconds;
        a.MakingTime = p.Time;
        a.MakingObj = p.Id;
        // Each order makes exactly one product.
        a.MakingNumberObj = 1;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        // Switches to the order page and shows the new order. Passing UpTime itself to CurrentTime
        // gives 0 elapsed seconds, so the display starts at the full MakingTime.
        BackTwo();
        ReMakePanel(a);
        CurrentTime(a.UpTime);
    }

    //订单页
    public void BackTwo()
    {
        MakePanelmanager.MakePanelview.List.SetActive(false);
        MakePanelmanager.MakePanelview.Order.SetActive(true);
    }

    public void ReMakePanel(PlayerArchitecture a)
    {
        Order = a;
        // Matches the product by Id, not by list index. The Gather button appears only if the
        // order is already finished (isManufacture 2).
        for (int i = 0; i < DataManager._Instance.product.Count; i++)
        {
            if (DataManager._Instance.product[i].Id == a.MakingObj)
            {
                MakePanelmanager.MakePanelview.Name.text = Tools.StrHin(DataManager._Instance.product[i].Name) + " x " + a.MakingNumberObj;
                MakePanelmanager.MakePanelview.Icon.sprite = Tools.PlayerAccoutIcon(DataManager._Instance.product[i].Icon);
            }
        }
        MakePanelmanager.MakePanelview.Time.text = "";
        MakePanelmanager.MakePanelview.GatherBtn.gameObject.SetActive(a.isManufacture == 2);
    }

    //剩余时间，到时订单完成
    public void CurrentTime(double T)
    {
        // Elapsed seconds are truncated to int. Example: MakingTime 60, started at 1000.0, now
        // 1045.7: elapsed is 45, so 15 is left. From 1060 onward left is 0 or less and the order
        // becomes finished.
        int left = Order.MakingTime - (int)(T - Order.UpTime);
        if (left > 0)
        {
            MakePanelmanager.MakePanelview.Time.text = Tools.StrHin(677) + left + Tools.StrHin(526);
            return;
        }
        // Once the order is set to 2, Update stops calling this method.
        Order.isManufacture = 2;
        MakePanelmanager.MakePanelview.Time.text = "";
        MakePanelmanager.MakePanelview.GatherBtn.gameObject.SetActive(true);
    }

    //收取产品：装备记为已得到(AcctonBook.state 2)，建筑回到空闲
    public void Gather()
    {
        if (Order.isManufacture != 2)
        {
            return;
        }
        // Every AcctonBook entry with the product's Id gets state 2. The building is then reset to
        // idle (0) with no product, the account is saved, and the recipe page is shown again.
        for (int i = 0; i < UiManager._Instance.playerdata.AcctonBook.Count; i++)
        {
            if (UiManager._Instance.playerdata.AcctonBook[i].Id == Order.MakingObj)
            {
                UiManager._Instance.playerdata.AcctonBook[i].state = 2;
            }
        }
        Order.isManufacture = 0;
        Order.MakingObj = 0;
        Order.MakingNumberObj = 0;
        Order = null;
        Tools.UpdateAccount(DataManager._Instance.Curret);
        SelectBtn();
    }
}
