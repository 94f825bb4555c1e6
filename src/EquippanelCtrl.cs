/*
 * Drives an equipment upgrade panel: it lists the items of one book entry, lets one be selected,
 * shows its current and next level as rows of three star icons, and raises or lowers that item's
 * level in the player data. Refresh fills the list, EquipRefresh records the selection, and
 * PresentRefresh or the max-level branch draws the detail area. Intensify pays and rolls against
 * the improve table's Rate, while AdInt raises the level without a cost or a roll. After a level
 * change both save through Tools.UpdateAccount and call RefreshGo. The fields Eqlv, NbID, Ntip,
 * IntBo, Book and Item carry the selection between these calls, and Back clears most of them.
 */
using UnityEngine;

public class EquipPanelCtrl : MonoBehaviour
{
    /// <summary>
    /// Set by Init and used by every other method to reach the view, so Init must run before any of
    /// them.
    /// </summary>
    public EquipPanelManager EquipPanelmanager;
    /// <summary>
    /// Level of the selected item while it can still be upgraded; 0 means no selection or a maximum
    /// level reached through EquipRefresh, and AdInt and Intensify do nothing while it is 0.
    /// </summary>
    private int Eqlv;
    /// <summary>
    /// Running total shown in NTip: the sum of the listed item levels minus 2, moved by one on each
    /// level change and copied into AcctonTree[Book].state by CTip.
    /// </summary>
    private int Ntip;
    /// <summary>
    /// Id of the selected item, matched against AcctonBook ids; 0 means nothing selected.
    /// </summary>
    private int NbID;
    /// <summary>
    /// Upgrade cost computed by PresentRefresh and checked against the player's Bo in Intensify.
    /// </summary>
    private long IntBo;
    private int TipS;
    /// <summary>
    /// Index passed as bok to EquipRefresh; CTip uses it to pick the AcctonTree entry to write.
    /// </summary>
    private int Book;
    /// <summary>
    /// Selected list entry; AdInt and Intensify read its EquipItem component, so it has to be set
    /// before they run. Back sets it to null.
    /// </summary>
    public GameObject Item;
    /// <summary>
    /// Book Id passed to the last Refresh call that found a match.
    /// </summary>
    private int SsID;

