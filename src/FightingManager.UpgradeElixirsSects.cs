/*
 * Runs several menu screens of one game manager: equipment enhancement, pill crafting, joining and
 * leaving sects, a written sect test and choosing which learned skills are in use. Each public
 * method finds the clicked button through EventSystem.current, checks playerData, spends copper,
 * gold or bag items, rolls UnityEngine.Random where chance is involved, and then rewrites UI Text
 * labels reached by fixed child indices. Bag equipment lives in four parallel lists (bagEquips,
 * bagEquipsGrade, bagEquipsQh, bagEquipsWuxing) that are added to and removed from together here.
 * Enhancement needs ReadyToUpEquip before UpItNow, crafting needs ToChoseDanyao before MakeDanyao,
 * and the first sect's fee label must be filled by ShowMoneyNumToJoinMenpai_1 before JoinMenpai_1
 * parses it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;

public partial class FightingManager : MonoBehaviour {

    /// <summary>
    /// Opens the enhancement panel for the equipped slot whose button was just clicked and shows
    /// its chance, cost, materials and experience. It leaves equipUpNum, upR, upCost, upCailiaoName
    /// and upCailiaoNum set for UpItNow to use.
    /// </summary>
    public void ReadyToUpEquip()
    {
        // The slot is the index of the selected object among the first five children of
        // choseEquipToUp; if none of them is selected, equipUpNum keeps its previous value.
        for (int i = 0; i < 5; i++)
        {
            if (EventSystem.current.currentSelectedGameObject == choseEquipToUp.transform.GetChild(i).gameObject)
            {
                equipUpNum = i;
            }
        }
        // ShowEquipsToUp writes "无" into the label of a null slot, so this text test is how an
        // empty slot is told apart from an equipped one.
        if(choseEquipToUp.transform.GetChild(equipUpNum).GetChild(0).GetComponent<Text>().text != "无")
        {
            readyToUp.SetActive(true);
            // GetDazaoPro is called before dazaoRateUp and dazaoNeedDown are read below.
            GetDazaoPro();
            //准备强化
            if (playerData.equipsQh[equipUpNum] < 2)
            {
                // Base success chance falls with the current enhancement level: 100 below +2, then
                // 80, 60, 45, 30, 25, 20, 15 and 10 for +2 through +9, and 0 at +10.
                upR = 100;
            }
            else if (playerData.equipsQh[equipUpNum] == 2)
            {
                upR = 80;
            }
            else if (playerData.equipsQh[equipUpNum] == 3)
            {
                upR = 60;
            }
            else if (playerData.equipsQh[equipUpNum] == 4)
            {
                upR = 45;
            }
            else if (playerData.equipsQh[equipUpNum] == 5)
            {
                upR = 30;
            }
            else if (playerData.equipsQh[equipUpNum] == 6)
            {
                upR = 25;
            }
            else if (playerData.equipsQh[equipUpNum] == 7)
            {
                upR = 20;
            }
            else if (playerData.equipsQh[equipUpNum] == 8)
            {
                upR = 15;
            }
            else if (playerData.equipsQh[equipUpNum] == 9)
            {
                upR = 10;
            }
            else if (playerData.equipsQh[equipUpNum] == 10)
            {
                upR = 0;
            }
            // The rate bonus is added below +10 only, truncated to int; at +4 with dazaoRateUp
            // 12.7 the chance is 45 + 12 = 57, and at +0 or +1 the shown value can go above 100.
            if (playerData.equipsQh[equipUpNum] != 10)
            {
                upR += (int)playerData.dazaoRateUp;
            }
            readyToUp.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "成功率：" + upR.ToString() + "%";
            readyToUp.transform.GetChild(6).GetComponent<Text>().text = "当前拥有铜钱：" + playerData.money;
            // The material kind follows the item's level: a level-1 item uses cailiaoName[0], a
            // level-3 item uses cailiaoName[2].
            upCailiaoName = cailiaoName[playerData.equips[equipUpNum].itemLevel - 1];
            readyToUp.transform.GetChild(9).GetComponent<Text>().text = "当前拥有【" + upCailiaoName + "】：" + UpCailiaoAmountInBag(upCailiaoName).ToString();
            if (playerData.equipsQh[equipUpNum] < 10)
            {
                readyToUp.transform.GetChild(1).GetComponent<Text>().text = "准备将【" + playerData.equips[equipUpNum].itemName + " +" + playerData.equipsQh[equipUpNum].ToString() + "】强化提升一级";
                // Copper cost is price × (1 + 0.25 × grade) × next level, floored; price 200,
                // grade 2 at +3 gives 200 × 1.5 × 4 = 1200.
                upCost = (int)Mathf.Floor(playerData.equips[equipUpNum].itemPrice * (1 + 0.25f * playerData.equipsGrade[equipUpNum]) * (playerData.equipsQh[equipUpNum] + 1));
                readyToUp.transform.GetChild(7).GetComponent<Text>().text = "强化所需铜钱：" + upCost.ToString();
                // Material count is 4 × next level, reduced by dazaoNeedDown and rounded up; at +3
                // with dazaoNeedDown 0.25 that is ceil(16 × 0.75) = 12.
                upCailiaoNum = (int)Mathf.Ceil(4 * (playerData.equipsQh[equipUpNum] + 1) * (1 - playerData.dazaoNeedDown));
                readyToUp.transform.GetChild(10).GetComponent<Text>().text = "强化所需【" + upCailiaoName + "】：" + upCailiaoNum.ToString();
                // Experience uses the current level, not the next one: 5 × item level + 5 × grade
                // + 5 × level squared; a level-3 item of grade 2 at +3 gives 15 + 10 + 45 = 70.
                // UpItNow repeats this formula.
                int exp = playerData.equips[equipUpNum].itemLevel * 5 + playerData.equipsGrade[equipUpNum] * 5
                    + playerData.equipsQh[equipUpNum] * playerData.equipsQh[equipUpNum] * 5;
                readyToUp.transform.GetChild(11).GetComponent<Text>().text = "强化成功将获得打造经验值：" + exp.ToString();
            }
            else
            {
                // At +10 only the header and the two cost labels are rewritten; the experience
                // label keeps its earlier text.
                readyToUp.transform.GetChild(1).GetComponent<Text>().text = "装备已经强化满级，不可再强化！";
                readyToUp.transform.GetChild(7).GetComponent<Text>().text = "强化所需铜钱：0";
                readyToUp.transform.GetChild(10).GetComponent<Text>().text = "强化所需【" + upCailiaoName + "】：0";
            }
        }
        else
        {
            // For an empty slot the panel is not opened and the stored up* values are left
            // unchanged.
            showMakeResult.transform.GetChild(0).GetComponent<Text>().text = "请先穿上装备再来强化！";
            showMakeResult.SetActive(true);
        }
    }

    /// <summary>
    /// Relies on equipUpNum, upR, upCost, upCailiaoNum and upCailiaoName as last set by ReadyToUpEquip, so
    /// that panel must have been opened for this slot first; after an attempt they are worked out
    /// again for the new level.
    /// </summary>
    public void UpItNow()
    {
        // The cap is tested again here because this method acts on the stored values without
        // recomputing them first.
        if (playerData.equipsQh[equipUpNum] < 10)
        {
            // Copper and materials must both suffice before anything is spent; the material count
            // is taken again here, so changes to the bag since the panel opened are seen.
            if (playerData.money >= upCost && UpCailiaoAmountInBag(upCailiaoName) >= upCailiaoNum)
            {
                // Copper and materials are paid before the roll, so they are lost whether the
                // attempt succeeds or fails.
                playerData.money -= upCost;
                // A stack holding exactly the needed amount is removed from both bag lists instead
                // of being left at zero; upCailiaoIdInBag is used as the index of the stack
                // counted just above.
                if (UpCailiaoAmountInBag(upCailiaoName) == upCailiaoNum)
                {
                    playerData.bagItems.RemoveAt(upCailiaoIdInBag);
                    playerData.bagItemsAmounts.RemoveAt(upCailiaoIdInBag);
                }
                else
                {
                    playerData.bagItemsAmounts[upCailiaoIdInBag] -= upCailiaoNum;
                }
                bool isOk = false;
                // Experience is worked out from the level before the attempt, so a later rise or
                // drop does not change the reward.
                int exp = playerData.equips[equipUpNum].itemLevel * 5 + playerData.equipsGrade[equipUpNum] * 5
                    + playerData.equipsQh[equipUpNum] * playerData.equipsQh[equipUpNum] * 5;
                // Random.Range(0, 100) on ints yields 0..99, so a roll below upR succeeds with upR
                // percent chance; with upR 45 the rolls 0..44 succeed, and at 100 or more every
                // roll succeeds.
                if (UnityEngine.Random.Range(0, 100) < upR)
                {
                    isOk = true;
                }

                if (isOk)
                {
                    //显示强化结果
                    showMakeResult.SetActive(true);
                    showMakeResult.transform.GetChild(0).GetComponent<Text>().text = "恭喜你！强化成功了！获得打造经验：" + exp;
                    //强化等级变动
                    playerData.equipsQh[equipUpNum]++;
                    //显示
                    ShowEquipsToUp();
                    //刷新装备数据
                    GetEquipsInData();
                    //刷新属性
                    AllPros();
                }
                else
                {
                    // A failed attempt gives double experience; a base of 70 becomes 140.
                    exp *= 2;
                    showMakeResult.SetActive(true);
                    // Only items above +6 lose a level on failure: +7 drops to +6, while +6 and
                    // lower stay where they are.
                    if (playerData.equipsQh[equipUpNum] > 6)
                    {
                        playerData.equipsQh[equipUpNum]--;
                        showMakeResult.transform.GetChild(0).GetComponent<Text>().text = "很遗憾，强化失败了！强化降一级！获得打造经验：" + exp;
                        //显示
                        ShowEquipsToUp();
                        //刷新装备数据
                        GetEquipsInData();
                        //刷新属性
                        AllPros();
                    }
                    else
                    {
                        showMakeResult.transform.GetChild(0).GetComponent<Text>().text = "很遗憾，强化失败了！获得打造经验：" + exp;
                    }
                }
                // Experience is added on both outcomes and written to two labels with identical
                // text.
                playerData.dzExp += exp;
                showDzExp.text = "打造经验值：" + playerData.dzExp.ToString();
                showDzExp1.text = "打造经验值：" + playerData.dzExp.ToString();
                // Reopening the panel recomputes chance, cost and materials for the new level and
                // refreshes the owned counts; equipUpNum stays as it is unless one of the slot
                // buttons is the selected object.
                ReadyToUpEquip();
            }
            else
            {
                // Not enough copper or materials: nothing is spent.
                messageNotEnoughCl.SetActive(true);
            }
        }
        else
        {
            // Already at +10: nothing is spent.
            showMakeResult.SetActive(true);
            showMakeResult.transform.GetChild(0).GetComponent<Text>().text = "强化已到最高级，无法继续强化！！！";
        }
    }

    //显示可强化的装备，空栏显示“无”
    public void ShowEquipsToUp()
    {
        // The "无" written for a null slot is the marker that ReadyToUpEquip tests to refuse an
        // empty slot.
        for (int i = 0; i < 5; i++)
        {
            if (playerData.equips[i] != null)
            {
                choseEquipToUp.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = playerData.equips[i].itemName + " +" + playerData.equipsQh[i].ToString();
            }
            else
            {
                choseEquipToUp.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = "无";
            }
        }
    }
    
    //显示平常制作丹药所拥有的钱数和金子数
    public void ShowMoneyAndGoldAmountInMakeDanyao()
    {
        // The copper and gold labels sit two levels above readyToMakeDanyao, at children 1 and 2;
        // MakeDanyao rewrites the same two labels after spending.
        readyToMakeDanyao.transform.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money;
        readyToMakeDanyao.transform.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "金元：" + playerData.gold;
    }
    //选择要制作的丹药
    public void ToChoseDanyao()
    {
        // dyN is the index of the selected button among the first nine children of danyaoButtons
        // and stays set for MakeDanyao; if no button matches, the panel is not opened and dyN
        // keeps its old value.
        for (int i = 0; i < 9; i++)
        {
            if (EventSystem.current.currentSelectedGameObject == danyaoButtons.transform.GetChild(i).gameObject)
            {
                dyN = i;
                readyToMakeDanyao.transform.GetChild(2).GetComponent<Text>().text = "准备合成【" + danyaoName[dyN]
                    + "】需要材料：" + cailiaoJcName[dyN];
                // Chance drops 5 points per step: dyN 0 gives 100%, dyN 8 gives 60%. MakeDanyao
                // uses the same formula.
                int cr = 100 - dyN * 5;
                readyToMakeDanyao.transform.GetChild(4).GetChild(0).GetComponent<Text>().text =
                    "成功率：" + cr + "%";
                // Copper doubles per step from 1000, so dyN 3 costs 8000; Math.Pow returns a
                // double, which prints here as a whole number.
                readyToMakeDanyao.transform.GetChild(6).GetComponent<Text>().text =
                    "合成所需铜钱数量：" + 1000 * Math.Pow(2, dyN);
                // Gold is 2^(dyN − 1) cast to int, so dyN 0 gives 0.5 → 0 and dyN 3 gives 4;
                // MakeDanyao charges the same amounts.
                readyToMakeDanyao.transform.GetChild(7).GetComponent<Text>().text =
                    "合成所需金元数量：" + (int)Math.Pow(2, dyN - 1);
                readyToMakeDanyao.SetActive(true);
            }
        }
    }

    //制作丹药
    public void MakeDanyao()
    {
        // Prices are recomputed from dyN as set by ToChoseDanyao; the checks run copper, then
        // gold, then materials, and only the first shortfall is reported.
        int cMoney = (int)(1000 * Math.Pow(2, dyN));
        int gMoney = (int)Math.Pow(2, dyN - 1);
        if (playerData.money >= cMoney)
        {
            if (playerData.gold >= gMoney)
            {
                int cr = 100 - dyN * 5;
                int cailiaoAmount = UpCailiaoAmountInBag(cailiaoJcName[dyN]);
                // cId is read from upCailiaoIdInBag straight after the count and serves as the
                // index of the material stack to reduce or remove.
                int cId = upCailiaoIdInBag;
                if (cailiaoAmount >= MakeDanyaoNeed)
                {
                    // A stack used up exactly is removed from both bag lists instead of being kept
                    // at zero.
                    if (cailiaoAmount == MakeDanyaoNeed)
                    {
                        playerData.bagItems.RemoveAt(cId);
                        playerData.bagItemsAmounts.RemoveAt(cId);
                    }
                    else
                    {
                        playerData.bagItemsAmounts[cId] -= MakeDanyaoNeed;
                    }
                    // Copper, gold and materials are all spent before the roll, so a failed craft
                    // still costs them.
                    playerData.money -= cMoney;
                    playerData.gold -= gMoney;
                    readyToMakeDanyao.transform.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money;
                    readyToMakeDanyao.transform.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "金元：" + playerData.gold;
                    if (UnityEngine.Random.Range(0, 100) < cr)
                    {
                        // The crafted item goes into bagEquips, so grade, enhancement and wuxing
                        // entries are appended below to keep the four lists the same length.
                        playerData.bagEquips.Add(danyao[dyN]);
                        //进行品质随机
                        int gRnd = UnityEngine.Random.Range(0, 100);
                        int qhRnd = UnityEngine.Random.Range(0, 100000);
                        int gd;//品阶
                        int qh;//强化  10万份之一有的强化仙品
                        // gRnd is 0..99: 99 gives grade 4 (1%), 96..98 grade 3 (3%), 84..95 grade
                        // 2 (12%), 60..83 grade 1 (24%) and 0..59 grade 0 (60%).
                        if (gRnd > 98)
                        {
                            gd = 4;
                        }
                        else if (gRnd > 95)
                        {
                            gd = 3;
                        }
                        else if (gRnd > 83)
                        {
                            gd = 2;
                        }
                        else if (gRnd > 59)
                        {
                            gd = 1;
                        }
                        else
                        {
                            gd = 0;
                        }
                        // qhRnd is 0..99999 and each level's band is twice as wide as the one
                        // above it: only 99999 gives +10, 99997..99998 give +9, down to
                        // 98977..99488 (512 values) for +1. The remaining 98977 values give +0, so
                        // about 1% of crafted items carry any enhancement.
                        if (qhRnd > 99998)
                        {
                            qh = 10;
                        }
                        else if (qhRnd > 99996)
                        {
                            qh = 9;
                        }
                        else if (qhRnd > 99992)
                        {
                            qh = 8;
                        }
                        else if (qhRnd > 99984)
                        {
                            qh = 7;
                        }
                        else if (qhRnd > 99968)
                        {
                            qh = 6;
                        }
                        else if (qhRnd > 99936)
                        {
                            qh = 5;
                        }
                        else if (qhRnd > 99872)
                        {
                            qh = 4;
                        }
                        else if (qhRnd > 99744)
                        {
                            qh = 3;
                        }
                        else if (qhRnd > 99488)
                        {
                            qh = 2;
                        }
                        else if (qhRnd > 98976)
                        {
                            qh = 1;
                        }
                        else
                        {
                            qh = 0;
                        }
                        playerData.bagEquipsGrade.Add(gd);
                        playerData.bagEquipsQh.Add(qh);
                        // Crafted items always start with wuxing 0.
                        playerData.bagEquipsWuxing.Add(0);
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "合成成功，获得【" + danyao[dyN].itemName + "】";
                        smallMessage.SetActive(true);
                    }
                    else
                    {
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "很遗憾，合成失败！";
                        smallMessage.SetActive(true);
                    }
                }
                else
                {
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "材料不够，无法合成！";
                    smallMessage.SetActive(true);
                }
            }
            else
            {
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "金元不够，无法合成！";
                smallMessage.SetActive(true);
            }
        }
        else
        {
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "铜钱不够，无法合成！";
            smallMessage.SetActive(true);
        }
    }

    /// <summary>
    /// Writes the sect fee into moneyOfJoinMenpai_1, the same text that JoinMenpai_1 later parses
    /// as the price to charge.
    /// </summary>
    public void ShowMoneyNumToJoinMenpai_1()
    {
        // The fee starts at 1000 and doubles for each recorded leave, until it passes the cap of
        // 100000, which is reached from the seventh leave on (1000 × 2^7 = 128000 → 100000).
        int money = 1000;
        // The loop also stops once money has passed the cap, so a large leaveMenpai_1 count stops
        // doubling early and cannot overflow the int.
        for (int i = 0; i < playerData.leaveMenpai_1 && money <= 100000; i++)
        {
            money *= 2;
        }
        if (money > 100000)
        {
            money = 100000;
        }
        moneyOfJoinMenpai_1.text = money.ToString();
    }

    //加入门派
    public void JoinMenpai_1()
    {
        // "无" is the sect value for having none, and LeaveMenpai writes it back, so a player must
        // leave one sect before joining another.
        if (playerData.menpai == "无")
        {
            // The price is parsed from the label text, so ShowMoneyNumToJoinMenpai_1 must have
            // filled it first; int.Parse throws a FormatException on non-numeric text.
            if (playerData.money >= int.Parse(moneyOfJoinMenpai_1.text))
            {
                playerData.money -= int.Parse(moneyOfJoinMenpai_1.text);
                // The stored sect name is copied from the label of row 1 in menPaisShow;
                // ToLearnSkill later compares playerData.menpai with that same label, so the two
                // must match exactly.
                playerData.menpai = menPaisShow.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
                // The current-sect label sits four parents above menPaisShow; the other join
                // methods and LeaveMenpai write the same label.
                menPaisShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetComponent<Text>().text = playerData.menpai;
                moneyShow.text = playerData.money.ToString();
                AllPros();
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "你加入了【" + playerData.menpai + "】";
                smallMessage.SetActive(true);
            }
            else
            {
                notEnoughMoneyMessage.SetActive(true);
                notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有足够的铜钱哟！";
            }
        }
        else
        {
            haveMenpaiMessage.SetActive(true);
        }
    }

    //加入门派
    public void JoinMenpai_2()
    {
        // Sect 2 asks 10000 copper plus one bag item of kind 0 with wuxing 1, level 2 or more, +5
        // or more and grade 2 or more; the search runs before the sect check and takes the first
        // match in bag order.
        int id = 0;
        bool hasIt = false;
        for (int i = 0; i < playerData.bagEquips.Count; i++)
        {
            if (playerData.bagEquips[i].itemKind == 0 && playerData.bagEquipsWuxing[i] == 1
                && playerData.bagEquips[i].itemLevel > 1 && playerData.bagEquipsQh[i] > 4
                && playerData.bagEquipsGrade[i] > 1)
            {
                hasIt = true;
                id = i;
                break;
            }
        }
        // Checks run sect, then copper, then item, so a player short of copper is told about
        // copper even when the item is missing too.
        if (playerData.menpai == "无")
        {
            if (playerData.money >= 10000)
            {
                if (hasIt)
                {
                    playerData.money -= 10000;
                    // The item is removed at the same index from all four parallel bag lists so
                    // they stay aligned.
                    playerData.bagEquips.RemoveAt(id);
                    playerData.bagEquipsGrade.RemoveAt(id);
                    playerData.bagEquipsQh.RemoveAt(id);
                    playerData.bagEquipsWuxing.RemoveAt(id);
                    playerData.menpai = menPaisShow.transform.GetChild(2).GetChild(0).GetComponent<Text>().text;
                    menPaisShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetComponent<Text>().text = playerData.menpai;
                    moneyShow.text = playerData.money.ToString();
                    AllPros();
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "你加入了【" + playerData.menpai + "】";
                    smallMessage.SetActive(true);
                }
                else
                {
                    notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有我想要的武器哟！";
                    notEnoughMoneyMessage.SetActive(true);
                }
            }
            else
            {
                notEnoughMoneyMessage.SetActive(true);
                notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有足够的铜钱哟！";
            }
        }
        else
        {
            haveMenpaiMessage.SetActive(true);
        }
    }

    /// <summary>
    /// Sect 3 charges 100000 copper and takes a full set of five bag items, one per kind 0..4, each
    /// above level 3, above +5, above grade 1 and with wuxing exactly 5; copper is only taken once
    /// FindGiftsAndClear has found and removed the set.
    /// </summary>
    public void JoinMenpai_3()
    {
        if (playerData.menpai == "无")
        {
            if (playerData.money >= 100000)
            {
                if (FindGiftsAndClear(3, 5, 1, 5))
                {
                    playerData.money -= 100000;
                    playerData.menpai = menPaisShow.transform.GetChild(3).GetChild(0).GetComponent<Text>().text;
                    menPaisShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetComponent<Text>().text = playerData.menpai;
                    moneyShow.text = playerData.money.ToString();
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "你加入了【" + playerData.menpai + "】";
                    smallMessage.SetActive(true);
                    AllPros();//刷新属性加成
                }
                else
                {
                    notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有我想要的装备哟！";
                    notEnoughMoneyMessage.SetActive(true);
                }
            }
            else
            {
                notEnoughMoneyMessage.SetActive(true);
                notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有足够的铜钱哟！";
            }
        }
        else
        {
            haveMenpaiMessage.SetActive(true);
        }
    }
    /// <summary>
    /// Sect 4 works like sect 3 but charges 300000 copper and needs each item above level 5, above
    /// +5, above grade 1 and with wuxing exactly 4.
    /// </summary>
    public void JoinMenpai_4()
    {
        if (playerData.menpai == "无")
        {
            if (playerData.money >= 300000)
            {
                if (FindGiftsAndClear(5, 5, 1, 4))
                {
                    playerData.money -= 300000;
                    playerData.menpai = menPaisShow.transform.GetChild(4).GetChild(0).GetComponent<Text>().text;
                    menPaisShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetComponent<Text>().text = playerData.menpai;
                    moneyShow.text = playerData.money.ToString();
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "你加入了【" + playerData.menpai + "】";
                    smallMessage.SetActive(true);
                    AllPros();//刷新属性加成
                }
                else
                {
                    notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有我想要的装备哟！";
                    notEnoughMoneyMessage.SetActive(true);
                }
            }
            else
            {
                notEnoughMoneyMessage.SetActive(true);
                notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有足够的铜钱哟！";
            }
        }
        else
        {
            haveMenpaiMessage.SetActive(true);
        }
    }

    //找出背包中一套符合要求的装备（武器、头盔、铠甲、鞋子、饰品各一件），找齐则从背包中清除
    public bool FindGiftsAndClear(int level, int qh, int grade)
    {
        // Same search and removal with no wuxing filter.
        return FindGiftsAndClear(level, qh, grade, -1);
    }
    //wuxing为-1时不要求五行
    public bool FindGiftsAndClear(int level, int qh, int grade, int wuxing)
    {
        // ids[k] holds the bag index chosen for kind k, with -1 for none yet; the bounds are
        // strict, so (3, 5, 1) needs level 4 or more, +6 or more and grade 2 or more.
        int[] ids = new int[5] { -1, -1, -1, -1, -1 };
        for (int i = 0; i < playerData.bagEquips.Count; i++)
        {
            // Only kinds 0..4 have a place in ids, so items of kind 5 or higher are never picked.
            int kind = playerData.bagEquips[i].itemKind;
            //每种取第一件符合的装备
            if (kind < 5 && ids[kind] == -1
                && playerData.bagEquips[i].itemLevel > level && playerData.bagEquipsQh[i] > qh
                && playerData.bagEquipsGrade[i] > grade
                && (wuxing == -1 || playerData.bagEquipsWuxing[i] == wuxing))
            {
                ids[kind] = i;
            }
        }
        // One missing kind returns false before anything is removed, leaving the bag untouched.
        for (int i = 0; i < 5; i++)
        {
            if (ids[i] == -1)
            {
                return false;
            }
        }
        //从后往前删除，前面的序号不变
        Array.Sort(ids);
        // For picks {7, 2, 9, 0, 4}, sorting gives {0, 2, 4, 7, 9}; removing 9 first and 0 last
        // keeps every index still to be removed pointing at its item.
        for (int i = 4; i >= 0; i--)
        {
            playerData.bagEquips.RemoveAt(ids[i]);
            playerData.bagEquipsGrade.RemoveAt(ids[i]);
            playerData.bagEquipsQh.RemoveAt(ids[i]);
            playerData.bagEquipsWuxing.RemoveAt(ids[i]);
        }
        return true;
    }

    public void ToTest()
    {
        // passMenpai_5 is set only by TestResult after a full score; each attempt costs 20 gold,
        // taken before testQ is shown, so a failed try still costs gold.
        if (playerData.passMenpai_5)
        {
            notEnoughMoneyMessage.SetActive(true);
            notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你早就通过了文考！";
        }
        else
        {
            if (playerData.gold >= 20)
            {
                playerData.gold -= 20;
                testQ.SetActive(true);
            }
            else
            {
                notEnoughMoneyMessage.SetActive(true);
                notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "你好像没有足够的金元哟！";
            }
        }
    }

    public void TestResult()
    {
        int num = 0;
        // The twenty answers sit in rows 0..19 of one container deep inside testQ, each with its
        // InputField at child 1; every field is compared with one fixed string exactly, with no
        // trimming, and each match adds one.
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetComponent<InputField>().text == "史诗")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(1).GetChild(1).GetComponent<InputField>().text == "武皇")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(2).GetChild(1).GetComponent<InputField>().text == "元楚")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(3).GetChild(1).GetComponent<InputField>().text == "金")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(4).GetChild(1).GetComponent<InputField>().text == "肖枫")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(5).GetChild(1).GetComponent<InputField>().text == "铁齿门")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(6).GetChild(1).GetComponent<InputField>().text == "丙")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(7).GetChild(1).GetComponent<InputField>().text == "丙")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(8).GetChild(1).GetComponent<InputField>().text == "丙")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(9).GetChild(1).GetComponent<InputField>().text == "不能")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(10).GetChild(1).GetComponent<InputField>().text == "心有灵犀一点通")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(11).GetChild(1).GetComponent<InputField>().text == "奔流到海不复回")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(12).GetChild(1).GetComponent<InputField>().text == "论语")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(13).GetChild(1).GetComponent<InputField>().text == "500500")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(14).GetChild(1).GetComponent<InputField>().text == "8")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(15).GetChild(1).GetComponent<InputField>().text == "祖冲之")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(16).GetChild(1).GetComponent<InputField>().text == "药王谷")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(17).GetChild(1).GetComponent<InputField>().text == "3")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(18).GetChild(1).GetComponent<InputField>().text == "鄂")
        {
            num++;
        }
        if (testQ.transform.GetChild(1).GetChild(0).GetChild(0).GetChild(0).GetChild(19).GetChild(1).GetComponent<InputField>().text == "不愿意")
        {
            num++;
        }
        // All twenty must match to pass; otherwise the correct count is shown, passMenpai_5 stays
        // false and ToTest can be paid for again.
        if (num == 20)
        {
            playerData.passMenpai_5 = true;
            notEnoughMoneyMessage.SetActive(true);
            notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "恭喜您通过了文考！";
        }
        else
        {
            notEnoughMoneyMessage.SetActive(true);
            notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "很遗憾，你没有通过文考！只答对了【" + num.ToString() + "】题";
        }
    }
    //加入门派5去学习武功
    public void ToLearnSkillsOfMenpai5()
    {
        // Sect 5 skills are gated only by passMenpai_5, not by playerData.menpai.
        if (playerData.passMenpai_5)
        {
            menpaiSkills_5.transform.parent.parent.parent.parent.gameObject.SetActive(true);
        }
        else
        {
            notEnoughMoneyMessage.SetActive(true);
            notEnoughMoneyMessage.transform.GetChild(0).GetComponent<Text>().text = "请先通过文考再来学习武功！";
        }
    }

    public void LeaveMenpai()
    {
        // Only leaving the sect stored under that exact string, spaces included, raises
        // leaveMenpai_1, which doubles the fee shown by ShowMoneyNumToJoinMenpai_1.
        if (playerData.menpai == "盖   帮")
        {
            playerData.leaveMenpai_1++;
        }
        // With no sect nothing changes and no message is shown.
        if (playerData.menpai != "无")
        {
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "你退出了【" + playerData.menpai + "】";
            smallMessage.SetActive(true);
            playerData.menpai = "无";
            menPaisShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetComponent<Text>().text = playerData.menpai;
            AllPros();//刷新属性加成
        }
    }

    /// <summary>
    /// Counts the skills in use; UseThisSkill compares this count with playerData.useSkillNum
    /// before letting another skill be switched on.
    /// </summary>
    public int GetIsUseSkillNum()
    {
        int rs = 0;
        for (int i = 0; i < cunSkills.Count; i++)
        {
            if (cunSkills[i].isUse)
            {
                rs += 1;
            }
        }
        return rs;
    }

    public void UseThisSkill()
    {
        // hasAtSkill is worked out before any toggle and is true when an attack skill is already
        // in use.
        bool hasAtSkill = false;
        int sNum = GetIsUseSkillNum();
        int clicked;
        int sid;
        for (int i = 0; i < cunSkills.Count; i++)
        {
            if (cunSkills[i].isAtkSkill && cunSkills[i].isUse)
            {
                hasAtSkill = true;
            }
        }
        clicked = 0;
        // The clicked row is the one whose child 4 button is selected; if none matches, clicked
        // stays 0.
        for (int i = 0; i < pSkillsShow.transform.childCount; i++)
        {
            if (pSkillsShow.transform.GetChild(i).GetChild(4).gameObject == EventSystem.current.currentSelectedGameObject)
            {
                clicked = i;
            }
        }
        sid = 0;
        // The skill is matched by name against the row's child 0 label; with duplicate names the
        // last match wins, and with no match sid stays 0.
        for (int i = 0; i < cunSkills.Count; i++)
         {
             if(pSkillsShow.transform.GetChild(clicked).GetChild(0).GetComponent<Text>().text == cunSkills[i].skillName)
             {
                 sid = i;
             }
         }
        // Each row has its own warning object at child 7, stored here for the checks below.
        cannotUseThisSkillMessage = pSkillsShow.transform.GetChild(clicked).GetChild(7).gameObject;
        //使用或取消
        if (!cunSkills[sid].isUse)
        {
            // Switching on needs a free place and, for an attack skill, no other attack skill in
            // use; with useSkillNum 3 and three skills already in use, the warning is shown
            // instead.
            if (sNum < playerData.useSkillNum)
            {
                //攻击技能，先判断已装备的技能里有没有其他攻击技能，没有才能装备
                if (cunSkills[sid].isAtkSkill)
                {
                    //有
                    if (hasAtSkill)
                    {
                        cannotUseThisSkillMessage.SetActive(true);
                    }
                    else
                    {
                        //没有
                        cunSkills[sid].isUse = !cunSkills[sid].isUse;
                    }
                }
                else
                {
                    //非攻击技能直接装备
                    cunSkills[sid].isUse = !cunSkills[sid].isUse;
                }
            }
            else
            {
                cannotUseThisSkillMessage.SetActive(true);
            }
        }
        else
        {
            // Switching a skill off is always allowed.
            cunSkills[sid].isUse = !cunSkills[sid].isUse;
        }

        // The button text follows the resulting state, so after a refused switch-on it shows the
        // unused text again.
        if (cunSkills[sid].isUse)
        {
            pSkillsShow.transform.GetChild(clicked).GetChild(4).GetChild(0).GetComponent<Text>().text = "<color=red>已使用</color>";
        }
        else
        {
            pSkillsShow.transform.GetChild(clicked).GetChild(4).GetChild(0).GetComponent<Text>().text = "<color=white>使用</color>";
        }
        // The counter shows in-use over allowed, such as "2/3", recounted after the change.
        pSkillsShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text =
            "使用数量：" + GetIsUseSkillNum().ToString() + "/" + playerData.useSkillNum.ToString();
        // AllPros runs after every click, including clicks that changed nothing.
        AllPros();
    }

    public void ToLearnSkill()
    {
        // id is the row of menPaisShow whose child 4 button is selected, 0 if none; learnSkills is
        // indexed by the same row order.
        int id = 0;
        for (int i = 0; i < menPaisShow.transform.childCount; i++)
        {
             if (EventSystem.current.currentSelectedGameObject == menPaisShow.transform.GetChild(i).GetChild(4).gameObject)
             {
                 id = i;
             }
        }
        // Each JoinMenpai method stores the child 0 label of its own row, so a member passes this
        // test only on the row of the sect they joined.
        if (playerData.menpai == menPaisShow.transform.GetChild(id).GetChild(0).GetComponent<Text>().text)
        {
            learnSkills[id].SetActive(true);
        }
        else
        {
            notInMenpaiMessage.SetActive(true);
        }
    }
}
