/*
 * Drives two sect skill panels of the fighting screen: one where skills are trained with
 * experience (playerData.exp) and one where forging skills are shown with forging experience
 * (playerData.dzExp). ShowMenpaiSkills_1 and ShowMenpaiSkills_0 copy each learned skill in
 * cunSkills into the panel row matched to its id. LearnTheSkill_1 finds which row's button was
 * pressed and checks prerequisites, cost and the level cap. It then either adds a skill from
 * allSkills.skills to cunSkills or raises one already there, and redraws that row. PassMenpai_0
 * opens the forging panel in exchange for five of a level-dependent material, whose name
 * ShowCailiaoName displays. The training code relies on a skill's id being both its row index in
 * menpaiSkills_1 and its index in allSkills.skills.
 */
using System.Collections.Generic;
using UnityEngine;

using System;
using UnityEngine.UI;

public partial class FightingManager : MonoBehaviour
{
    public void ShowMenpaiSkills_1()
    {
        // The experience label sits outside the skill list: four parents up from menpaiSkills_1,
        // then child 2 and its child 0, so moving the panel in the hierarchy changes this path. It
        // is rewritten on every call, even when cunSkills is empty.
        menpaiSkills_1.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Each learned skill updates only its own row. Rows for skills not in cunSkills keep
        // whatever text they already have, and ids outside 0 to 8 fall through the switch
        // untouched.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            switch (cunSkills[i].id)
            {
                case 0:
                    // Every case repeats the same layout with the row index equal to the id: child
                    // 1 is the level, child 2 the realm (bigLevel), child 3 the experience the
                    // next level costs, and child 4 the description followed by one line per
                    // attribute bonus.
                    menpaiSkills_1.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    // The description is assigned with = rather than +=, which clears the old
                    // bonus lines before the loop below appends the current ones; without it,
                    // repeated calls would stack duplicate lines.
                    menpaiSkills_1.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    // skillProKinds and skillProNums are parallel lists read at the same p, and
                    // each kind is an index into proNames; for example kinds [2] and nums [15]
                    // give one line "【" + proNames[2] + "】:    +15".
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(0).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 1:
                    menpaiSkills_1.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(1).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 2:
                    menpaiSkills_1.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(2).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 3:
                    menpaiSkills_1.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(3).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 4:
                    menpaiSkills_1.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(4).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 5:
                    menpaiSkills_1.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(5).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 6:
                    menpaiSkills_1.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(6).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 7:
                    menpaiSkills_1.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(7).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
                case 8:
                    menpaiSkills_1.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_1.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_1.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_1.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int p = 0; p < cunSkills[i].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(8).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[p]] + "】:    +" + cunSkills[i].skillProNums[p] + "\n";
                    }
                    break;
            }
        }
    }

    //修习技能
    public void LearnTheSkill_1()
    {
        //当前学习技能的id
        int pos = 0;
        //执行学习的技能按钮
        for (int p = 0; p < menpaiSkills_1.transform.childCount; p++)
        {
            // Each row's child 5 is the object compared with the EventSystem's selected object,
            // and its child 6 is a Text holding the skill id as digits. If no row matches, pos
            // stays 0, and int.Parse throws if the text is not a plain integer.
            if (UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == menpaiSkills_1.transform.GetChild(p).GetChild(5).gameObject)
            {
                pos = int.Parse(menpaiSkills_1.transform.GetChild(p).GetChild(6).GetComponent<Text>().text);
            }
        }

        //获取玩家当前技能的id列表
        List<int> skillIds = new List<int>();
        // skillIds mirrors cunSkills position for position, so skillIds.IndexOf(id) below is also
        // the index of that skill in cunSkills; with duplicate ids the first one wins.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            skillIds.Add(cunSkills[i].id);
        }

        //是否满足前置技能条件
        bool canLearn = false;
        // Skills come in groups of three ids, and the first of each group (0, 3, 6) needs no
        // prerequisite. Any other id needs the id just before it already learned at level 39 or
        // more, since level > 38; for example pos 4 needs skill 3 at 39 or 40, and pos 5 needs
        // skill 4.
        if (pos % 3 == 0)
        {
            canLearn = true;
        }
        else if (skillIds.Contains(pos - 1) && cunSkills[skillIds.IndexOf(pos - 1)].level > 38)
        {
            canLearn = true;
        }

        // With nothing learned yet, the else-if branch further down handles the request and allows
        // only pos % 3 == 0, which matches what canLearn gives on an empty list.
        if (cunSkills.Count > 0)
        {
            // A skill already in cunSkills is trained further in place; any other id becomes a new
            // skill taken from allSkills.skills[pos].
            if (skillIds.Contains(pos))//已学过的技能，继续修炼
            {
                // Level 40 is the cap; at 40 the levelIs40 panel is shown and nothing is spent.
                if (cunSkills[skillIds.IndexOf(pos)].level < 40)
                {
                    // The experience check comes first for every upgrade, so at level 39 the
                    // player needs both enough exp and enough of the item checked below.
                    if (playerData.exp >= cunSkills[skillIds.IndexOf(pos)].exp)//排除 经验值不足的时候
                    {
                        // The step from 39 to 40 additionally costs qxjN of the bag item named
                        // "千血酒".
                        if (cunSkills[skillIds.IndexOf(pos)].level == 39)
                        {
                            // qjN is the stack count of the first bag entry with that name and
                            // stays 0 if there is none, so a missing item fails the check below
                            // unless qxjN is 0 or less.
                            int qjN = 0;
                            for (int i = 0; i < playerData.bagItems.Count; i++)
                            {
                                if (playerData.bagItems[i].itemName == "千血酒")
                                {
                                    qjN = playerData.bagItemsAmounts[i];
                                    break;
                                }
                            }

                            // When enough are held, qxjN units of allItems.items[70] are removed
                            // through ReduceItemInBag before the exp is charged and the level
                            // raised.
                            if (qjN >= cunSkills[skillIds.IndexOf(pos)].qxjN)
                            {
                                //减少修炼所需绝世药品
                                ReduceItemInBag(allItems.items[70], cunSkills[skillIds.IndexOf(pos)].qxjN);

                                //修炼技能
                                playerData.exp -= cunSkills[skillIds.IndexOf(pos)].exp;//减少所用修炼经验
                                // Exp was charged on the line above with the cost of the current
                                // level, before level++ and UpBySkill run; for example a cost of
                                // 100 at level 10 with 250 exp leaves 150 exp and level 11.
                                cunSkills[skillIds.IndexOf(pos)].level++;//增加该修炼技能对应的技能修习等级
                                // UpBySkill receives the new level, so after a 39 to 40 step it is
                                // called with 40.
                                cunSkills[skillIds.IndexOf(pos)].UpBySkill(cunSkills[skillIds.IndexOf(pos)].level);//计算并加强角色属性
                                // The row is picked by GetChild(pos) rather than looked up, which
                                // relies on the row index equalling the skill id as in
                                // ShowMenpaiSkills_1.
                                menpaiSkills_1.transform.GetChild(pos).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[skillIds.IndexOf(pos)].level.ToString();
                                menpaiSkills_1.transform.GetChild(pos).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[skillIds.IndexOf(pos)].bigLevel;
                                // The cost shown is whatever exp holds after UpBySkill has run for
                                // the new level.
                                menpaiSkills_1.transform.GetChild(pos).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[skillIds.IndexOf(pos)].exp;
                                menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text = cunSkills[skillIds.IndexOf(pos)].infor + "\n";
                                for (int p = 0; p < cunSkills[skillIds.IndexOf(pos)].skillProKinds.Count; p++)
                                {
                                    menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[skillIds.IndexOf(pos)].skillProKinds[p]] + "】:    +" + cunSkills[skillIds.IndexOf(pos)].skillProNums[p] + "\n";
                                }
                            }
                            else
                            {
                                //不足，提示无法学习
                                notEnoughExpMessage.transform.GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【" + cunSkills[skillIds.IndexOf(pos)].qxjN + "】个，数量不足，无法学习！";
                                // notEnoughExpMessage is shared by every refusal in this method;
                                // only its text changes before it is activated.
                                notEnoughExpMessage.SetActive(true);
                            }


                        }
                        else
                        {
                            //修炼技能
                            playerData.exp -= cunSkills[skillIds.IndexOf(pos)].exp;//减少所用修炼经验
                            // Same order as the level-39 branch without the item cost: charge the
                            // current cost, raise the level, let UpBySkill apply the new level,
                            // then redraw the row.
                            cunSkills[skillIds.IndexOf(pos)].level++;//增加该修炼技能对应的技能修习等级
                            cunSkills[skillIds.IndexOf(pos)].UpBySkill(cunSkills[skillIds.IndexOf(pos)].level);//计算并加强角色属性
                            menpaiSkills_1.transform.GetChild(pos).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[skillIds.IndexOf(pos)].level.ToString();
                            menpaiSkills_1.transform.GetChild(pos).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[skillIds.IndexOf(pos)].bigLevel;
                            menpaiSkills_1.transform.GetChild(pos).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[skillIds.IndexOf(pos)].exp;
                            menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text = cunSkills[skillIds.IndexOf(pos)].infor + "\n";
                            for (int p = 0; p < cunSkills[skillIds.IndexOf(pos)].skillProKinds.Count; p++)
                            {
                                menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[skillIds.IndexOf(pos)].skillProKinds[p]] + "】:    +" + cunSkills[skillIds.IndexOf(pos)].skillProNums[p] + "\n";
                            }
                        }
                    }
                    else
                    {
                        //不足，提示无法学习
                        notEnoughExpMessage.transform.GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                        // Reached when a learned skill below level 40 costs more exp than the
                        // player has.
                        notEnoughExpMessage.SetActive(true);
                    }


                }
                else
                {
                    //不能继续学习了
                    levelIs40.SetActive(true);
                }
            }
            else if (playerData.exp >= allSkills.skills[pos].exp)//排除 经验值不足的时候
            {
                // The cost check above runs before canLearn is tested, so a locked skill with too
                // little exp shows the cost message rather than the prerequisite one.
                if (canLearn)
                {
                    //修炼技能
                    allSkills.skills[pos].level = 0;//初始化技能修习等级
                    // A newly learned skill starts at level 0 with isUse false.
                    allSkills.skills[pos].isUse = false;
                    allSkills.skills[pos].UpBySkill(0);//计算并加强角色属性
                    // The object from allSkills.skills is added to cunSkills after UpBySkill(0)
                    // has run on it.
                    cunSkills.Add(allSkills.skills[pos]);
                    // The amount charged is read after UpBySkill(0), so it is the value that call
                    // leaves in exp.
                    playerData.exp -= allSkills.skills[pos].exp;//减少所用修炼经验
                    // Level 0 and the realm text are written as fixed strings rather than read
                    // from the skill.
                    menpaiSkills_1.transform.GetChild(pos).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                    menpaiSkills_1.transform.GetChild(pos).GetChild(2).GetComponent<Text>().text = "境界：入门";
                    menpaiSkills_1.transform.GetChild(pos).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[pos].exp;
                    menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text = allSkills.skills[pos].infor + "\n";
                    for (int p = 0; p < allSkills.skills[pos].skillProKinds.Count; p++)
                    {
                        menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text += "【" + proNames[allSkills.skills[pos].skillProKinds[p]] + "】:    +" + allSkills.skills[pos].skillProNums[p] + "\n";
                    }
                }
                else
                {
                    //开启提示，前置技能等级不足
                    notEnoughExpMessage.transform.GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                    // Shown when exp is enough but canLearn is false.
                    notEnoughExpMessage.SetActive(true);
                }
            }
            else
            {
                //不足，提示无法学习
                notEnoughExpMessage.transform.GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                notEnoughExpMessage.SetActive(true);
            }
        }
        else if (playerData.exp >= allSkills.skills[pos].exp)//排除 经验值不足的时候
        {
            // With cunSkills empty no prerequisite can be met, so only the first skill of a group
            // is allowed; the steps mirror the new-skill branch above.
            if (pos % 3 == 0)
            {
                //修炼技能
                allSkills.skills[pos].level = 0;//初始化技能修习等级
                allSkills.skills[pos].isUse = false;
                allSkills.skills[pos].UpBySkill(0);//计算并加强角色属性
                cunSkills.Add(allSkills.skills[pos]);
                playerData.exp -= allSkills.skills[pos].exp;//减少所用修炼经验
                menpaiSkills_1.transform.GetChild(pos).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                menpaiSkills_1.transform.GetChild(pos).GetChild(2).GetComponent<Text>().text = "境界：入门";
                menpaiSkills_1.transform.GetChild(pos).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[pos].exp;
                menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text = allSkills.skills[pos].infor + "\n";
                for (int p = 0; p < allSkills.skills[pos].skillProKinds.Count; p++)
                {
                    menpaiSkills_1.transform.GetChild(pos).GetChild(4).GetComponent<Text>().text += "【" + proNames[allSkills.skills[pos].skillProKinds[p]] + "】:    +" + allSkills.skills[pos].skillProNums[p] + "\n";
                }
            }
            else
            {
                //开启提示，前置技能等级不足
                notEnoughExpMessage.transform.GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                notEnoughExpMessage.SetActive(true);
            }
        }
        else
        {
            //不足，提示无法学习
            notEnoughExpMessage.transform.GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
            // Reached only when cunSkills is empty and exp is below the cost of
            // allSkills.skills[pos].
            notEnoughExpMessage.SetActive(true);
        }

        // The header and the player bar are refreshed after every outcome, including refusals
        // where exp did not change.
        menpaiSkills_1.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // playertext child 3 holds the experience bar, and its child 4 text shows exp and
        // levelUpExp separated by a slash.
        playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp;
        // The cast to float gives a fractional slider value; for example exp 150 with levelUpExp
        // 300 sets 0.5.
        playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
    }

    public void ShowCailiaoName()
    {
        // Level 0 leaves clName unchanged; level n shows cailiaoJcName[n - 1], so the array needs
        // at least as many entries as the highest level reached.
        if (playerData.level > 0)
            clName.text = cailiaoJcName[playerData.level - 1];
    }

    /// <summary>
    /// The material required is cailiaoJcName[level - 1], the same name ShowCailiaoName displays,
    /// and the price is five units.
    /// </summary>
    public void PassMenpai_0()
    {
        // pos is only read once ifHaveItem has become true.
        int pos = 0;//道具位置
        bool ifHaveItem = false;//是否拥有所需材料
        if (playerData.level > 0)
        {
            if (playerData.bagItems.Count > 0)
            {
                // Only the first bag entry with the matching name is counted; stacks split across
                // several entries are not summed.
                for (int i = 0; i < playerData.bagItems.Count; i++)
                {
                    if (playerData.bagItems[i].itemName == cailiaoJcName[playerData.level - 1])
                    {
                        pos = i;
                        ifHaveItem = true;
                        break;
                    }
                }
                if (ifHaveItem)
                {
                    // Exactly five units are removed through ReduceItemInBag before
                    // learnSkillsOfMenpai_0 is activated.
                    if (playerData.bagItemsAmounts[pos] >= 5)
                    {
                        ReduceItemInBag(playerData.bagItems[pos], 5);

                        learnSkillsOfMenpai_0.SetActive(true);


                    }
                    else
                    {
                        // A missing item, too few units and an empty bag all show this same text.
                        showMessageMenpai_0.SetActive(true);
                        showMessageMenpai_0.transform.GetChild(0).GetComponent<Text>().text = "材料不足，攒够再来吧！";
                    }
                }
                else
                {
                    showMessageMenpai_0.SetActive(true);
                    showMessageMenpai_0.transform.GetChild(0).GetComponent<Text>().text = "材料不足，攒够再来吧！";
                }
            }
            else
            {
                showMessageMenpai_0.SetActive(true);
                showMessageMenpai_0.transform.GetChild(0).GetComponent<Text>().text = "材料不足，攒够再来吧！";
            }
        }
        else
        {
            //提示学习条件不足
            showMessageMenpai_0.SetActive(true);
            // Level 0 gets its own message and no bag lookup.
            showMessageMenpai_0.transform.GetChild(0).GetComponent<Text>().text = "年轻人，你还无法领悟我的技能，去修炼修炼再来吧！";
        }
    }

    /// <summary>
    /// Both forging experience labels show the same value. Forging skills show their dzExp cost,
    /// not exp.
    /// </summary>
    public void ShowMenpaiSkills_0()
    {
        showDzExp.text = "打造经验值：" + playerData.dzExp.ToString();
        showDzExp1.text = "打造经验值：" + playerData.dzExp.ToString();
        // Forging skills have ids 9 to 11 and sit in rows 0 to 2 of menpaiSkills_0, so the row
        // index is the id minus 9; other ids in cunSkills are skipped here.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            switch (cunSkills[i].id)
            {
                case 9:
                    menpaiSkills_0.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_0.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_0.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需打造经验：" + cunSkills[i].dzExp;
                    // The description is followed by a blank line and two fixed bonus lines
                    // instead of the proNames loop used for training skills.
                    menpaiSkills_0.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n\n";
                    // dazaoRateUp is shown as it is with a percent sign, while dazaoNeedDown is
                    // multiplied by 100 first; for example 0.25 shows "-25%".
                    menpaiSkills_0.transform.GetChild(0).GetChild(4).GetComponent<Text>().text += "【打造成功率】:    +" + cunSkills[i].dazaoRateUp.ToString() + "%" + "\n【打造材料需求】:    -" + (cunSkills[i].dazaoNeedDown * 100).ToString() + "%";
                    break;
                case 10:
                    menpaiSkills_0.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_0.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_0.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需打造经验：" + cunSkills[i].dzExp;
                    menpaiSkills_0.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n\n";
                    menpaiSkills_0.transform.GetChild(1).GetChild(4).GetComponent<Text>().text += "【打造成功率】:    +" + cunSkills[i].dazaoRateUp.ToString() + "%" + "\n【打造材料需求】:    -" + (cunSkills[i].dazaoNeedDown * 100).ToString() + "%";
                    break;
                case 11:
                    menpaiSkills_0.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_0.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_0.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需打造经验：" + cunSkills[i].dzExp;
                    menpaiSkills_0.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n\n";
                    menpaiSkills_0.transform.GetChild(2).GetChild(4).GetComponent<Text>().text += "【打造成功率】:    +" + cunSkills[i].dazaoRateUp.ToString() + "%" + "\n【打造材料需求】:    -" + (cunSkills[i].dazaoNeedDown * 100).ToString() + "%";
                    break;
            }
        }
    }
}