    /// <summary>
    /// Caches the EquipPanelManager on the same GameObject.
    /// </summary>
    public void Init()
    {
        EquipPanelmanager = gameObject.GetComponent<EquipPanelManager>();
    }
    /// <summary>
    /// Resets all selection state so the next opening starts unselected. OptForObject is null
    /// when nothing is targeted (opened from the main screen's button).
    /// </summary>
    public void Back()
    {
        Eqlv = 0;
        Ntip = 0;
        NbID = 0;
        IntBo = 0;
        TipS = 0;
        Book = 0;
        EquipPanelmanager.EquipPanelview.Ts.gameObject.SetActive(true);
        EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(false);
        EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(false);
        // Clears the target flag on the object being dropped so it no longer counts as targeted.
        if (UiManager._Instance.OptForObject != null)
        {
            UiManager._Instance.OptForObject.GetComponent<TipBuild>().isTarget = false;
        }
        UiManager._Instance.OptForObject = null;
        Item = null;
        // On a Windows standalone player the ad calls are skipped; elsewhere the ad is disposed
        // when the panel closes.
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().DisposeAds();
        }
        // Deactivates the panel as the final step, after the state above has been cleared.
        gameObject.SetActive(false);
    }
    /// <summary>
    /// Rebuilds the item list for the book whose Id equals TipId, creating one entry for each
    /// product index in the range [MinP, MaxP). If no book matches, the list stays empty and NTip
    /// stays blank from Eliminate.
    /// </summary>
    public void Refresh(int TipId)
    {
        // Loads a reward ad in advance so AdEqu has one ready, except on a Windows standalone
        // player.
        if (Application.platform != RuntimePlatform.WindowsPlayer)
        {
            UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        }
        // Clears the old entries and the NTip text first, so one book's items do not mix with
        // another's.
        Eliminate();
        for (int i = 0; i < DataManager._Instance.book.Count; i++)
        {
            if (DataManager._Instance.book[i].Id == TipId)
            {
                SsID = TipId;
                int minp = DataManager._Instance.book[i].MinP;
                int maxp = DataManager._Instance.book[i].MaxP;
                int a = 0;
                // MaxP is exclusive: MinP 4 and MaxP 7 create entries for indexes 4, 5 and 6. The
                // same j indexes both product and AcctonBook, so the two lists must line up by
                // position.
                for (int j = minp; j < maxp; j++)
                {
                    Debug.Log("111");
                    GameObject m = Instantiate(EquipPanelmanager.EquipPanelview.EquipItem, EquipPanelmanager.EquipPanelview.AContent.transform);
                    m.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = Tools.StrHin(DataManager._Instance.product[j].Name);
                    m.transform.Find("Icon").GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(DataManager._Instance.product[j].Icon);
                    // Each entry starts unselected (type 0) and copies the saved id and level so a
                    // click can hand them back to EquipRefresh.
                    m.GetComponent<EquipItem>().id = UiManager._Instance.playerdata.AcctonBook[j].Id;
                    m.GetComponent<EquipItem>().type = 0;
                    m.GetComponent<EquipItem>().Lv = UiManager._Instance.playerdata.AcctonBook[j].lv;
                    // Stores the book's list index i, not its Id.
                    m.GetComponent<EquipItem>().bookid = i;
                    a += UiManager._Instance.playerdata.AcctonBook[j].lv;
                }
                // Example: three items at levels 1, 2 and 1 give a = 4, so Ntip = 2.
                Ntip = a - 2;
                EquipPanelmanager.EquipPanelview.NTip.text = Ntip.ToString();
                return;
            }
        }
    }
    /// <summary>
    /// Empties the list and the NTip text. Unity's Destroy takes effect at the end of the frame, so
    /// childCount stays the same during the loop and indexing by i reaches every child; in that
    /// same frame the old children are still in place.
    /// </summary>
    public void Eliminate()
    {
        EquipPanelmanager.EquipPanelview.NTip.text = "";
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.AContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Marks as selected every list entry whose id equals the given id (type 1, its "Image" child
    /// shown) and marks all other entries as unselected with the image hidden.
    /// </summary>
    private void RefItem(int id)
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.AContent.transform.childCount; i++)
        {
            if (EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).GetComponent<EquipItem>().id == id)
            {
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).GetComponent<EquipItem>().type = 1;
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).Find("Image").GetComponent<UnityEngine.UI.Image>().gameObject.SetActive(true);
            }
            else
            {
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).GetComponent<EquipItem>().type = 0;
                EquipPanelmanager.EquipPanelview.AContent.transform.GetChild(i).Find("Image").GetComponent<UnityEngine.UI.Image>().gameObject.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Records a selection (item id, level, book index) and draws either the upgrade view or the
    /// max-level view for it.
    /// </summary>
    public void EquipRefresh(int ID, int lv, int NTips, int bok)
    {
        // The Ts object is hidden only on the first selection after Back, when NbID is still 0.
        if (NbID == 0)
        {
            EquipPanelmanager.EquipPanelview.Ts.gameObject.SetActive(false);
        }
        TipS = NTips;
        NbID = ID;
        Book = bok;
        RefItem(NbID);
        // Level 19 or above counts as maximum here: the stars are drawn in StarContent and the
        // upgrade controls are hidden.
        if (lv >= 19)
        {
            EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(true);
            EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(false);
            EquipPanelmanager.EquipPanelview.AddDataText.text = Tools.StrHin(3);
            // With Eqlv at 0, AdInt and Intensify return early while this item is selected.
            Eqlv = 0;
            StarClear();
            StarShow(lv);
        }
        else
        {
            EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(false);
            EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(true);
            PresentRefresh(lv);
        }
    }
    /// <summary>
    /// Draws the current level and the next level of the upgrade view from the improve table.
    /// PresentClear runs first, so a level with no row in the table leaves its part of the view
    /// blank.
    /// </summary>
    public void PresentRefresh(int LV)
    {
        PresentClear();
        Eqlv = LV;
        // Looks for the improve row for the current level, showing its stars, its success rate and
        // the level number.
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv)
            {
                OStarShow(DataManager._Instance.improve[i].Lv);
                EquipPanelmanager.EquipPanelview.RateTips.text = Tools.StrHin(775) + DataManager._Instance.improve[i].Rate + "%";
                EquipPanelmanager.EquipPanelview.NumberVealue.text = Eqlv.ToString();
                // Cost grows with the level: Mbo 1000 at level 3 gives 1000 / 2 * 3 = 1500.
                IntBo = UiManager._Instance.playerdata.AcctonArchive[0].Mbo / 2 * Eqlv;
                EquipPanelmanager.EquipPanelview.IntBo.text = Tools.Xians(IntBo);
                break;
            }
        }
        // Shows the preview for level Eqlv + 1 only when the table has a row for it; otherwise
        // that area stays empty.
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv + 1)
            {
                PStarShow(DataManager._Instance.improve[i].Lv);
                EquipPanelmanager.EquipPanelview.Vealue.text = (Eqlv + 1).ToString();
                break;
            }
        }
    }
    /// <summary>
    /// Empties the level texts and both star rows of the upgrade view; the cost text is left as it
    /// is.
    /// </summary>
    public void PresentClear()
    {
        EquipPanelmanager.EquipPanelview.NumberVealue.text = "";
        EquipPanelmanager.EquipPanelview.Vealue.text = "";
        EquipPanelmanager.EquipPanelview.RateTips.text = "";
        OStarClear();
        PStarClear();
    }
    /// <summary>
    /// Removes the stars of the max-level view; like Eliminate, it relies on Destroy being
    /// deferred.
    /// </summary>
    public void StarClear()
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.StarContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.StarContent.transform.GetChild(i).gameObject);
        }
    }
    public void OStarClear()
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.OStarContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.OStarContent.transform.GetChild(i).gameObject);
        }
    }
    public void PStarClear()
    {
        for (int i = 0; i < EquipPanelmanager.EquipPanelview.PStarContent.transform.childCount; i++)
        {
            Destroy(EquipPanelmanager.EquipPanelview.PStarContent.transform.GetChild(i).gameObject);
        }
    }
    /// <summary>
    /// Fills StarContent with three stars for a level. Levels are grouped in tiers of three (2–4,
    /// 5–7, … 17–19); within a tier, strlv minus the tier's lower bound stars get the higher sprite
    /// and the rest get the lower one. Example: 5 gives one sprite 13 and two sprite 12, while 7
    /// gives three sprite 13.
    /// </summary>
    public void StarShow(int strlv)
    {
        // Level 1 keeps the prefab's own sprite for all three stars.
        if (strlv == 1)
        {
            for (int j = 0; j < 3; j++)
            {
                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
            }
        }
        else
        if (strlv <= 4)
        {
            // Also covers levels 0 and below, where strlv - j never exceeds 1, so all three stars
            // get sprite 11.
            for (int j = 0; j < 3; j++)
            {
                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                if ((strlv - j) > 1)
                {
                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
                else
                {
                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(11);
                }
            }
        }
        else
        {
            // Each later tier moves both sprite ids up by one and the threshold up by three.
            if (strlv <= 7)
            {
                for (int j = 0; j < 3; j++)
                {
                    GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                    if ((strlv - j) > 4)
                    {
                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                    }
                    else
                    {
                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                    }
                }
            }
            else
            {
                if (strlv <= 10)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                        if ((strlv - j) > 7)
                        {
                            Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                        }
                        else
                        {
                            Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                        }
                    }
                }
                else
                {
                    if (strlv <= 13)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                            if ((strlv - j) > 10)
                            {
                                Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                            }
                            else
                            {
                                Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                            }
                        }
                    }
                    else
                    {
                        if (strlv <= 16)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                                if ((strlv - j) > 13)
                                {
                                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                                }
                                else
                                {
                                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                                }
                            }
                        }
                        else
                        {
                            // Levels above 19 match no branch, and no stars are created.
                            if (strlv <= 19)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.StarContent.transform);
                                    if ((strlv - j) > 16)
                                    {
                                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(17);
                                    }
                                    else
                                    {
                                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same tier rules as StarShow, but the stars go into OStarContent for the current level of the
    /// upgrade view.
    /// </summary>
    public void OStarShow(int strlv)
    {
        if (strlv == 1)
        {
            for (int j = 0; j < 3; j++)
            {
                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
            }
        }
        else
        if (strlv <= 4)
        {
            for (int j = 0; j < 3; j++)
            {
                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                if ((strlv - j) > 1)
                {
                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
                else
                {
                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(11);
                }
            }
        }
        else
        {
            if (strlv <= 7)
            {
                for (int j = 0; j < 3; j++)
                {
                    GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                    if ((strlv - j) > 4)
                    {
                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                    }
                    else
                    {
                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                    }
                }
            }
            else
            {
                if (strlv <= 10)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                        if ((strlv - j) > 7)
                        {
                            Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                        }
                        else
                        {
                            Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                        }
                    }
                }
                else
                {
                    if (strlv <= 13)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                            if ((strlv - j) > 10)
                            {
                                Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                            }
                            else
                            {
                                Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                            }
                        }
                    }
                    else
                    {
                        if (strlv <= 16)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                                if ((strlv - j) > 13)
                                {
                                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                                }
                                else
                                {
                                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                                }
                            }
                        }
                        else
                        {
                            if (strlv <= 19)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.OStarContent.transform);
                                    if ((strlv - j) > 16)
                                    {
                                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(17);
                                    }
                                    else
                                    {
                                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Same tier rules, with the stars going into PStarContent for the next level of the upgrade
    /// view. It has no separate level-1 case, so level 1 or below gives three sprite 11 stars.
    /// </summary>
    public void PStarShow(int strlv)
    {
        // Level 4, for example, gives three sprite 12 stars because 4 - j is greater than 1 for j
        // = 0, 1 and 2.
        if (strlv <= 4)
        {
            for (int j = 0; j < 3; j++)
            {
                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                if ((strlv - j) > 1)
                {
                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                }
                else
                {
                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(11);
                }
            }
        }
        else
        {
            if (strlv <= 7)
            {
                for (int j = 0; j < 3; j++)
                {
                    GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                    if ((strlv - j) > 4)
                    {
                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                    }
                    else
                    {
                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(12);
                    }
                }
            }
            else
            {
                if (strlv <= 10)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                        if ((strlv - j) > 7)
                        {
                            Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                        }
                        else
                        {
                            Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(13);
                        }
                    }
                }
                else
                {
                    if (strlv <= 13)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                            if ((strlv - j) > 10)
                            {
                                Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                            }
                            else
                            {
                                Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(14);
                            }
                        }
                    }
                    else
                    {
                        if (strlv <= 16)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                                if ((strlv - j) > 13)
                                {
                                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                                }
                                else
                                {
                                    Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(15);
                                }
                            }
                        }
                        else
                        {
                            if (strlv <= 19)
                            {
                                for (int j = 0; j < 3; j++)
                                {
                                    GameObject Y = Instantiate(EquipPanelmanager.EquipPanelview.Xing, EquipPanelmanager.EquipPanelview.PStarContent.transform);
                                    if ((strlv - j) > 16)
                                    {
                                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(17);
                                    }
                                    else
                                    {
                                        Y.GetComponent<UnityEngine.UI.Image>().sprite = Tools.PlayerAccoutIcon(16);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Builds an order id from the TalkingData device id, the current UTC time and a random number,
    /// and stores it in UiManager.OdID for AdEqu.
    /// </summary>
    private void MakeOdID()
    {
        string a = TalkingDataGA.GetDeviceId() + "_";
        if (a == null)
        {
            a = "Airen+";
        }
        // Appends the DateTime using its default string form, which depends on the current
        // culture.
        a += System.DateTime.UtcNow;
        // The integer overload of Random.Range excludes its maximum, so this adds a value from 0
        // to 98.
        a += "_" + Random.Range(0, 99);

        UiManager._Instance.OdID = a;

        Debug.Log(a);
    }
    /// <summary>
    /// Starts the ad-based upgrade: sets dreamType to 6, creates an order id, reports a charge
    /// request with that id through TalkingData's virtual currency API, then loads and shows the
    /// reward ad.
    /// </summary>
    public void AdEqu()
    {
        UiManager._Instance.dreamType = 6;
        MakeOdID();
        TDGAVirtualCurrency.OnChargeRequest(UiManager._Instance.OdID, "GGQH", 1, "GGQH", 1, "GGQH");
        UiManager._Instance.Canvas.GetComponent<Example>().LoadExpressRewardAd();
        UiManager._Instance.Canvas.GetComponent<Example>().ShowExpressRewardAd();
    }
    /// <summary>
    /// Raises the selected item by exactly one level with no cost and no random roll, as long as
    /// the improve row for the current level has a Rate above 0.
    /// </summary>
    public void AdInt()
    {
        // Stops when nothing upgradable is selected; EquipRefresh's max-level branch leaves Eqlv
        // at 0, so this also stops there.
        if (Eqlv == 0 || NbID == 0)
        {
            Debug.Log("有问题" + Eqlv + "/" + NbID);
            return;
        }
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv)
            {
                // A row with Rate 0 or below ends the upgrade path; the message is shown and
                // nothing is saved.
                if (DataManager._Instance.improve[i].Rate > 0)
                {
                    for (int j = 0; j < UiManager._Instance.playerdata.AcctonBook.Count; j++)
                    {
                        if (UiManager._Instance.playerdata.AcctonBook[j].Id == NbID)
                        {
                            // Updates the saved level, the local Eqlv, the running total and the
                            // selected list entry's stars together, then copies the total into
                            // AcctonTree with CTip.
                            UiManager._Instance.playerdata.AcctonBook[j].lv++;
                            Eqlv = UiManager._Instance.playerdata.AcctonBook[j].lv;
                            Ntip++;
                            EquipPanelmanager.EquipPanelview.NTip.text = Ntip.ToString();
                            Item.GetComponent<EquipItem>().Lv = Eqlv;
                            Item.GetComponent<EquipItem>().StarShow();
                            CTip();
                            break;
                        }
                    }
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(777));
                    return;
                }
                // After the inner loop's break, this break stops the search of the improve table.
                break;
            }
        }
        // Saves and redraws even when no improve row matched Eqlv, in which case nothing changed.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        RefreshGo();
    }
    /// <summary>
    /// Paid upgrade: checks that the player can cover IntBo, then rolls against the current level's
    /// Rate; success raises the level by one and failure lowers it by one, but never below 1.
    /// </summary>
    public void Intensify()
    {
        if (Eqlv == 0 || NbID == 0)
        {
            Debug.Log("有问题" + Eqlv + "/" + NbID);
            return;
        }
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv)
            {
                // Not enough Bo shows a message and returns before any roll or save.
                if (UiManager._Instance.playerdata.AcctonArchive[0].Bo < IntBo)
                {
                    Tools.HinPanel(Tools.StrHin(39));
                    return;
                }
                // BoTShow receives the cost only after the Rate check, so a level with Rate 0 or
                // below shows its message without it.
                if (DataManager._Instance.improve[i].Rate > 0)
                {
                    Tools.BoTShow(IntBo);
                    // Reseeds the shared UnityEngine.Random state from the clock, which also
                    // affects every later Random call in the game.
                    Random.InitState((int)System.DateTime.Now.Ticks);
                    // Random.Range(1, 101) returns 1 to 100, so a Rate of 30 succeeds on 30 of the
                    // 100 possible values.
                    if (Random.Range(1, 101) <= DataManager._Instance.improve[i].Rate)
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonBook.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonBook[j].Id == NbID)
                            {
                                UiManager._Instance.playerdata.AcctonBook[j].lv++;
                                Eqlv = UiManager._Instance.playerdata.AcctonBook[j].lv;
                                Ntip++;
                                EquipPanelmanager.EquipPanelview.NTip.text = Ntip.ToString();
                                Item.GetComponent<EquipItem>().Lv = Eqlv;
                                Item.GetComponent<EquipItem>().StarShow();
                                CTip();
                                break;
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < UiManager._Instance.playerdata.AcctonBook.Count; j++)
                        {
                            if (UiManager._Instance.playerdata.AcctonBook[j].Id == NbID)
                            {
                                // A failed roll at level 1 changes nothing, so the level, Ntip and
                                // AcctonTree stay where they were.
                                if (UiManager._Instance.playerdata.AcctonBook[j].lv > 1)
                                {
                                    UiManager._Instance.playerdata.AcctonBook[j].lv--;
                                    Eqlv = UiManager._Instance.playerdata.AcctonBook[j].lv;
                                    Ntip--;
                                    EquipPanelmanager.EquipPanelview.NTip.text = Ntip.ToString();
                                    Item.GetComponent<EquipItem>().Lv = Eqlv;
                                    Item.GetComponent<EquipItem>().StarShow();
                                    CTip();
                                }
                                break;
                            }
                        }
                    }
                }
                else
                {
                    Tools.HinPanel(Tools.StrHin(777));
                    return;
                }
                break;
            }
        }
        // Saves after both success and failure, then redraws for the new Eqlv.
        Tools.UpdateAccount(DataManager._Instance.Curret);
        RefreshGo();
    }
    /// <summary>
    /// Writes the running total into the AcctonTree entry picked by Book, which must be a valid
    /// index there.
    /// </summary>
    private void CTip()
    {
        UiManager._Instance.playerdata.AcctonTree[Book].state = Ntip;
    }
    /// <summary>
    /// Redraws after a level change: while the improve row for Eqlv has a Rate above 0 the upgrade
    /// view is redrawn, otherwise the panel switches to the max-level view. If no row matches,
    /// nothing is redrawn.
    /// </summary>
    public void RefreshGo()
    {
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == Eqlv)
            {
                if (DataManager._Instance.improve[i].Rate > 0)
                {
                    PresentRefresh(Eqlv);
                }
                else
                {
                    // This max-level view keeps Eqlv at the level, unlike EquipRefresh, so later
                    // AdInt or Intensify calls reach the Rate check and show its message instead
                    // of returning early.
                    EquipPanelmanager.EquipPanelview.Strong.gameObject.SetActive(false);
                    EquipPanelmanager.EquipPanelview.lvMax.gameObject.SetActive(true);
                    StrongShow(Eqlv);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Draws the max-level stars for lv, but only when the improve table has a row for that level;
    /// the old stars are removed either way.
    /// </summary>
    public void StrongShow(int lv)
    {
        this.Eqlv = lv;
        StarClear();
        for (int i = 0; i < DataManager._Instance.improve.Count; i++)
        {
            if (DataManager._Instance.improve[i].Lv == lv)
            {
                EquipPanelmanager.EquipPanelview.AddDataText.text = Tools.StrHin(3);
                StarShow(lv);
                break;
            }
        }
    }
}
