/*
 * Runs two refreshable twelve-slot shops, the buy flow that serves both, the fight toggles and the
 * builder for each map's enemy group. A RefreshShop method charges its currency, fills its slot
 * list and parallel grade, Qh and Wuxing lists, and writes each slot's label. ChoseWhat_1 or
 * ChoseWhat_2 then reads the clicked slot, sets jsN and buyPrice and opens that shop's confirm
 * panel, and BuyIt pays from jsN's currency and moves the item into the bag. The label text 已售
 * doubles as the record of a sold slot. RefreshEnemy picks a drop table by mapNum, clears the
 * enemy panels, restores the player and builds 1 to eNumMax enemies.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Excel;



public partial class FightingManager : MonoBehaviour
{
    /// <summary>
    /// Rerolls shop 1, paid from playerData.money. The cost grows with level, e.g. level 3 costs
    /// (3+1)*100 = 400. Without the funds nothing is charged or rerolled, and only the shortage
    /// panel opens.
    /// </summary>
    public void RefreshShop_1()
    {
        int cost = (playerData.level+1)*100;
        if (playerData.money >= cost)
        {
            playerData.money -= cost;
            RefreshMoneyInShop();
            List<Item> itemsInShop = new List<Item>();
            // Builds the candidate pool. At level 0 it holds itemLevel 1 items. Otherwise it holds
            // items of the player's level or one above. It must not be empty, because each of the
            // twelve picks below indexes it.
            if (playerData.level == 0)
            {              
                for (int k = 0; k < allItems.items.Count; k++)
                {
                    if (allItems.items[k].itemLevel == 1 && !allItems.items[k].itemName.Contains("丹"))
                    {
                        itemsInShop.Add(allItems.items[k]);
                    }
                }
            }
            else
            {
                for (int k = 0; k < allItems.items.Count; k++)
                {
                    // A level-4 player gets itemLevel 4 and 5 items here, minus any whose name
                    // contains one of the three excluded strings.
                    if (allItems.items[k].itemLevel == playerData.level || allItems.items[k].itemLevel - 1 == playerData.level)
                    {
                        if(!allItems.items[k].itemName.Contains("千血酒"))
                        {
                            if(!allItems.items[k].itemName.Contains("龙石牌"))
                            {
                                if(!allItems.items[k].itemName.Contains("丹"))
                                {
                                    itemsInShop.Add(allItems.items[k]);
                                }
                            }
                        }
                    }
                }
            }
            
            // The four lists are cleared together and refilled one entry per slot, so index k
            // means the same slot in each of them.
            itemsInShop_1.Clear();
            itemsInShop_1Grade.Clear();
            itemsInShop_1Qh.Clear();
            itemsInShop_1Wuxing.Clear();
            for (int i = 0; i < 12; i++)
            {
                // The upper bound of int Random.Range is exclusive, so any pool index can come up.
                // Picks are with replacement, so a slot can repeat an item.
                int c = UnityEngine.Random.Range(0, itemsInShop.Count);
                itemsInShop_1.Add(itemsInShop[c]);
                // Only kinds below 6 get rolled stats. The grade and Wuxing are written onto the
                // shared Item from allItems, and a later pick of the same item overwrites them, so
                // each slot's own values live only in the parallel lists.
                if (itemsInShop[c].itemKind < 6)
                {
                    // g runs 0 to 99: 95–99 gives grade 3 (5%), 85–94 grade 2 (10%), 65–84 grade 1
                    // (20%), the rest grade 0 (65%).
                    int g = UnityEngine.Random.Range(0, 100);
                    if (g > 94)
                    {
                        itemsInShop[c].itemGrade = 3;
                    }
                    else if (g > 84)
                    {
                        itemsInShop[c].itemGrade = 2;
                    }
                    else if (g > 64)
                    {
                        itemsInShop[c].itemGrade = 1;
                    }
                    else
                    {
                        itemsInShop[c].itemGrade = 0;
                    }
                    itemsInShop_1Grade.Add(itemsInShop[c].itemGrade);
                    // Shop 1 stock always has a Qh of 0.
                    itemsInShop_1Qh.Add(0);
                    // t runs 0 to 999. Each Wuxing value from 1 to 5 covers two values, e.g.
                    // 998–999 gives 5, so each is 0.2%. Any nonzero Wuxing totals 1%, and 0 covers
                    // the other 99%.
                    int t = UnityEngine.Random.Range(0, 1000);
                    if (t > 997)
                    {
                        itemsInShop[c].itemWuxing = 5;
                    }
                    else if (t > 995)
                    {
                        itemsInShop[c].itemWuxing = 4;
                    }
                    else if (t > 993)
                    {
                        itemsInShop[c].itemWuxing = 3;
                    }
                    else if (t > 991)
                    {
                        itemsInShop[c].itemWuxing = 2;
                    }
                    else if (t > 989)
                    {
                        itemsInShop[c].itemWuxing = 1;
                    }
                    else
                    {
                        itemsInShop[c].itemWuxing = 0;
                    }
                    itemsInShop_1Wuxing.Add(itemsInShop[c].itemWuxing);
                }
                else
                {
                    // Items of kind 6 or above still get zero entries, which keeps the parallel
                    // lists aligned with itemsInShop_1.
                    itemsInShop_1Grade.Add(0);
                    itemsInShop_1Wuxing.Add(0);
                    itemsInShop_1Qh.Add(0);
                }

            }
            // Hits when the roll exceeds 1000 - level, which is level - 1 chances in 1000. Level 5
            // hits on 996–999 (0.4%), and levels 0 and 1 never hit. Only the item is swapped, so
            // slot 11 keeps the grade, Qh and Wuxing rolled for the replaced item.
            if (UnityEngine.Random.Range(0, 1000) > 1000 - playerData.level)
            {
                itemsInShop_1[11] = allItems.items[70];
            }
            for (int k = 0; k < 12; k++)
            {
                // The shop hierarchy is fixed: shops child 0 is shop 1, its child 2 holds the
                // twelve slots, and each slot's child 0 is the label.
                if (itemsInShop_1[k].itemKind < 6)
                {
                    // Label shape is name【Wuxing text】 +Qh. The color comes from the slot's rolled
                    // grade: 0 white, 1 blue, 2 green, 3 yellow.
                    shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().text = itemsInShop_1[k].itemName + "【" + itemsInShop_1[k].ItemWuxing(itemsInShop_1Wuxing[k]) + "】 +" + itemsInShop_1Qh[k];
                    if (itemsInShop_1Grade[k] == 0)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.white;

                    }
                    if (itemsInShop_1Grade[k] == 1)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.blue;
                    }
                    if (itemsInShop_1Grade[k] == 2)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.green;
                    }
                    if (itemsInShop_1Grade[k] == 3)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.yellow;
                    }
                }
                else
                {
                    shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().text = itemsInShop_1[k].itemName;
                    // Items without rolled stats are colored from the Item's own itemGrade field.
                    // That field is not reset here, so it may still hold a grade rolled for an
                    // earlier pick.
                    if (itemsInShop_1[k].itemGrade == 0)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.white;

                    }
                    if (itemsInShop_1[k].itemGrade == 1)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.blue;
                    }
                    if (itemsInShop_1[k].itemGrade == 2)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.green;
                    }
                    if (itemsInShop_1[k].itemGrade == 3)
                    {
                        shops.transform.GetChild(0).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.yellow;
                    }
                }

            }
        }
        else
        {
            // Opens shop 1's shortage panel. It is not closed here.
            shops.transform.GetChild(0).GetChild(5).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Rerolls shop 2 by the same steps as shop 1, paid from playerData.gold, with better odds and
    /// grades up to 4.
    /// </summary>
    public void RefreshShop_2()
    {
        // Level 3 costs (3+1)*5 = 20 gold.
        int cost = (playerData.level + 1) * 5;
        if (playerData.gold >= cost)
        {
            playerData.gold -= cost;
            RefreshMoneyInShop();
            List<Item> itemsInShop = new List<Item>();
            if (playerData.level == 0)
            {
                for (int k = 0; k < allItems.items.Count; k++)
                {
                    if (allItems.items[k].itemLevel == 1 && !allItems.items[k].itemName.Contains("丹"))
                    {
                        itemsInShop.Add(allItems.items[k]);
                    }
                }
            }
            else
            {
                for (int k = 0; k < allItems.items.Count; k++)
                {
                    if (allItems.items[k].itemLevel == playerData.level || allItems.items[k].itemLevel - 1 == playerData.level)
                    {
                        if(!allItems.items[k].itemName.Contains("千血酒"))
                        {
                            if(!allItems.items[k].itemName.Contains("龙石牌"))
                            {
                                if(!allItems.items[k].itemName.Contains("丹"))
                                {
                                    itemsInShop.Add(allItems.items[k]);
                                }
                            }
                        }
                    }
                }
            }

            itemsInShop_2.Clear();
            itemsInShop_2Grade.Clear();
            itemsInShop_2Qh.Clear();
            itemsInShop_2Wuxing.Clear();
            for (int i = 0; i < 12; i++)
            {
                int c = UnityEngine.Random.Range(0, itemsInShop.Count);
                itemsInShop_2.Add(itemsInShop[c]);
                if (itemsInShop[c].itemKind<6)
                {
                    // g runs 0 to 99: 96–99 gives grade 4 (4%), 81–95 grade 3 (15%), the rest
                    // grade 2 (81%). Shop 2 equipment therefore never rolls below grade 2.
                    int g = UnityEngine.Random.Range(0, 100);
                    if (g > 95)
                    {
                        itemsInShop[c].itemGrade = 4;
                    }
                    else if (g > 80)
                    {
                        itemsInShop[c].itemGrade = 3;
                    }
                    else
                    {
                        itemsInShop[c].itemGrade = 2;
                    }
                    itemsInShop_2Grade.Add(itemsInShop[c].itemGrade);
                    // Random.Range(1, 5) yields a Qh of 1 to 4.
                    itemsInShop_2Qh.Add(UnityEngine.Random.Range(1, 5));
                    // Each Wuxing value from 1 to 5 covers forty values, e.g. 960–999 gives 5, so
                    // each is 4%. Any nonzero Wuxing totals 20%.
                    int t = UnityEngine.Random.Range(0, 1000);
                    if (t > 959)
                    {
                        itemsInShop[c].itemWuxing = 5;
                    }
                    else if (t > 919)
                    {
                        itemsInShop[c].itemWuxing = 4;
                    }
                    else if (t > 879)
                    {
                        itemsInShop[c].itemWuxing = 3;
                    }
                    else if (t > 839)
                    {
                        itemsInShop[c].itemWuxing = 2;
                    }
                    else if (t > 799)
                    {
                        itemsInShop[c].itemWuxing = 1;
                    }
                    else
                    {
                        itemsInShop[c].itemWuxing = 0;
                    }
                    itemsInShop_2Wuxing.Add(itemsInShop[c].itemWuxing);
                }
                else
                {
                    itemsInShop_2Grade.Add(0);
                    itemsInShop_2Wuxing.Add(0);
                    itemsInShop_2Qh.Add(0);
                }
                
            }
            // Values 0–99 above 98 - level give level + 1 chances in 100. Level 0 hits only on 99
            // (1%), and level 5 hits on 94–99 (6%).
            if (UnityEngine.Random.Range(0, 100) > 98 - playerData.level)
            {
                itemsInShop_2[11] = allItems.items[70];
            }
            for (int k = 0; k < 12; k++)
            {
                if (itemsInShop_2[k].itemKind<6)
                {
                    shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().text = itemsInShop_2[k].itemName + "【" + itemsInShop_2[k].ItemWuxing(itemsInShop_2Wuxing[k]) + "】 +" + itemsInShop_2Qh[k];
                    if (itemsInShop_2Grade[k] == 0)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.white;

                    }
                    if (itemsInShop_2Grade[k] == 1)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.blue;
                    }
                    if (itemsInShop_2Grade[k] == 2)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.green;
                    }
                    if (itemsInShop_2Grade[k] == 3)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.yellow;
                    }
                    // Grade 4 can be rolled only in shop 2, so only this loop handles red.
                    if (itemsInShop_2Grade[k] == 4)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.red;
                    }
                }
                else
                {
                    shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().text = itemsInShop_2[k].itemName;
                    if (itemsInShop_2[k].itemGrade == 0)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.white;

                    }
                    if (itemsInShop_2[k].itemGrade == 1)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.blue;
                    }
                    if (itemsInShop_2[k].itemGrade == 2)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.green;
                    }
                    if (itemsInShop_2[k].itemGrade == 3)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.yellow;
                    }
                    if (itemsInShop_2[k].itemGrade == 4)
                    {
                        shops.transform.GetChild(1).GetChild(2).GetChild(k).GetChild(0).GetComponent<Text>().color = Color.red;
                    }
                }

            }
        }
        else
        {
            // Opens shop 2's shortage panel.
            shops.transform.GetChild(1).GetChild(5).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs on a click on a shop 1 slot. It finds which of the twelve slot objects is the current
    /// UI selection, prices that slot and offers it in shop 1's confirm panel.
    /// </summary>
    public void ChoseWhat_1()
    {

        // jsN tells BuyIt which shop's slot, lists and currency to use.
        jsN = 1;
        // Before shop 1's first reroll the lists are empty and nothing happens.
        if (itemsInShop_1.Count > 0)
        {
            for (int m = 0; m < 12; m++)
            {
                // If no slot matches the selected object, slotInShop_1 keeps its previous value.
                if (EventSystem.current.currentSelectedGameObject == shops.transform.GetChild(0).GetChild(2).GetChild(m).gameObject)
                {
                    slotInShop_1 = m;
                }
            }
            if (itemsInShop_1[slotInShop_1].itemKind < 6)
            {
                
                // The price doubles the base after Qh and grade multipliers. Price 100, Qh 0,
                // grade 2 gives 100*(1+0+1.0) = 200, so it costs 400 money.
                buyPrice = (int)(2*Math.Floor(itemsInShop_1[slotInShop_1].itemPrice * (1+itemsInShop_1Qh[slotInShop_1]*0.2f+ itemsInShop_1Grade[slotInShop_1]*0.5f)));
            }
            else
            {
                buyPrice = itemsInShop_1[slotInShop_1].itemPrice * 2;
            }
            // A sold slot keeps its index and price, but no confirm panel opens for it.
            if (shops.transform.GetChild(0).GetChild(2).GetChild(slotInShop_1).GetChild(0).GetComponent<Text>().text != "已售")
            {
                shops.transform.GetChild(0).GetChild(6).GetChild(0).GetComponent<Text>().text = "花"+ buyPrice+"铜钱购买";
                shops.transform.GetChild(0).GetChild(6).gameObject.SetActive(true);
            }
            else
            {
                print("已售完");
            }
            // Only one confirm panel is shown at a time, so closing shop 2's keeps the pending
            // purchase matching jsN.
            shops.transform.GetChild(1).GetChild(6).gameObject.SetActive(false);
        }
        

    }

    /// <summary>
    /// Shop 2 counterpart of ChoseWhat_1. Prices are in gold and come out much lower than the base
    /// price.
    /// </summary>
    public void ChoseWhat_2()
    {

        jsN = 2;
        if (itemsInShop_2.Count > 0)
        {

            for (int m = 0; m < 12; m++)
            {
                if (EventSystem.current.currentSelectedGameObject == shops.transform.GetChild(1).GetChild(2).GetChild(m).gameObject)
                {
                    slotInShop_2 = m;
                }
            }
            if (itemsInShop_2[slotInShop_2].itemKind < 6)
            {                
                // Price 100, Qh 3, grade 3 gives 100*(1+0.6+1.5) = 310, and 310/20 = 15.5 floors
                // to 15 gold.
                buyPrice = (int)(Math.Floor(itemsInShop_2[slotInShop_2].itemPrice * (1 + itemsInShop_2Qh[slotInShop_2] * 0.2f + itemsInShop_2Grade[slotInShop_2] * 0.5f)/20));
            }
            else if (itemsInShop_2[slotInShop_2].itemName == "千血酒")
            {
                // This branch needs an exact name match. The division is on integers and
                // truncates, e.g. 1000/200 = 5 and 150/200 = 0.
                buyPrice = itemsInShop_2[slotInShop_2].itemPrice / 200;
            }
            else
            {
                // Other items cost a tenth of their price, truncated, e.g. 95 gives 9.
                buyPrice = itemsInShop_2[slotInShop_2].itemPrice / 10;
            }
            if (shops.transform.GetChild(1).GetChild(2).GetChild(slotInShop_2).GetChild(0).GetComponent<Text>().text != "已售")
            {
                shops.transform.GetChild(1).GetChild(6).GetChild(0).GetComponent<Text>().text = "花"+ buyPrice + "金元购买";
                shops.transform.GetChild(1).GetChild(6).gameObject.SetActive(true);
            }
            else
            {
                print("已售完");
            }
            shops.transform.GetChild(0).GetChild(6).gameObject.SetActive(false);
        }
        
    }

    /// <summary>
    /// Completes the purchase offered by the last ChoseWhat call. It reads jsN, buyPrice and that
    /// shop's slot index.
    /// </summary>
    public void BuyIt()
    {
        // The confirm panel stays open after a purchase, so a slot already marked 已售 is refused here.
        if ((jsN == 1 && shops.transform.GetChild(0).GetChild(2).GetChild(slotInShop_1).GetChild(0).GetComponent<Text>().text == "已售")
            || (jsN == 2 && shops.transform.GetChild(1).GetChild(2).GetChild(slotInShop_2).GetChild(0).GetComponent<Text>().text == "已售"))
        {
            print("已售完");
        }
        else if (jsN == 1 && playerData.money >= buyPrice)
        {
            playerData.money -= buyPrice;
            RefreshMoneyInShop();
            if (itemsInShop_1[slotInShop_1].itemKind < 6)
            {
                // The four bag lists are appended in the same order, so one index describes one
                // owned piece across them all. The stats come from the slot lists, not from the
                // shared Item.
                playerData.bagEquips.Add(itemsInShop_1[slotInShop_1]);
                playerData.bagEquipsGrade.Add(itemsInShop_1Grade[slotInShop_1]);
                playerData.bagEquipsWuxing.Add(itemsInShop_1Wuxing[slotInShop_1]);
                playerData.bagEquipsQh.Add(itemsInShop_1Qh[slotInShop_1]);
                shops.transform.GetChild(0).GetChild(2).GetChild(slotInShop_1).GetChild(0).GetComponent<Text>().text = "已售";
            }
            else
            {
                // Items of kind 6 or above go through AddItemToBag instead of the equipment lists.
                AddItemToBag(itemsInShop_1[slotInShop_1]);
                shops.transform.GetChild(0).GetChild(2).GetChild(slotInShop_1).GetChild(0).GetComponent<Text>().text = "已售";
            }
        }
        else if (jsN == 2 && playerData.gold >= buyPrice)
        {
            // Same as the shop 1 branch, but it spends gold and reads the shop 2 slot lists.
            playerData.gold -= buyPrice;
            RefreshMoneyInShop();
            if (itemsInShop_2[slotInShop_2].itemKind < 6)
            {
                playerData.bagEquips.Add(itemsInShop_2[slotInShop_2]);
                playerData.bagEquipsGrade.Add(itemsInShop_2Grade[slotInShop_2]);
                playerData.bagEquipsWuxing.Add(itemsInShop_2Wuxing[slotInShop_2]);
                playerData.bagEquipsQh.Add(itemsInShop_2Qh[slotInShop_2]);
                shops.transform.GetChild(1).GetChild(2).GetChild(slotInShop_2).GetChild(0).GetComponent<Text>().text = "已售";
            }
            else
            {
                AddItemToBag(itemsInShop_2[slotInShop_2]);
                shops.transform.GetChild(1).GetChild(2).GetChild(slotInShop_2).GetChild(0).GetComponent<Text>().text = "已售";
            }
        }
        else
        {
            // Opens the shortage panel under shops child 2. This also happens when jsN is neither
            // 1 nor 2.
            shops.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Flips the fight flag. StopFight below only clears it.
    /// </summary>
    public void ChangeFight()
    {
        isFighting = !isFighting;
    }

    public void ChangeFightJy()
    {
        isFightJy = !isFightJy;
    }

    public void StopFight()
    {

        isFighting = false;
    }

    public void StopJyFight()
    {

        isFightJy = false;
    }

    /// <summary>
    /// The message says the new limit applies after the current battle. eNumMax is read only when
    /// RefreshEnemy rolls the next group's size.
    /// </summary>
    public void SetEnemyNumMax_2()
    {
        eNumMax = 2;
        // The note is placed in front of the log text, so it shows above the older entries.
        fightingInfor.text = "\n\n\n<size=50><color=yellow>本次战斗结束后最大遇敌数量改为：</color><color=red>【" + eNumMax + "】</color></size>\n\n\n" + fightingInfor.text;
    }

    public void SetEnemyNumMax_5()
    {
        eNumMax = 5;
        fightingInfor.text = "\n\n\n<size=50><color=yellow>本次战斗结束后最大遇敌数量改为：</color><color=red>【" + eNumMax + "】</color></size>\n\n\n" + fightingInfor.text;
    }

    /// <summary>
    /// Builds a fresh enemy group for mapNum and resets the fight state around it. The new enemies
    /// are appended to enemys and enemyDatas at matching indexes.
    /// </summary>
    public void RefreshEnemy()
    {
        
            // Each drop table has seven entries, and maps share a table in bands of three, e.g.
            // maps 3–5 use items 7–13. A mapNum above 29 matches no branch and keeps the previous
            // dropItems.
            if (mapNum < 3)
            {
                dropItems = new Item[] { allItems.items[0], allItems.items[1], allItems.items[2], allItems.items[3], allItems.items[4], allItems.items[6], allItems.items[5], };
            }
            else if (mapNum < 6)
            {
                dropItems = new Item[] { allItems.items[7], allItems.items[8], allItems.items[9], allItems.items[10], allItems.items[11], allItems.items[13], allItems.items[12], };
            }
            else if (mapNum < 9)
            {
                dropItems = new Item[] { allItems.items[14], allItems.items[15], allItems.items[16], allItems.items[17], allItems.items[18], allItems.items[20], allItems.items[19], };
            }
            else if (mapNum < 12)
            {
                dropItems = new Item[] { allItems.items[21], allItems.items[22], allItems.items[23], allItems.items[24], allItems.items[25], allItems.items[27], allItems.items[26], };
            }
            else if (mapNum < 15)
            {
                dropItems = new Item[] { allItems.items[28], allItems.items[29], allItems.items[30], allItems.items[31], allItems.items[32], allItems.items[34], allItems.items[33], };
            }
            else if (mapNum < 18)
            {
                dropItems = new Item[] { allItems.items[35], allItems.items[36], allItems.items[37], allItems.items[38], allItems.items[39], allItems.items[41], allItems.items[40], };
            }
            else if (mapNum < 21)
            {
                dropItems = new Item[] { allItems.items[42], allItems.items[43], allItems.items[44], allItems.items[45], allItems.items[46], allItems.items[48], allItems.items[47], };
            }
            else if (mapNum < 24)
            {
                dropItems = new Item[] { allItems.items[49], allItems.items[50], allItems.items[51], allItems.items[52], allItems.items[53], allItems.items[55], allItems.items[54], };
            }
            else if (mapNum < 27)
            {
                dropItems = new Item[] { allItems.items[56], allItems.items[57], allItems.items[58], allItems.items[59], allItems.items[60], allItems.items[62], allItems.items[61], };
            }
            else if (mapNum == 27)
            {
                // Maps 27 to 29 repeat their own entries in the first six places and put item 70
                // last.
                dropItems = new Item[] { allItems.items[63], allItems.items[64], allItems.items[63], allItems.items[64], allItems.items[63], allItems.items[64], allItems.items[70], };
            }
            else if (mapNum == 28)
            {
                dropItems = new Item[] { allItems.items[65], allItems.items[66], allItems.items[65], allItems.items[66], allItems.items[65], allItems.items[66], allItems.items[70], };
            }
            else if (mapNum == 29)
            {
                dropItems = new Item[] { allItems.items[67], allItems.items[68], allItems.items[69], allItems.items[67], allItems.items[68], allItems.items[69], allItems.items[70], };
            }
            // These checks run after the band choice. They replace entries 1–4 on the last map of
            // three bands (8, 17, 26) and keep that band's first and last two entries.
            if (mapNum == 8)
            {
                dropItems = new Item[] { allItems.items[14], allItems.items[71], allItems.items[72], allItems.items[73], allItems.items[74], allItems.items[20], allItems.items[19], };
            }
            if (mapNum == 17)
            {
                dropItems = new Item[] { allItems.items[35], allItems.items[75], allItems.items[76], allItems.items[77], allItems.items[78], allItems.items[41], allItems.items[40], };
            }
            if (mapNum == 26)
            {
                dropItems = new Item[] { allItems.items[56], allItems.items[79], allItems.items[80], allItems.items[81], allItems.items[82], allItems.items[62], allItems.items[61], };
            }


        if (enemyPanel.transform.childCount > 0)
        {
            // Unity's Destroy takes effect at the end of the frame, so childCount stays stable and
            // indexing by m reaches every child.
            for (int m = 0; m < enemyPanel.transform.childCount; m++)
            {
                Destroy(enemyPanel.transform.GetChild(m).gameObject);
            }
        }
        if (enemyJyPanel.transform.childCount > 0)
        {
            for (int m = 0; m < enemyJyPanel.transform.childCount; m++)
            {
                Destroy(enemyJyPanel.transform.GetChild(m).gameObject);
            }
        }
        // Turn counter, summed experience and win flag start over, because enemysExp is re-summed
        // below as enemies are made.
        fightTurn = 1;
        enemysExp = 0;
        isWin = false;
        playerData.isNoRecover = false;
        playertext.transform.GetChild(5).gameObject.SetActive(false);
        playertextJy.transform.GetChild(5).gameObject.SetActive(false);
        KuileiToFight();
        // The player starts each fight at full hp, ProNums[1], with the bar at 1 and the second
        // slider at 0.
        playerData.hp = playerData.ProNums[1];
        playertext.transform.GetChild(0).GetComponent<Slider>().value = 1;
        playertext.transform.GetChild(1).GetComponent<Text>().text = playerData.hp.ToString() + "/" + playerData.ProNums[1];
        playertext.transform.GetChild(2).GetComponent<Slider>().value = 0;
        fightingInfor.text = "<color=blue>============战斗即将开始============</color>";
        enemyDatas.Clear();
        enemys.Clear();
        // Random.Range(1, eNumMax + 1) yields 1 to eNumMax. enemyNamePrefixes must have at least eNumMax
        // names.
        eNum = UnityEngine.Random.Range(1, eNumMax + 1);
        eNumNow = eNum;
        // All stats are built first into this list, then copied over in the second loop while the
        // UI objects are made.
        List<EnemyData> enemyData_0 = new List<EnemyData>();
        for (int m = 0; m < eNum; m++)
        {
            EnemyData enemyData = new EnemyData();
            enemyData.eTime = 0;
            enemyData.crtUp = 2;
            // Evasion gains 1 for every four maps, e.g. map 7 gives 5 + 1 = 6.
            enemyData.evasionRate = 5+Mathf.Floor(mapNum/4);
            enemyData.hitRate = 100;
            enemyData.GetDrops(dropItems);
            float hpUp = 2.7f;
            float atkUp = 2.5f;
            float defUp = 2.3f;
            enemyData.hp = 20;
            enemyData.atk = 10;
            enemyData.def = 10;
            // The base stats of 20/10/10 are scaled once per full band of three maps. Map 7 scales
            // twice: hp 20*2.7*2.7 = 145.8, atk 62.5, def 52.9.
            for (int n = 0; n < Mathf.Floor(mapNum / 3); n++)
            {
                enemyData.hp = enemyData.hp * hpUp;
                enemyData.atk = enemyData.atk * atkUp;
                enemyData.def = enemyData.def * defUp;
            }
            // Maps above 26 get boss stats. The band's final tier gets 1, 1.4 or 1.8 times by
            // mapNum % 3, and hp a further 1.5 times.
            if (mapNum > 26)
            {
                enemyData.dropRates = new float[] { lpDropRate, lpDropRate, lpDropRate, lpDropRate, lpDropRate, lpDropRate, 3, };
                enemyData.hp = Mathf.Floor((1 + 0.4f * (mapNum % 3)) * enemyData.hp*1.5f);
                enemyData.atk = Mathf.Floor((1 + 0.4f * (mapNum % 3)) * enemyData.atk);
                enemyData.def = Mathf.Floor((1 + 0.4f * (mapNum % 3)) * enemyData.def);
                enemyData.hpMax = enemyData.hp;
                enemyData.crt = 50;
                enemyData.speed = 70;
                // Attack interval falls as speed rises. Bosses use a fixed speed of 70, and normal
                // enemies use 15 + mapNum, e.g. 22 on map 7.
                enemyData.eAtkTime = length / enemyData.speed;
                enemyData.exp = mapNum * 30;
                if (mapNum == 27)
                {
                    // The three resistance stats rise with each boss map: 20/30/40 for noHitBack
                    // and 30/50/70 for the other two.
                    enemyData.noHitBack = 20;
                    enemyData.noPosion = 30;
                    enemyData.noFanTan = 30;
                }
                if (mapNum == 28)
                {
                    enemyData.noHitBack = 30;
                    enemyData.noPosion = 50;
                    enemyData.noFanTan = 50;
                }
                if (mapNum == 29)
                {
                    enemyData.noHitBack = 40;
                    enemyData.noPosion = 70;
                    enemyData.noFanTan = 70;
                }
            }
            else
            {
                // Normal tables give 80 to entry 5 and 1 to entry 6, and entries 0–4 fall with
                // band and rise within it. Map 7 gives 50 - 6 + 2 = 46.
                enemyData.dropRates = new float[] { 50, 50, 50, 50, 50, 80, 1, };
                for (int p = 0; p < 5; p++)
                {
                    enemyData.dropRates[p] = 50 - 3 * Mathf.Floor(mapNum / 3) + 2 * (mapNum % 3);
                }
                // Stats rise 30% per step within a band and are floored. Map 7 has a factor of
                // 1.3, giving hp 189, atk 81 and def 68, with crt 12 and exp 24.
                enemyData.hp = Mathf.Floor((1+0.3f*(mapNum%3)) * enemyData.hp);
                enemyData.atk = Mathf.Floor((1+0.3f*(mapNum%3)) * enemyData.atk);
                enemyData.def = Mathf.Floor((1+0.3f*(mapNum%3)) * enemyData.def);
                enemyData.hpMax = enemyData.hp;
                enemyData.speed = 15 + mapNum;
                enemyData.crt = 5 + mapNum;
                enemyData.exp = 10 + mapNum * 2;
                enemyData.eAtkTime = length / enemyData.speed;
            }
            enemyData_0.Add(enemyData);
        }
        // Each enemy gets a prefab instance at the same index as its data. enemyNamePrefixes[m]
        // tells apart enemies that share a name.
        for (int m = 0; m < eNum; m++)
        {
            GameObject enemy = Instantiate(enemytext);
            enemys.Add(enemy);
            enemyDatas.Add(enemyData_0[m]);
            if (mapNum < 27)
            {
                // Ranged normal enemies have name index 2, with a hit range of 2. Indexes 1, 3 and
                // 4 add one on-hit rate equal to floor(mapNum / 2), e.g. 3 on map 7.
                int nameIndex = UnityEngine.Random.Range(0, 5);
                enemyDatas[m].ename = enemyNames[nameIndex] + "lv" + (mapNum + 1) + "【" + enemyNamePrefixes[m] + "】";
                if (nameIndex == 2)
                {
                    enemyDatas[m].hitRange = 2;
                }
                else
                {
                    enemyDatas[m].hitRange = 1;
                }
                if (nameIndex == 4)
                {
                    enemyDatas[m].noRecoverRate = Mathf.Floor(mapNum / 2);
                }
                if (nameIndex == 3)
                {
                    enemyDatas[m].beatBackRate = Mathf.Floor(mapNum / 2);
                }
                if (nameIndex == 1)
                {
                    enemyDatas[m].fanTan = Mathf.Floor(mapNum / 2);
                }
            }
            else
            {
                // Boss index 1 has a hit range of 3. Indexes 0 and 2 add a rate equal to mapNum
                // itself.
                int bossIndex = UnityEngine.Random.Range(0, 3);
                enemyDatas[m].ename = enemyBossNames[bossIndex] + "lv" + (mapNum + 1) + "【" + enemyNamePrefixes[m] + "】";
                if (bossIndex == 1)
                {
                    enemyDatas[m].hitRange = 3;
                }
                else
                {
                    enemyDatas[m].hitRange = 1;
                }
                if (bossIndex == 0)
                {
                    enemyDatas[m].beatBackRate = mapNum;
                }
                if (bossIndex == 2)
                {
                    enemyDatas[m].noRecoverRate = mapNum;
                }

            }
            enemys[m].transform.SetParent(enemyPanel.transform);
            // Bars start full and the second slider starts empty. The label shows hp/hpMax, which
            // are equal at this point.
            enemys[m].transform.GetChild(0).GetComponent<Slider>().value = 1;
            enemys[m].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[m].hp.ToString() + "/" + enemyDatas[m].hpMax.ToString();
            enemys[m].transform.GetChild(2).GetComponent<Slider>().value = 0;
            enemys[m].transform.GetChild(5).GetComponent<Text>().text = enemyDatas[m].ename;
            // The group's total experience is summed here, and it is the only place enemysExp
            // grows after the reset above.
            enemysExp = enemysExp + enemyDatas[m].exp;


        }

    }

    /// <summary>
    /// Records which trial cell the current UI selection is, as a building type flag plus tower
    /// index tN and cell index cN. If nothing matches, all three flags are false and tN and cN keep
    /// their old values.
    /// </summary>
    public void WhichJy()
    {
        isWxzt = false;
        isJbg = false;
        isMrx = false;
        // Five towers under wuxingzhitas, each with nine cells under child 1. The break only
        // leaves the inner loop, but one selected object can match at most one cell.
        for (int m = 0; m < 5; m++)
        {
            for (int n = 0; n < 9; n++)
            {
                if (wuxingzhitas.transform.GetChild(m).GetChild(1).GetChild(n).gameObject == EventSystem.current.currentSelectedGameObject)
                {
                    tN = m;
                    cN = n;
                    isWxzt = true;
                    break;
                }

            }
        }
        // jubaoges and murenxiangs are searched only at their first child, so tN is 0 when either
        // matches.
        for (int m = 0; m < 1; m++)
        {
            for (int n = 0; n < 9; n++)
            {
                if (jubaoges.transform.GetChild(m).GetChild(1).GetChild(n).gameObject == EventSystem.current.currentSelectedGameObject)
                {
                    tN = m;
                    cN = n;
                    isJbg = true;
                    break;
                }

            }
        }
        for (int m = 0; m < 1; m++)
        {
            for (int n = 0; n < 9; n++)
            {
                if (murenxiangs.transform.GetChild(m).GetChild(1).GetChild(n).gameObject == EventSystem.current.currentSelectedGameObject)
                {
                    tN = m;
                    cN = n;
                    isMrx = true;
                    break;
                }

            }
        }
    }

    public void LeaveJy()
    {
        // A pending next fight would find no trial to build.
        CancelInvoke("RefreshJyEnemy");
        // The flags are cleared so no trial stays selected after leaving.
        isWxzt = false;
        isJbg = false;
        isMrx = false;
    }
}
