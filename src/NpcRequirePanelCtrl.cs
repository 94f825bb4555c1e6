/*
 * Handles a shop customer's order. Refresh takes the save's shopinn record for shopid and reads
 * the reward Bo from the inn table row with the same id. If nothing is ordered yet, it fills
 * OrderDishes with that row's Prop and sets State to 1. Give needs at least one of the dish; it
 * spends one, pays Bo through BoNShow, clears the order and the guest's isGoods flag, then saves
 * and closes the panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 客栈顾客的需求：店(shopid)的 shopinn 记录点的菜(OrderDishes，没点时取客栈表 inn 的菜)；交出一份菜得到客栈表的 Bo，
/// 订单清空，顾客不再有需求(isGoods false)。
/// </summary>
public class NpcRequirePanelCtrl : MonoBehaviour
{
    public NpcRequirePanelManager NpcRequirePanelmanager;

    private ShopInn Shop;
    private long Bo;

    public void Init()
    {
        NpcRequirePanelmanager = gameObject.GetComponent<NpcRequirePanelManager>();
    }

    public void Back()
    {
        Shop = null;
        Bo = 0;
        gameObject.SetActive(false);
    }

    public void Refresh(int shopid)
    {
        for (int i = 0; i < UiManager._Instance.playerdata.shopinn.Count; i++)
        {
            if (UiManager._Instance.playerdata.shopinn[i].Id == shopid)
            {
                Shop = UiManager._Instance.playerdata.shopinn[i];
            }
        }
        for (int i = 0; i < DataManager._Instance.inn.Count; i++)
        {
            if (DataManager._Instance.inn[i].Id == shopid)
            {
                Bo = DataManager._Instance.inn[i].Bo;
                // An existing order is kept, so reopening the panel shows the same dish.
                if (Shop.OrderDishes == 0)
                {
                    Shop.OrderDishes = DataManager._Instance.inn[i].Prop;
                    Shop.State = 1;
                }
            }
        }
        NpcRequirePanelmanager.NpcRequirePanelview.Icon.sprite = Tools.PlayerAccoutIcon(Tools.PropIcon(Shop.OrderDishes));
        NpcRequirePanelmanager.NpcRequirePanelview.Tips.text = Tools.StrHin(Tools.PropName(Shop.OrderDishes)) + " × 1 (" + Tools.NowPropNum(Shop.OrderDishes) + ")";
        NpcRequirePanelmanager.NpcRequirePanelview.Bo.text = Tools.Xians(Bo);
    }

    //交出菜
    public void Give()
    {
        if (Tools.NowPropNum(Shop.OrderDishes) < 1)
        {
            Tools.HinPanel(Tools.StrHin(511));
            return;
        }
        Tools.PlayerCosProp(Shop.OrderDishes, 1);
        Tools.BoNShow(Bo);
        Shop.OrderDishes = 0;
        Shop.State = 0;
        // The guest is the object that the player's movement script currently targets.
        GameObject guest = UiManager._Instance.player.GetComponent<PlayerMoveAi>().go;
        guest.GetComponent<ShopNpcMove>().isGoods = false;
        // Np 招来的顾客(ShopDeal.ZmNpc)吃完离开，空出一位
        if (guest.name == "ShopNpc")
        {
            // Destroy only takes effect at the end of the frame, so the collider is switched off
            // first.
            guest.GetComponent<BoxCollider>().enabled = false;
            Destroy(guest);
            Archive a = UiManager._Instance.playerdata.AcctonArchive[0];
            // NPp drops by one but never below 0: 3 becomes 2, and 0 stays 0. After that the main
            // panel's Npp and the player's FindEB are called.
            a.NPp = System.Math.Max(0, a.NPp - 1);
            UiManager._Instance.MainPanelManager.MainPanelctrl.Npp();
            UiManager._Instance.player.GetComponent<PlayerMoveAi>().FindEB();
        }
        Tools.UpdateAccount(DataManager._Instance.Curret);
        Back();
    }
}
