/*
 * Runs the inventory screens of FightingManager: the item bag, the equipment bag, the storage list
 * and the six worn-equipment slots. A click handler records the clicked grid's position in
 * gridIndex (or equipSlot for worn slots) and its source list in bagName. Later buttons read those
 * fields to move, wear, take off or sell that entry, so a grid click must come before them.
 * Equipment is kept as four parallel lists per place (item, grade, qh, wuxing) that are always
 * added to and removed from together at the same index. Bag items use two parallel lists (item,
 * amount). New equipment gets random qh, grade and wuxing, and sales pay money or gold scaled by
 * ProNums[18].
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Excel;
using UnityEngine.EventSystems;

public partial class FightingManager : MonoBehaviour
{

    /// <summary>
    /// Shows the clicked item-bag stack in the shared itemShow panel. It sets gridIndex, bagName
    /// and itemToBeSell, which SellSlider and SellButtonOnClick read afterwards.
    /// </summary>
    public void ItemGridOnClick()
    {
        itemToBeSell = null;
        // If no grid matches the selected object, gridIndex and bagName keep their values from the last
        // click.
        for (int i = 0; i < bagItemGrids.Count; i++)
        {
            if (bagItemGrids[i] == EventSystem.current.currentSelectedGameObject)
            {
                gridIndex = i;
                bagName = "itemBag";
            }
        }
        // itemToBeSell keeps a reference to the chosen stack, so SellButtonOnClick can still read
        // its price after the stack has been removed from the lists.
        itemToBeSell = playerData.bagItems[gridIndex];
        // The amount to sell is worked out for this stack, as the slider does.
        SellSlider();

        itemShow.SetActive(true);

        // itemShow is shared with EquipGridOnClick, which turns children 2 and 5 back on. Plain
        // items hide them, so the panel must be reset on every click.
        itemShow.transform.GetChild(2).gameObject.SetActive(false);
        itemShow.transform.GetChild(5).gameObject.SetActive(false);
        // The label lists name, kind, level, description, the count from bagItemsAmounts at the
        // same index, and the unit price. The unit price is not multiplied by the count.
        itemShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text =
            "【" + itemToBeSell.itemName + "】" + "\n"
            + "\n" + "物品类型：" + itemToBeSell.ItemKind()
            + "\n" + "物品等级：" + itemToBeSell.itemLevel.ToString()
            + "\n" + "物品简介：" + itemToBeSell.itemInfor
            + "\n" + "物品数量：" + playerData.bagItemsAmounts[gridIndex].ToString()
            + "\n" + "物品价格：" + itemToBeSell.itemPrice.ToString()
            + "\n";

        // Grades 0 to 4 map to white, blue, green, yellow and red. Any other grade falls through
        // and stays gray.
        Color itemTxtColorGrade = Color.gray;
        if (playerData.bagItems[gridIndex].itemGrade == 0)
        {
            itemTxtColorGrade = Color.white;
        }
        else if (playerData.bagItems[gridIndex].itemGrade == 1)
        {
            itemTxtColorGrade = Color.blue;
        }
        else if (playerData.bagItems[gridIndex].itemGrade == 2)
        {
            itemTxtColorGrade = Color.green;
        }
        else if (playerData.bagItems[gridIndex].itemGrade == 3)
        {
            itemTxtColorGrade = Color.yellow;
        }
        else if (playerData.bagItems[gridIndex].itemGrade == 4)
        {
            itemTxtColorGrade = Color.red;
        }
        itemShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().color = itemTxtColorGrade;
    }

    /// <summary>
    /// Shows the clicked storage entry in equipInCkShow and sets bagName to "ck", which QcEquip
    /// requires before it moves the entry back to the bag.
    /// </summary>
    public void CkGridOnClick()
    {
        itemToBeSell = null;
        for (int i = 0; i < ckEquipGrids.Count; i++)
        {
            if (ckEquipGrids[i] == EventSystem.current.currentSelectedGameObject)
            {
                gridIndex = i;
                bagName = "ck";
            }
        }
        itemToBeSell = playerData.ckEquips[gridIndex];

        equipInCkShow.SetActive(true);

        // The shown stat is floor(itemProNum × (1 + GetQhUp(qh) + grade × 0.25)). For example,
        // with itemProNum 40, a GetQhUp result of 0.1 and grade 2, this is floor(40 × 1.6) = 64.
        float nProNum = Mathf.Floor(itemToBeSell.itemProNum * (1 + GetQhUp(playerData.ckEquipsQh[gridIndex]) + playerData.ckEquipsGrade[gridIndex] * 0.25f));
        // The price uses double the qh bonus and 0.5 per grade. With price 100, a GetQhUp result
        // of 0.1 and grade 2, this is floor(100 × (1 + 0.2 + 1.0)) = 220. SellButtonOnClick and
        // SellAllEquips use the same formula.
        float nnPrice = Mathf.Floor(itemToBeSell.itemPrice * (1 + GetQhUp(playerData.ckEquipsQh[gridIndex]) * 2f + playerData.ckEquipsGrade[gridIndex] * 0.5f));
        equipInCkShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text =
            "【" + itemToBeSell.itemName + "  + " + playerData.ckEquipsQh[gridIndex].ToString() + " 】" +
            "\n" + "\n" + "装备类别：" + itemToBeSell.ItemKind() +
            "\n" + "装备等级：" + itemToBeSell.itemLevel.ToString() +
            "\n" + "装备品级：" + itemToBeSell.ItemGrade(playerData.ckEquipsGrade[gridIndex]) +
            "\n" + "装备五行：" + itemToBeSell.ItemWuxing(playerData.ckEquipsWuxing[gridIndex]) +
            "\n" + "装备简介：" + itemToBeSell.itemInfor +
            "\n" + "==================" +
            "\n" + "装备属性：" + proNames[itemToBeSell.itemProKind] + "  +" + (nProNum).ToString() +
            "\n" + "==================" +
            "\n" + "装备价格：" + (nnPrice).ToString() +
            "\n";

        // The grade-to-color mapping is the same as in the other click handlers. Grades outside 0
        // to 4 are shown in gray.
        Color equipTxtColorGrade = Color.gray;
        if (playerData.ckEquipsGrade[gridIndex] == 0)
        {
            equipTxtColorGrade = Color.white;
        }
        else if (playerData.ckEquipsGrade[gridIndex] == 1)
        {
            equipTxtColorGrade = Color.blue;
        }
        else if (playerData.ckEquipsGrade[gridIndex] == 2)
        {
            equipTxtColorGrade = Color.green;
        }
        else if (playerData.ckEquipsGrade[gridIndex] == 3)
        {
            equipTxtColorGrade = Color.yellow;
        }
        else if (playerData.ckEquipsGrade[gridIndex] == 4)
        {
            equipTxtColorGrade = Color.red;
        }

        equipInCkShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().color = equipTxtColorGrade;
    }

    /// <summary>
    /// Shows the clicked equipment-bag entry in itemShow and sets bagName to "equipBag". CrEquip,
    /// PutOnEquipOnClick and the equipment branch of SellButtonOnClick all act on that entry.
    /// </summary>
    public void EquipGridOnClick()
    {
        itemToBeSell = null;
        for (int i = 0; i < bagEquipGrids.Count; i++)
        {
            if (bagEquipGrids[i] == EventSystem.current.currentSelectedGameObject)
            {
                gridIndex = i;
                bagName = "equipBag";
            }
        }
        itemToBeSell = playerData.bagEquips[gridIndex];

        itemShow.SetActive(true);
        // These two children were hidden by ItemGridOnClick and are turned back on for equipment.
        itemShow.transform.GetChild(2).gameObject.SetActive(true);
        itemShow.transform.GetChild(5).gameObject.SetActive(true);

        // The stat and price use the same formulas as the storage view, but read the bag's qh and
        // grade lists at gridIndex.
        float nProNum = Mathf.Floor(itemToBeSell.itemProNum * (1 + GetQhUp(playerData.bagEquipsQh[gridIndex]) + playerData.bagEquipsGrade[gridIndex] * 0.25f));
        float nnPrice = Mathf.Floor(itemToBeSell.itemPrice * (1 + GetQhUp(playerData.bagEquipsQh[gridIndex]) * 2f + playerData.bagEquipsGrade[gridIndex] * 0.5f));
        itemShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text =
            "【" + itemToBeSell.itemName + "  + " + playerData.bagEquipsQh[gridIndex].ToString() + " 】" +
            "\n" + "\n" + "装备类别：" + itemToBeSell.ItemKind() +
            "\n" + "装备等级：" + itemToBeSell.itemLevel.ToString() +
            "\n" + "装备品级：" + itemToBeSell.ItemGrade(playerData.bagEquipsGrade[gridIndex]) +
            "\n" + "装备五行：" + itemToBeSell.ItemWuxing(playerData.bagEquipsWuxing[gridIndex]) +
            "\n" + "装备简介：" + itemToBeSell.itemInfor +
            "\n" + "==================" +
            "\n" + "装备属性：" + proNames[itemToBeSell.itemProKind] + "  +" + (nProNum).ToString() +
            "\n" + "==================" +
            "\n" + "装备价格：" + (nnPrice).ToString() +
            "\n";

        Color colorGrade = Color.gray;
        if (playerData.bagEquipsGrade[gridIndex] == 0)
        {
            colorGrade = Color.white;
        }
        else if (playerData.bagEquipsGrade[gridIndex] == 1)
        {
            colorGrade = Color.blue;
        }
        else if (playerData.bagEquipsGrade[gridIndex] == 2)
        {
            colorGrade = Color.green;
        }
        else if (playerData.bagEquipsGrade[gridIndex] == 3)
        {
            colorGrade = Color.yellow;
        }
        else if (playerData.bagEquipsGrade[gridIndex] == 4)
        {
            colorGrade = Color.red;
        }
        itemShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().color = colorGrade;
    }

    /// <summary>
    /// Moves the selected equipment-bag entry to the end of the storage lists. It does nothing
    /// unless the last grid click came from the equipment bag.
    /// </summary>
    public void CrEquip()
    {
        if (bagName == "equipBag")
        {
            // Copy all four parallel entries before RemoveAt. Appending to the storage lists does
            // not shift index gridIndex in the bag lists.
            playerData.ckEquips.Add(playerData.bagEquips[gridIndex]);
            playerData.ckEquipsGrade.Add(playerData.bagEquipsGrade[gridIndex]);
            playerData.ckEquipsQh.Add(playerData.bagEquipsQh[gridIndex]);
            playerData.ckEquipsWuxing.Add(playerData.bagEquipsWuxing[gridIndex]);
            // All four RemoveAt calls must use the same index, or the grade, qh and wuxing lists
            // would stop lining up with bagEquips.
            playerData.bagEquips.RemoveAt(gridIndex);
            playerData.bagEquipsGrade.RemoveAt(gridIndex);
            playerData.bagEquipsQh.RemoveAt(gridIndex);
            playerData.bagEquipsWuxing.RemoveAt(gridIndex);
            RefreshBag();
        }
    }
    /// <summary>
    /// The reverse of CrEquip. It moves the selected storage entry to the end of the bag lists, but
    /// only after a storage grid click.
    /// </summary>
    public void QcEquip()
    {
        if (bagName == "ck")
        {
            playerData.bagEquips.Add(playerData.ckEquips[gridIndex]);
            playerData.bagEquipsGrade.Add(playerData.ckEquipsGrade[gridIndex]);
            playerData.bagEquipsQh.Add(playerData.ckEquipsQh[gridIndex]);
            playerData.bagEquipsWuxing.Add(playerData.ckEquipsWuxing[gridIndex]);
            // The entries are copied to the bag first, then removed from all four storage lists at
            // the same index, keeping them parallel.
            playerData.ckEquips.RemoveAt(gridIndex);
            playerData.ckEquipsGrade.RemoveAt(gridIndex);
            playerData.ckEquipsQh.RemoveAt(gridIndex);
            playerData.ckEquipsWuxing.RemoveAt(gridIndex);
            RefreshBag();
        }
    }

    /// <summary>
    /// Wears the selected bag equipment. The slot index is taken from the item's kind, so the
    /// equips, equipsGrade, equipsQh and equipsWuxing arrays must have an entry at that index.
    /// </summary>
    public void PutOnEquipOnClick()
    {
        //穿上在装备背包中选中的装备（EquipGridOnClick），装备栏序号为装备种类0-5
        if (bagName == "equipBag")
        {
            // s selects the worn slot. A worn item already in that slot is swapped back into the
            // bag rather than lost.
            int s = playerData.bagEquips[gridIndex].itemKind;
            //该装备栏已有装备，先卸回背包（添加在背包末尾，不影响序号gridIndex）
            if (playerData.equips[s] != null)
            {
                playerData.bagEquips.Add(playerData.equips[s]);
                playerData.bagEquipsGrade.Add(playerData.equipsGrade[s]);
                playerData.bagEquipsQh.Add(playerData.equipsQh[s]);
                playerData.bagEquipsWuxing.Add(playerData.equipsWuxing[s]);
            }
            //穿上装备
            playerData.equips[s] = playerData.bagEquips[gridIndex];
            playerData.equipsGrade[s] = playerData.bagEquipsGrade[gridIndex];
            playerData.equipsQh[s] = playerData.bagEquipsQh[gridIndex];
            playerData.equipsWuxing[s] = playerData.bagEquipsWuxing[gridIndex];
            playerData.bagEquips.RemoveAt(gridIndex);
            playerData.bagEquipsGrade.RemoveAt(gridIndex);
            playerData.bagEquipsQh.RemoveAt(gridIndex);
            playerData.bagEquipsWuxing.RemoveAt(gridIndex);

            // The bag is refreshed first. GetEquipsInData then redraws all six slot labels and
            // calls AllPros, so stats include the new item.
            RefreshBag();

            //刷新装备栏和属性
            GetEquipsInData();
        }
    }

    /// <summary>
    /// Takes off the worn item in the slot last chosen through Get_k and appends it, with its
    /// grade, qh and wuxing, to the end of the bag lists.
    /// </summary>
    public void TakeOffEquipOnClick()
    {
        // The label text "无" is the marker for an empty slot. Any other label text is treated as
        // worn equipment at index equipSlot.
        if (equipsShow.transform.GetChild(equipSlot).GetChild(0).GetComponent<Text>().text != "无")
        {
            playerData.bagEquips.Add(playerData.equips[equipSlot]);
            playerData.bagEquipsGrade.Add(playerData.equipsGrade[equipSlot]);
            playerData.bagEquipsQh.Add(playerData.equipsQh[equipSlot]);
            playerData.bagEquipsWuxing.Add(playerData.equipsWuxing[equipSlot]);
            // Only the item reference is cleared. The slot's grade, qh and wuxing entries stay
            // until the next put-on overwrites them, and GetEquipsInData checks only equips for
            // null.
            playerData.equips[equipSlot] = null;

            RefreshBag();

            // The slot label is set to the empty marker directly instead of calling
            // GetEquipsInData. AllPros is then called to recompute stats without the item.
            equipsShow.transform.GetChild(equipSlot).GetChild(0).GetComponent<Text>().text = "无";
            equipsShow.transform.GetChild(equipSlot).GetChild(0).GetComponent<Text>().color = Color.white;

            AllPros();
        }
        else
        {
            // An empty slot changes nothing and only logs a message.
            print("此装备栏为空，没有卸下装备");
        }
    }
    /// <summary>
    /// Handles a click on a worn slot. It sets equipSlot, which TakeOffEquipOnClick uses, and fills
    /// the equipShow panel.
    /// </summary>
    public void Get_k()
    {
        // The loop covers the six equipment slots under equipsShow. If none is the selected
        // object, equipSlot keeps its previous value.
        for (int i = 0; i < 6; i++)
        {
            if (equipsShow.transform.GetChild(i).gameObject == EventSystem.current.currentSelectedGameObject)
            {
                equipSlot = i;
            }
        }
        // The panel opens in both cases. Its content depends on whether the slot label shows the
        // empty marker.
        equipShow.SetActive(true);

        if (equipsShow.transform.GetChild(equipSlot).GetChild(0).GetComponent<Text>().text != "无")
        {
            // The label text decides the branch, so the label and playerData.equips must agree.
            // GetEquipsInData and TakeOffEquipOnClick keep them in step.
            Item equip = playerData.equips[equipSlot];

            equipShow.transform.GetChild(2).gameObject.SetActive(true);
            // These are the same stat and price formulas as the bag views, using the worn lists at
            // equipSlot.
            float nProNum = Mathf.Floor(equip.itemProNum * (1 + GetQhUp(playerData.equipsQh[equipSlot]) + playerData.equipsGrade[equipSlot] * 0.25f));
            float nnPrice = Mathf.Floor(equip.itemPrice * (1 + GetQhUp(playerData.equipsQh[equipSlot]) * 2f + playerData.equipsGrade[equipSlot] * 0.5f));
            equipShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text =
                "【" + equip.itemName + "  + " + playerData.equipsQh[equipSlot].ToString() + " 】" +
                "\n" + "\n" + "装备类别：" + equip.ItemKind() +
                "\n" + "装备等级：" + equip.itemLevel.ToString() +
                "\n" + "装备品级：" + playerData.equips[equipSlot].ItemGrade(playerData.equipsGrade[equipSlot]) +
                "\n" + "装备五行：" + equip.ItemWuxing(playerData.equipsWuxing[equipSlot]) +
                "\n" + "装备简介：" + equip.itemInfor +
                "\n" + "==================" +
                "\n" + "装备属性：" + proNames[equip.itemProKind] + "  +" + (nProNum).ToString() +
                "\n" + "==================" +
                "\n" + "装备价格：" + (nnPrice).ToString() +
                "\n";

            Color colorGrade = Color.gray;
            if (playerData.equipsGrade[equipSlot] == 0)
            {
                colorGrade = Color.white;
            }
            else if (playerData.equipsGrade[equipSlot] == 1)
            {
                colorGrade = Color.blue;
            }
            else if (playerData.equipsGrade[equipSlot] == 2)
            {
                colorGrade = Color.green;
            }
            else if (playerData.equipsGrade[equipSlot] == 3)
            {
                colorGrade = Color.yellow;
            }
            else if (playerData.equipsGrade[equipSlot] == 4)
            {
                colorGrade = Color.red;
            }
            equipShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().color = colorGrade;
        }
        else
        {
            // For an empty slot, child 2 is hidden and the text uses rich-text color tags instead
            // of setting the Text color.
            equipShow.transform.GetChild(2).gameObject.SetActive(false);
            equipShow.transform.GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text =
                "<color=white>" + "此装备栏没有装备，到背包选一个装备上吧！" + "</color>";
        }
    }

    //从储存的数据中获取装备，显示到装备栏，空栏显示“无”，并刷新属性
    public void GetEquipsInData()
    {
        // Each of the six slots is redrawn from playerData. A filled slot shows the name and
        // "+qh", and a null slot shows the empty-slot marker.
        for (int i = 0; i < 6; i++)
        {
            // In the switch below, grades outside 0 to 4 match no case, so the label keeps
            // whatever color it had before.
            if (playerData.equips[i] != null)
            {
                equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = playerData.equips[i].itemName + " +" + playerData.equipsQh[i].ToString();
                switch (playerData.equipsGrade[i])       //0灰(白)  1蓝  2绿  3黄  4红
                {
                    case 0:
                        equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.white;
                        break;
                    case 1:
                        equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.blue;
                        break;
                    case 2:
                        equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.green;
                        break;
                    case 3:
                        equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.yellow;
                        break;
                    case 4:
                        equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.red;
                        break;
                }
            }
            else
            {
                equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = "无";
                equipsShow.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.white;
            }
        }
        //刷新属性
        AllPros();
    }

    /// <summary>
    /// Adds a new item to the bag. Kinds below 7 go into the four equipment lists, with random qh,
    /// grade and wuxing rolled here. Other kinds stack by name in bagItems and bagItemsAmounts.
    /// </summary>
    public void AddItemToBag(Item item)
    {
        bool isEquipment = false;
        if (item.itemKind < 7)
        {
            isEquipment = true;
        }
        bool isInBag = false;
        int index = 0;
        if (isEquipment)
        {
            // The item is appended first, and its qh, grade and wuxing are appended to the three
            // parallel lists later in this call. All four therefore end up at the same index.
            playerData.bagEquips.Add(item);

            // Random.Range with ints excludes 100000, so qhRand is 0 to 99999. The odds per 100000
            // rolls are: qh 10 = 1, 9 = 2, 8 = 4, 7 = 8, 6 = 16, 5 = 32, 4 = 100, 3 = 1000, 2 =
            // 3000, 1 = 6000, and the remaining 89837 give qh 0.
            int qhRand = UnityEngine.Random.Range(0, 100000);
            if (qhRand > 99998)
            {
                item.itemQh = 10;
            }
            else if (qhRand > 99996)
            {
                item.itemQh = 9;
            }
            else if (qhRand > 99992)
            {
                item.itemQh = 8;
            }
            else if (qhRand > 99984)
            {
                item.itemQh = 7;
            }
            else if (qhRand > 99968)
            {
                item.itemQh = 6;
            }
            else if (qhRand > 99936)
            {
                item.itemQh = 5;
            }
            else if (qhRand > 99836)
            {
                item.itemQh = 4;
            }
            else if (qhRand > 98836)
            {
                item.itemQh = 3;
            }
            else if (qhRand > 95836)
            {
                item.itemQh = 2;
            }
            else if (qhRand > 89836)
            {
                item.itemQh = 1;
            }
            else
            {
                item.itemQh = 0;
            }

            playerData.bagEquipsQh.Add(item.itemQh);
            // Both rolls are 0 to 999. Which table applies depends on isWxzt, then isJbg, then
            // !isMrx. If isMrx is true and the other two flags are false, grade and wuxing are
            // left as the item already holds them.
            int randGrade = UnityEngine.Random.Range(0, 1000);
            int randWx = UnityEngine.Random.Range(0, 1000);
            if (isWxzt)
            {
                // Each tN from 0 to 4 uses the same grade table. Only the wuxing table changes,
                // moving the 25% share to a different value. Any other tN assigns neither grade
                // nor wuxing.
                if (tN == 0)
                {
                    // Grade odds for this table: 949 < roll gives 4 (5%), 810–949 gives 3 (14%),
                    // 560–809 gives 2 (25%), 280–559 gives 1 (28%), and 0–279 gives 0 (28%).
                    if (randGrade > 949)
                    {
                        item.itemGrade = 4;
                    }
                    else if (randGrade > 809)
                    {
                        item.itemGrade = 3;
                    }
                    else if (randGrade > 559)
                    {
                        item.itemGrade = 2;
                    }
                    else if (randGrade > 279)
                    {
                        item.itemGrade = 1;
                    }
                    else
                    {
                        item.itemGrade = 0;
                    }

                    // For tN 0, wuxing 5, 4, 3 and 2 each take 20 rolls (2%), wuxing 1 takes
                    // 670–919 (25%), and 0–669 gives 0 (67%).
                    if (randWx > 979)
                    {
                        item.itemWuxing = 5;
                    }
                    else if (randWx > 959)
                    {
                        item.itemWuxing = 4;
                    }
                    else if (randWx > 939)
                    {
                        item.itemWuxing = 3;
                    }
                    else if (randWx > 919)
                    {
                        item.itemWuxing = 2;
                    }
                    else if (randWx > 669)
                    {
                        item.itemWuxing = 1;
                    }
                    else
                    {
                        item.itemWuxing = 0;
                    }
                }
                else if (tN == 1)
                {
                    if (randGrade > 949)
                    {
                        item.itemGrade = 4;
                    }
                    else if (randGrade > 809)
                    {
                        item.itemGrade = 3;
                    }
                    else if (randGrade > 559)
                    {
                        item.itemGrade = 2;
                    }
                    else if (randGrade > 279)
                    {
                        item.itemGrade = 1;
                    }
                    else
                    {
                        item.itemGrade = 0;
                    }

                    if (randWx > 979)
                    {
                        item.itemWuxing = 5;
                    }
                    else if (randWx > 959)
                    {
                        item.itemWuxing = 4;
                    }
                    else if (randWx > 939)
                    {
                        item.itemWuxing = 3;
                    }
                    else if (randWx > 919)
                    {
                        // For tN 1, values 1 and 2 are swapped relative to tN 0, so wuxing 2 gets
                        // the 25% band.
                        item.itemWuxing = 1;
                    }
                    else if (randWx > 669)
                    {
                        item.itemWuxing = 2;
                    }
                    else
                    {
                        item.itemWuxing = 0;
                    }
                }
                else if (tN == 2)
                {
                    if (randGrade > 949)
                    {
                        item.itemGrade = 4;
                    }
                    else if (randGrade > 809)
                    {
                        item.itemGrade = 3;
                    }
                    else if (randGrade > 559)
                    {
                        item.itemGrade = 2;
                    }
                    else if (randGrade > 279)
                    {
                        item.itemGrade = 1;
                    }
                    else
                    {
                        item.itemGrade = 0;
                    }

                    if (randWx > 979)
                    {
                        item.itemWuxing = 5;
                    }
                    else if (randWx > 959)
                    {
                        item.itemWuxing = 4;
                    }
                    else if (randWx > 939)
                    {
                        // For tN 2, the 25% band goes to wuxing 3, and values 1 and 3 trade
                        // places.
                        item.itemWuxing = 1;
                    }
                    else if (randWx > 919)
                    {
                        item.itemWuxing = 2;
                    }
                    else if (randWx > 669)
                    {
                        item.itemWuxing = 3;
                    }
                    else
                    {
                        item.itemWuxing = 0;
                    }
                }
                else if (tN == 3)
                {
                    if (randGrade > 949)
                    {
                        item.itemGrade = 4;
                    }
                    else if (randGrade > 809)
                    {
                        item.itemGrade = 3;
                    }
                    else if (randGrade > 559)
                    {
                        item.itemGrade = 2;
                    }
                    else if (randGrade > 279)
                    {
                        item.itemGrade = 1;
                    }
                    else
                    {
                        item.itemGrade = 0;
                    }

                    if (randWx > 979)
                    {
                        item.itemWuxing = 5;
                    }
                    else if (randWx > 959)
                    {
                        // For tN 3, the 25% band goes to wuxing 4, and values 1 and 4 trade
                        // places.
                        item.itemWuxing = 1;
                    }
                    else if (randWx > 939)
                    {
                        item.itemWuxing = 3;
                    }
                    else if (randWx > 919)
                    {
                        item.itemWuxing = 2;
                    }
                    else if (randWx > 669)
                    {
                        item.itemWuxing = 4;
                    }
                    else
                    {
                        item.itemWuxing = 0;
                    }
                }
                else if (tN == 4)
                {
                    if (randGrade > 949)
                    {
                        item.itemGrade = 4;
                    }
                    else if (randGrade > 809)
                    {
                        item.itemGrade = 3;
                    }
                    else if (randGrade > 559)
                    {
                        item.itemGrade = 2;
                    }
                    else if (randGrade > 279)
                    {
                        item.itemGrade = 1;
                    }
                    else
                    {
                        item.itemGrade = 0;
                    }

                    if (randWx > 979)
                    {
                        // For tN 4, the 25% band goes to wuxing 5, and values 1 and 5 trade
                        // places.
                        item.itemWuxing = 1;
                    }
                    else if (randWx > 959)
                    {
                        item.itemWuxing = 4;
                    }
                    else if (randWx > 939)
                    {
                        item.itemWuxing = 3;
                    }
                    else if (randWx > 919)
                    {
                        item.itemWuxing = 2;
                    }
                    else if (randWx > 669)
                    {
                        item.itemWuxing = 5;
                    }
                    else
                    {
                        item.itemWuxing = 0;
                    }
                }
            }
            else if (isJbg)
            {
                if (randGrade > 949)
                {
                    item.itemGrade = 4;
                }
                else if (randGrade > 809)
                {
                    item.itemGrade = 3;
                }
                else if (randGrade > 559)
                {
                    item.itemGrade = 2;
                }
                else if (randGrade > 279)
                {
                    item.itemGrade = 1;
                }
                else
                {
                    item.itemGrade = 0;
                }

                // Under isJbg, wuxing 5, 4, 3, 2 and 1 each take 50 rolls (5%), and 0–749 gives 0
                // (75%).
                if (randWx > 949)
                {
                    item.itemWuxing = 5;
                }
                else if (randWx > 899)
                {
                    item.itemWuxing = 4;
                }
                else if (randWx > 849)
                {
                    item.itemWuxing = 3;
                }
                else if (randWx > 799)
                {
                    item.itemWuxing = 2;
                }
                else if (randWx > 749)
                {
                    item.itemWuxing = 1;
                }
                else
                {
                    item.itemWuxing = 0;
                }
            }
            else if (!isMrx)
            {
                // In the default table, grade 4 is 990–999 (1%), grade 3 is 940–989 (5%), grade 2
                // is 840–939 (10%), grade 1 is 540–839 (30%), and 0–539 gives 0 (54%).
                if (randGrade > 989)
                {
                    item.itemGrade = 4;
                }
                else if (randGrade > 939)
                {
                    item.itemGrade = 3;
                }
                else if (randGrade > 839)
                {
                    item.itemGrade = 2;
                }
                else if (randGrade > 539)
                {
                    item.itemGrade = 1;
                }
                else
                {
                    item.itemGrade = 0;
                }
                // In the default table, each wuxing from 1 to 5 takes 5 rolls (0.5%), and 0–974
                // gives 0 (97.5%).
                if (randWx > 994)
                {
                    item.itemWuxing = 5;
                }
                else if (randWx > 989)
                {
                    item.itemWuxing = 4;
                }
                else if (randWx > 984)
                {
                    item.itemWuxing = 3;
                }
                else if (randWx > 979)
                {
                    item.itemWuxing = 2;
                }
                else if (randWx > 974)
                {
                    item.itemWuxing = 1;
                }
                else
                {
                    item.itemWuxing = 0;
                }
            }
            // These appends complete the four parallel entries started by the bagEquips and
            // bagEquipsQh additions above.
            playerData.bagEquipsGrade.Add(item.itemGrade);
            playerData.bagEquipsWuxing.Add(item.itemWuxing);
        }
        else
        {
            // Stacks are matched by itemName, and the first match gets the increment. A name not
            // yet in the bag adds a new pair with amount 1 at the end of both lists.
            if (playerData.bagItems.Count > 0)
            {
                for (int i = 0; i < playerData.bagItems.Count; i++)
                {
                    if (item.itemName == playerData.bagItems[i].itemName)
                    {
                        isInBag = true;
                        index = i;
                        break;
                    }
                }
                if (isInBag)
                {
                    playerData.bagItemsAmounts[index]++;
                }
                else
                {
                    playerData.bagItemsAmounts.Add(1);
                    playerData.bagItems.Add(item);
                }
            }
            else
            {
                playerData.bagItemsAmounts.Add(1);
                playerData.bagItems.Add(item);
            }
        }
    }

    /// <summary>
    /// Removes amount units from the first bag stack whose name matches item. Both parallel lists
    /// are changed at the same index.
    /// </summary>
    public void ReduceItemInBag(Item item, int amount)
    {
        int thisItemIndex = 0;
        for (int i = 0; i < playerData.bagItems.Count; i++)
        {
            if (item.itemName == playerData.bagItems[i].itemName)
            {
                thisItemIndex = i;
                break;
            }
        }
        // A stack larger than amount is reduced, and otherwise the whole pair is removed. For
        // example, count 5 with amount 3 leaves 2, while amount 5 or 7 removes the entry.
        if (amount < playerData.bagItemsAmounts[thisItemIndex])
        {
            playerData.bagItemsAmounts[thisItemIndex] -= amount;
        }
        else
        {
            playerData.bagItemsAmounts.RemoveAt(thisItemIndex);
            playerData.bagItems.RemoveAt(thisItemIndex);
        }
    }

    /// <summary>
    /// Sells the entry chosen by the last grid click. "itemBag" sells sellAmount units of a stack,
    /// and any other bagName sells one bagEquips entry at gridIndex.
    /// </summary>
    public void SellButtonOnClick()
    {
        // ProNums[18] is a percent bonus on sale value. For example, 20 gives up = 1.2.
        float up = 1 + playerData.ProNums[18] / 100f;
        int sellMoney = 0;
        string sellName;
        if (bagName == "itemBag")
        {
            // A partial sale lowers the count, and an exact full sale removes both parallel
            // entries. Payment is computed from itemToBeSell, which was captured at click time.
            if (sellAmount < playerData.bagItemsAmounts[gridIndex])
            {
                playerData.bagItemsAmounts[gridIndex] -= sellAmount;
            }
            else if (sellAmount == playerData.bagItemsAmounts[gridIndex])
            {
                playerData.bagItems.RemoveAt(gridIndex);
                playerData.bagItemsAmounts.RemoveAt(gridIndex);
            }
            sellName = "材料";
            // Item money is unit price × amount × up, cast to int. For example, price 15, 3 units
            // and up 1.2 gives 54.
            sellMoney = (int)((itemToBeSell.itemPrice * sellAmount) * up);
            playerData.money += sellMoney;
        }
        else
        {
            sellName = "装备";
            // The price must be read from the qh and grade lists before the RemoveAt calls below
            // shift them. The floor is taken before multiplying by up, and the int cast truncates
            // the result.
            sellMoney = (int)(Mathf.Floor(itemToBeSell.itemPrice * (1 + GetQhUp(playerData.bagEquipsQh[gridIndex]) * 2f + playerData.bagEquipsGrade[gridIndex] * 0.5f)) * up);
            playerData.money += sellMoney;
            playerData.bagEquips.RemoveAt(gridIndex);
            playerData.bagEquipsGrade.RemoveAt(gridIndex);
            playerData.bagEquipsQh.RemoveAt(gridIndex);
            playerData.bagEquipsWuxing.RemoveAt(gridIndex);
        }
        // The message shows the category and the coins just paid, and closing itemShow stops the
        // removed entry from remaining on screen.
        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "出售" + sellName + "获得铜钱：" + sellMoney + "个";
        smallMessage.SetActive(true);

        itemShow.SetActive(false);
        moneyShow.text = playerData.money.ToString();
        RefreshBag();
    }

    /// <summary>
    /// Sets sellAmount from the slider. For a stack of 7 with the slider at 0.5, 7 × 0.5 = 3.5
    /// truncates to 3, and a slider at 0 gives 0.
    /// </summary>
    public void SellSlider()
    {
        if (bagName == "itemBag")
        {
            sellAmount = (int)(playerData.bagItemsAmounts[gridIndex] * sellSlider.value);
            sellText.text = sellAmount.ToString();
        }
        else
        {
            // Equipment is sold one piece at a time, so the slider is forced to 1 and sellAmount
            // becomes 1.
            sellSlider.value = 1;
            sellAmount = (int)sellSlider.value;
            sellText.text = sellAmount.ToString();
        }
    }

    /// <summary>
    /// Bulk-sells bag equipment using the filter chosen in dropdown. Grade-4 pieces are turned into
    /// gold, everything else into money, and all four parallel lists are trimmed together.
    /// </summary>
    public void SellAllEquips()
    {
        float up = 1 + playerData.ProNums[18] / 100f;
        if (playerData.bagEquips.Count > 0)
        {
            int gMoney = 0;
            int epicNum = 0;

            int sellNum = 0;
            int sellMoney = 0;
            // Options by dropdown value: 0 sells everything, 1 sells only wuxing-0 pieces, 2 sells
            // grades below 4, 3 sells grades below 3, and 4 sells grades below 2. Only options 0
            // and 1 convert grade 4 into gold.
            switch (dropdown.value)
            {
                case 0:

                    // The iterator steps i down and back up, so i stays 0. Each pass handles and
                    // removes the first entry until the list is empty.
                    for (int i = 0; i < playerData.bagEquips.Count; i--, i++)
                    {
                        if (playerData.bagEquipsGrade[i] == 4)
                        {
                            epicNum++;
                            // Grade 4 equipment pays gold based on level instead of coins. With
                            // level 10, integer division gives 10 / 3 = 3, so 3 + 1 = 4,
                            // multiplied by up. The same amount goes to the gold total and to the
                            // shown gMoney sum.
                            gMoney += (int)((Mathf.Floor(playerData.bagEquips[i].itemLevel / 3) + 1) * up);
                            playerData.gold += (int)((Mathf.Floor(playerData.bagEquips[i].itemLevel / 3) + 1) * up);
                        }
                        else
                        {
                            sellNum++;
                            float itemPriceValue = Mathf.Floor(playerData.bagEquips[i].itemPrice * (1 + GetQhUp(playerData.bagEquipsQh[i]) * 2f + playerData.bagEquipsGrade[i] * 0.5f));
                            playerData.money += (int)(itemPriceValue * up);
                            sellMoney += (int)(itemPriceValue * up);
                        }
                        playerData.bagEquips.RemoveAt(i);
                        playerData.bagEquipsGrade.RemoveAt(i);
                        playerData.bagEquipsQh.RemoveAt(i);
                        playerData.bagEquipsWuxing.RemoveAt(i);
                    }
                    break;
                case 1:
                    // Pieces with any wuxing other than 0 are kept. Grade-4 wuxing-0 pieces give
                    // gold with the same level formula as option 0.
                    for (int i = 0; i < playerData.bagEquips.Count; i++)
                    {
                        if (playerData.bagEquipsGrade[i] == 4 && playerData.bagEquipsWuxing[i] == 0)
                        {
                            epicNum++;
                            float m = (Mathf.Floor(playerData.bagEquips[i].itemLevel / 3) + 1) * up;
                            gMoney += (int)m;
                            playerData.gold += (int)m;
                            playerData.bagEquips.RemoveAt(i);
                            playerData.bagEquipsGrade.RemoveAt(i);
                            playerData.bagEquipsQh.RemoveAt(i);
                            playerData.bagEquipsWuxing.RemoveAt(i);
                            // After RemoveAt the next entry moves down to index i, so i is stepped
                            // back to check it on the next pass.
                            i--;
                        }
                        else if (playerData.bagEquipsGrade[i] < 4 && playerData.bagEquipsWuxing[i] == 0)
                        {
                            sellNum++;
                            float m = Mathf.Floor(playerData.bagEquips[i].itemPrice * (1 + GetQhUp(playerData.bagEquipsQh[i]) * 2f + playerData.bagEquipsGrade[i] * 0.5f));
                            playerData.money += (int)(m * up);
                            sellMoney += (int)(m * up);
                            playerData.bagEquips.RemoveAt(i);
                            playerData.bagEquipsGrade.RemoveAt(i);
                            playerData.bagEquipsQh.RemoveAt(i);
                            playerData.bagEquipsWuxing.RemoveAt(i);
                            i--;
                        }
                    }
                    break;
                case 2:
                    // Every grade below 4 is sold for money. Grade-4 pieces stay in the bag, and
                    // i-- re-checks the shifted entry after each removal.
                    for (int i = 0; i < playerData.bagEquips.Count; i++)
                    {
                        if (playerData.bagEquipsGrade[i] < 4)
                        {
                            sellNum++;
                            float m = Mathf.Floor(playerData.bagEquips[i].itemPrice * (1 + GetQhUp(playerData.bagEquipsQh[i]) * 2f + playerData.bagEquipsGrade[i] * 0.5f));
                            playerData.money += (int)(m * up);
                            sellMoney += (int)(m * up);
                            playerData.bagEquips.RemoveAt(i);
                            playerData.bagEquipsGrade.RemoveAt(i);
                            playerData.bagEquipsQh.RemoveAt(i);
                            playerData.bagEquipsWuxing.RemoveAt(i);
                            i--;
                        }
                    }
                    break;
                case 3:

                    // Only grades 0 to 2 are sold. Grades 3 and 4 stay in the bag.
                    for (int i = 0; i < playerData.bagEquips.Count; i++)
                    {
                        if (playerData.bagEquipsGrade[i] < 3)
                        {
                            sellNum++;
                            float m = Mathf.Floor(playerData.bagEquips[i].itemPrice * (1 + GetQhUp(playerData.bagEquipsQh[i]) * 2f + playerData.bagEquipsGrade[i] * 0.5f));
                            playerData.money += (int)(m * up);
                            sellMoney += (int)(m * up);
                            playerData.bagEquips.RemoveAt(i);
                            playerData.bagEquipsGrade.RemoveAt(i);
                            playerData.bagEquipsQh.RemoveAt(i);
                            playerData.bagEquipsWuxing.RemoveAt(i);
                            i--;
                        }
                    }
                    break;
                case 4:

                    // Only grades 0 and 1 are sold.
                    for (int i = 0; i < playerData.bagEquips.Count; i++)
                    {
                        if (playerData.bagEquipsGrade[i] < 2)
                        {
                            sellNum++;
                            float m = Mathf.Floor(playerData.bagEquips[i].itemPrice * (1 + GetQhUp(playerData.bagEquipsQh[i]) * 2f + playerData.bagEquipsGrade[i] * 0.5f));
                            playerData.money += (int)(m * up);
                            sellMoney += (int)(m * up);
                            playerData.bagEquips.RemoveAt(i);
                            playerData.bagEquipsGrade.RemoveAt(i);
                            playerData.bagEquipsQh.RemoveAt(i);
                            playerData.bagEquipsWuxing.RemoveAt(i);
                            i--;
                        }
                    }
                    break;
            }

            // The summary appears only when the bag held equipment. It reports the count and coins
            // for normal sales and the count and gold for grade-4 pieces.
            bagMessage.SetActive(true);
            bagMessage.transform.GetChild(0).GetComponent<Text>().text = "出售装备" + sellNum.ToString() + "件"
                + "\n" + "获得铜钱：" + sellMoney.ToString() + "\n" + "\n"
                + "回收史诗装备" + epicNum.ToString() + "件" + "\n" + "获得金元：" + gMoney.ToString();
        }
        // The bag is redrawn even when it was empty and nothing was sold.
        RefreshBag();
    }

    /// <summary>
    /// Records item in usedToHaveItems once per itemName. It creates the list if it is null, so the
    /// first call on a null list always adds.
    /// </summary>
    public void AddToUsedHave(Item item)
    {
        bool isUsedHave = false;
        if (playerData.usedToHaveItems != null)
        {

            for (int i = 0; i < playerData.usedToHaveItems.Count; i++)
            {
                if (item.itemName == playerData.usedToHaveItems[i].itemName)
                {
                    isUsedHave = true;
                    break;
                }
            }

        }


        if (!isUsedHave)
        {
            if (playerData.usedToHaveItems == null)
            {
                playerData.usedToHaveItems = new List<Item>();
            }
            playerData.usedToHaveItems.Add(item);
        }
    }

    /// <summary>
    /// Writes the current money and gold into the two labels next to shops. It also shows two costs
    /// that scale with player level.
    /// </summary>
    public void RefreshMoneyInShop()
    {
        shops.transform.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money.ToString();
        shops.transform.parent.GetChild(3).GetChild(0).GetComponent<Text>().text = "金元：" + playerData.gold.ToString();

        // For level 9, the labels read 1000 coins and 50 gold. These are (level + 1) × 100 and
        // (level + 1) × 5.
        shops.transform.GetChild(0).GetChild(3).GetChild(1).GetComponent<Text>().text = "使用" + ((playerData.level + 1) * 100).ToString() + "铜钱";
        shops.transform.GetChild(1).GetChild(3).GetChild(1).GetComponent<Text>().text = "使用" + ((playerData.level + 1) * 5).ToString() + "金元";
    }
}
