/*
 * Handles the enter-game panel. EnterBtn finds the logged-in account in DataManager.acc, or
 * creates it with three slots, saves it to Accout.txt and reloads it, and then makes it current.
 * StarGame reads slot 0: a slot of Type -1 shows a hint, Type 0 builds a fresh archive from every
 * catalog list, and any other value adds catalog entries missing from the save. Both building
 * paths save and then load the archive's scene. Init must run first, because the button handlers
 * go through UpdatePanelmanager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json;
public class UpdatePanelCtrl : MonoBehaviour
{
    public UpdatePanelManager UpdatePanelmanager;
    /// <summary>
    /// Type, str and Name mirror slot 0's Type, Id and DaName; kae overwrites them on each StarGame
    /// call.
    /// </summary>
    int Type = -1; public int str = -1;
    public string Name = "";
    public void Init()
    {
        UpdatePanelmanager = this.gameObject.GetComponent<UpdatePanelManager>();
    }

    /// <summary>
    /// Hides the tips box, colours the Enter text yellow and the Tuan text white, then starts the
    /// game on the matching account if one exists.
    /// </summary>
    public void EnterBtn()
    {
        //用户信息
        if (UpdatePanelmanager.UpdatePanelview.TuanTips.gameObject.activeSelf)
        {
            UpdatePanelmanager.UpdatePanelview.TuanTips.gameObject.SetActive(false);

        }
        UpdatePanelmanager.UpdatePanelview.TuanBtn.transform.Find("Text").GetComponent<Text>().color=Color.white;
        UpdatePanelmanager.UpdatePanelview.EnterBtn.transform.Find("Text").GetComponent<Text>().color = Color.yellow;
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if (UiManager._Instance.Account == DataManager._Instance.acc[i].Account)
            {
                DataManager._Instance.Curret = DataManager._Instance.acc[i];
                StarGame();

                return;
            }
        }
        // New account whose two constructor arguments are both the login name, given three slots
        // with ids 1 to 3.
        AcctonModel ac = new AcctonModel(UiManager._Instance.Account, UiManager._Instance.Account);
        for (int i = 0; i < 3; i++)
        {
            Data data = new Data(i + 1, 0, Tools.StrHin(611),1);
            ac.AcctonData.Add(data);
        }
        DataManager._Instance.acc.Add(ac);
        // Saving and then reloading replaces acc with freshly deserialized objects, so the account
        // is searched for again and Curret points into the reloaded list. If no entry matches
        // after the reload, the method ends without starting the game.
        string json = JsonConvert.SerializeObject(DataManager._Instance.acc);
        Tools.Save("Accout.txt", json);
        DataManager._Instance.acc= JsonConvert.DeserializeObject<List<AcctonModel>>(Tools.LoadFile("Accout.txt"));
        // Mission "0" begins only on this new-account path.
        TDGAMission.OnBegin("0");
        for (int i = 0; i < DataManager._Instance.acc.Count; i++)
        {
            if (UiManager._Instance.Account == DataManager._Instance.acc[i].Account)
            {
                DataManager._Instance.Curret = DataManager._Instance.acc[i];
               
                StarGame();
               
                return;
            }
        }
    }

    /// <summary>
    /// Reads only slot 0; an empty slot list throws here.
    /// </summary>
    void kae()
    {
        Type = DataManager._Instance.Curret.AcctonData[0].Type;
        str = DataManager._Instance.Curret.AcctonData[0].Id;
        Name = DataManager._Instance.Curret.AcctonData[0].DaName;
    }

    public void StarGame()
    {

        kae();
        //创建存档
        if (Type == -1)
        {
            // A slot whose Type is -1 shows hint 632 and stops.
            Tools.HinPanel(Tools.StrHin(632));
            return;
        }
        if (Type == 0)
        {
            // Type 0 means the slot has no archive yet. Marking it 1 means the next StarGame call
            // takes the merge path, and AcctonDataId points at this slot.
            this.gameObject.SetActive(false); 
            int zo = 0;
            DataManager._Instance.Curret.AcctonData[zo].Type = 1;
            DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[zo].Id;
            // The starting archive takes the slot's name plus fixed starting values; the level
            // loop below overwrites the HP, experience, power and attack fields.
            Archive archive = new Archive(DataManager._Instance.Curret.AcctonData[0].DaName, 10, 0, 100, 100, 100, 1, 0.5f, 1.6f, 0.5f, 15);
            DataManager._Instance.Curret.AcctonData[zo].AcctonArchive.Add(archive);
            // Uses the first level row whose Lv equals the archive's LV; if none matches, the
            // constructor's values stay.
            for (int i = 0; i < DataManager._Instance.level.Count; i++)
            {
                if (DataManager._Instance.level[i].Lv == DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].LV)
                {
                    DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].MaxHp = DataManager._Instance.level[i].Hp;
                    DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].Exp = 0;
                    DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].MaxExp = DataManager._Instance.level[i].Exp;
                    DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].MaxPlayerPower = DataManager._Instance.level[i].Ep;
                    DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].Hp = DataManager._Instance.level[i].Hp;
                    DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].PlayerPower = DataManager._Instance.level[i].Ep;
                    DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].Attack = DataManager._Instance.level[i].Att;
                    break;
                }
            }




            // Only tools with State 2 are copied in, while the catalog lists below are copied in
            // full.
            for (int i = 0; i < DataManager._Instance.tool.Count; i++)
            {
                if (DataManager._Instance.tool[i].State == 2)
                {
                    AcctonTool tool = new AcctonTool();
                    tool.Id = DataManager._Instance.tool[i].Id;
                    DataManager._Instance.Curret.AcctonData[zo].AcctonTool.Add(tool);
                }
            }

            // Weapons, suits and backs start at level 1 with their catalog state; cars and pets
            // copy only id and state.
            for (int i = 0; i < DataManager._Instance.weapon.Count; i++)
            {
                AcctonWeapon weapon = new AcctonWeapon();
                weapon.Id = DataManager._Instance.weapon[i].Id;
                weapon.Lv = 1;
                weapon.State = DataManager._Instance.weapon[i].State;
                DataManager._Instance.Curret.AcctonData[zo].AcctonWeapon.Add(weapon);
            }

            for (int i = 0; i < DataManager._Instance.car.Count; i++)
            {
                AcctonCar car = new AcctonCar();
                car.Id = DataManager._Instance.car[i].Id;
                car.State = DataManager._Instance.car[i].State;
                DataManager._Instance.Curret.AcctonData[zo].AcctonCar.Add(car);
            }
            for (int i = 0; i < DataManager._Instance.suit.Count; i++)
            {
                AcctonSuit suit = new AcctonSuit();
                suit.Id = DataManager._Instance.suit[i].Id;
                suit.Lv = 1;
                suit.State = DataManager._Instance.suit[i].State;
                DataManager._Instance.Curret.AcctonData[zo].AcctonSuit.Add(suit);
            }
            for (int i = 0; i < DataManager._Instance.back.Count; i++)
            {
                AcctonBack back = new AcctonBack();
                back.Id = DataManager._Instance.back[i].Id;
                back.Lv = 1;
                back.State = DataManager._Instance.back[i].State;
                DataManager._Instance.Curret.AcctonData[zo].AcctonBack.Add(back);
            }
            for (int i = 0; i < DataManager._Instance.pet.Count; i++)
            {
                AcctonPet pet = new AcctonPet();
                pet.Id = DataManager._Instance.pet[i].Id;
                pet.State = DataManager._Instance.pet[i].State;
                DataManager._Instance.Curret.AcctonData[zo].AcctonPet.Add(pet);
            }


            // The product catalog fills AcctonBook, each entry open (state 1) at level 1, while
            // the book catalog fills AcctonTree.
            for (int i = 0; i < DataManager._Instance.product.Count; i++)
            {
                AcctonBook book = new AcctonBook();
                book.Id = DataManager._Instance.product[i].Id;
                book.state = 1;
                book.lv = 1;
                DataManager._Instance.Curret.AcctonData[zo].AcctonBook.Add(book);
            }

            for (int i = 0; i < DataManager._Instance.book.Count; i++)
            {
                AcctonTree tree = new AcctonTree();
                tree.Id = DataManager._Instance.book[i].Id;
                tree.state = DataManager._Instance.book[i].State;
                DataManager._Instance.Curret.AcctonData[zo].AcctonTree.Add(tree);
            }
                
         for (int i = 0; i < DataManager._Instance.talent.Count; i++)
            {
                TalentData talent = new TalentData();
                talent.ID = DataManager._Instance.talent[i].Id;
                talent.Lv = 1;
                talent.Exp = 0;
                DataManager._Instance.Curret.AcctonData[zo].Talentdata.Add(talent);
            }
           
          // Friends start at level 2 with zero experience, request id and the Xin value.
          for (int i = 0; i < DataManager._Instance.friend.Count; i++)
            {
                FriendData friend = new FriendData();
                friend.Id = DataManager._Instance.friend[i].Id;
                friend.Lv = 2;
                friend.Exp = 0;
               friend.AskId = 0;
                friend.Xin = 0;
                DataManager._Instance.Curret.AcctonData[zo].Frienddata.Add(friend);
            }

            for (int i = 0; i < DataManager._Instance.mapreb.Count; i++)
            {
                Completed completed = new Completed();
                completed.Id = DataManager._Instance.mapreb[i].Id;
                completed.Npcid =  DataManager._Instance.mapreb[i].NpcId;
                completed.State = DataManager._Instance.mapreb[i].State;
                DataManager._Instance.Curret.AcctonData[zo].completed.Add(completed);
            }
            for (int i = 0; i < DataManager._Instance.inn.Count; i++)
            {
                ShopInn shop = new ShopInn();
                shop.Id = DataManager._Instance.inn[i].Id;
                shop.NpcId = 0;
                shop.State = 0;
                shop.OrderDishes = 0;
                DataManager._Instance.Curret.AcctonData[zo].shopinn.Add(shop);
            }
            for (int i = 0; i < DataManager._Instance.mappron.Count; i++)
            {
                MapPn mapPn = new MapPn();
                mapPn.Id = DataManager._Instance.mappron[i].Id;
                mapPn.Num = DataManager._Instance.mappron[i].Num;
                DataManager._Instance.Curret.AcctonData[zo].mapPn.Add(mapPn);
            }
            for (int i = 0; i < DataManager._Instance.family.Count; i++)
            {
                MyFamily family = new MyFamily();
                family.Id = DataManager._Instance.family[i].Id;
                family.state = 0;
                family.buff = 0;
                family.Prop = 0;
                family.PropN = 0;
                DataManager._Instance.Curret.AcctonData[zo].myfamily.Add(family);
            }



            // The whole account list is saved before the scene load so the new archive persists.
            string json = JsonConvert.SerializeObject(DataManager._Instance.acc);

            Tools.Save("Accout.txt", json);

            this.gameObject.SetActive(false);
            // Rebate is set to 1 before InitLoadpanl loads the scene stored in the archive.
            UiManager._Instance.Rebate =1;
            UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].PlayerSence);
           
            // Only an archive whose GuideId is 1 begins mission "1" and calls SetName("Na1").
            if (DataManager._Instance.Curret.AcctonData[zo].AcctonArchive[0].GuideId == 1)
            {
                TDGAMission.OnBegin("1");
                DataManager._Instance.SetName("Na1");
            }
            Tools.PlayLight();
            
        }
        else
        {
            // Existing slot: catalog entries added since the save was made are appended, so older
            // saves gain the new ids.
            Tools.PlayLight();
        int o = 0;
            DataManager._Instance.Curret.AcctonDataId = DataManager._Instance.Curret.AcctonData[o].Id; 

        // Runs only when the counts differ. Example: catalog ids {1,2,3} against saved {1,2}
        // append id 3 with state 1 and level 1.
        if (DataManager._Instance.product.Count != DataManager._Instance.Curret.AcctonData[o].AcctonBook.Count)
        {

          bool isB = false;
                for (int i = 0; i < DataManager._Instance.product.Count; i++)
                {
                    for (int j = 0; j < DataManager._Instance.Curret.AcctonData[o].AcctonBook.Count; j++)
                    {
                        if (DataManager._Instance.product[i].Id == DataManager._Instance.Curret.AcctonData[o].AcctonBook[j].Id)
                        {
                            isB = true;

                            break;
                        }

                    }
                    if (!isB)
                    {
                        AcctonBook book = new AcctonBook();
                        book.Id = DataManager._Instance.product[i].Id;
                        book.state = 1;
                        book.lv = 1;
                        DataManager._Instance.Curret.AcctonData[o].AcctonBook.Add(book);
                    }
                    else
                    {
                        // Clearing the flag makes the next catalog entry start as unmatched.
                        isB = false;
                    }
                }


        }

        // Same merge for families, and new entries start with every value at 0.
        if (DataManager._Instance.family.Count != DataManager._Instance.Curret.AcctonData[o].myfamily.Count)
        {

                bool isB = false;
                for (int i = 0; i < DataManager._Instance.family.Count; i++)
                {
                    for (int j = 0; j < DataManager._Instance.Curret.AcctonData[o].myfamily.Count; j++)
                    {
                        if (DataManager._Instance.family[i].Id == DataManager._Instance.Curret.AcctonData[o].myfamily[j].Id)
                        {
                            isB = true;

                            break;
                        }

                    }
                    if (!isB)
                    {
                        MyFamily family = new MyFamily();
                        family.Id = DataManager._Instance.family[i].Id;
                        family.state = 0;
                        family.buff = 0;
                        family.Prop = 0;
                        family.PropN = 0;
                        DataManager._Instance.Curret.AcctonData[o].myfamily.Add(family);
                    }
                    else
                    {
                        isB = false;
                    }
                }
        }

        // Same merge for inn entries; a new one has no NPC, state 0 and no dishes.
        if (DataManager._Instance.inn.Count != DataManager._Instance.Curret.AcctonData[o].shopinn.Count)
        {
                bool isB = false;
                for (int i = 0; i < DataManager._Instance.inn.Count; i++)
                {
                    for (int j = 0; j < DataManager._Instance.Curret.AcctonData[o].shopinn.Count; j++)
                    {
                        if (DataManager._Instance.inn[i].Id == DataManager._Instance.Curret.AcctonData[o].shopinn[j].Id)
                        {
                            isB = true;
                          
                            break;
                        }

                    }
                if (!isB)
                {
                    ShopInn shop = new ShopInn();
                    shop.Id = DataManager._Instance.inn[i].Id;
                    shop.NpcId = 0;
                    shop.State = 0;
                    shop.OrderDishes = 0;
                    DataManager._Instance.Curret.AcctonData[o].shopinn.Add(shop);
                    }
                else
                {
                    isB = false;
                }
            }

        }
        // Same merge for map entries, taking Num from the catalog.
        if (DataManager._Instance.mappron.Count != DataManager._Instance.Curret.AcctonData[o].mapPn.Count)
        {

                bool isB = false;
                for (int i = 0; i < DataManager._Instance.mappron.Count; i++)
                {
                    for (int j = 0; j < DataManager._Instance.Curret.AcctonData[o].mapPn.Count; j++)
                    {
                        if (DataManager._Instance.mappron[i].Id == DataManager._Instance.Curret.AcctonData[o].mapPn[j].Id)
                        {
                            isB = true;

                            break;
                        }

                    }
                    if (!isB)
                    {
                        MapPn mapPn = new MapPn();
                        mapPn.Id = DataManager._Instance.mappron[i].Id;
                        mapPn.Num = DataManager._Instance.mappron[i].Num;
                        DataManager._Instance.Curret.AcctonData[o].mapPn.Add(mapPn);
                    }
                    else
                    {
                        isB = false;
                    }
                }
        }


        // Same merge for completion records, copying NpcId and State from the catalog.
        if (DataManager._Instance.mapreb.Count != DataManager._Instance.Curret.AcctonData[o].completed.Count)
        {
            bool isB = false;
            for (int i = 0; i < DataManager._Instance.mapreb.Count; i++)
            {
                for (int j = 0; j < DataManager._Instance.Curret.AcctonData[o].completed.Count; j++)
                {
                    if (DataManager._Instance.mapreb[i].Id == DataManager._Instance.Curret.AcctonData[o].completed[j].Id)
                    {
                        isB = true;

                        break;
                    }

                }
                if (!isB)
                {
                    Completed completed = new Completed();
                    completed.Id = DataManager._Instance.mapreb[i].Id;
                    completed.Npcid = DataManager._Instance.mapreb[i].NpcId;
                    completed.State = DataManager._Instance.mapreb[i].State;
                    DataManager._Instance.Curret.AcctonData[o].completed.Add(completed);
                    }
                else
                {
                    isB = false;
                }
            }

        }




            // This path saves through Tools.UpdateAccount instead of rewriting Accout.txt, and it
            // always calls SetName("Na1").
            this.gameObject.SetActive(false);
        Tools.UpdateAccount(DataManager._Instance.Curret);
            UiManager._Instance.Rebate = 1;
        UiManager._Instance.InitLoadpanl(DataManager._Instance.Curret.AcctonData[o].AcctonArchive[0].PlayerSence);
            DataManager._Instance.SetName("Na1");
    }


    }
    /// <summary>
    /// Toggles the tips box, with the Tuan text yellow while it is open and white while it is
    /// closed.
    /// </summary>
    public void TuanBtn()
    {
        if (!UpdatePanelmanager.UpdatePanelview.TuanTips.gameObject.activeSelf)
        {
            UpdatePanelmanager.UpdatePanelview.TuanTips.gameObject.SetActive(true);
            UpdatePanelmanager.UpdatePanelview.TuanBtn.transform.Find("Text").GetComponent<Text>().color = Color.yellow;
        }
        else
        {
            UpdatePanelmanager.UpdatePanelview.TuanTips.gameObject.SetActive(false);
            UpdatePanelmanager.UpdatePanelview.TuanBtn.transform.Find("Text").GetComponent<Text>().color = Color.white;
        }
    }
}
