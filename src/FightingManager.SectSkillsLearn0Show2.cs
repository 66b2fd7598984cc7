/*
 * Handles two parts of a sect skills screen: LearnTheSkill_0 learns or levels up the skill whose
 * button was just clicked in the menpaiSkills_0 list, and ShowMenpaiSkills_2 refreshes the
 * menpaiSkills_2 list from the skills already learned. Both read the shared cunSkills list of
 * learned skills and playerData, and learning also writes to them: it spends playerData.dzExp,
 * plus a bag item for the final level. Each skill row is found by a fixed child index derived from
 * the skill id (id minus 9 in the first list, id minus 12 in the second), and the row's texts sit
 * at child slots 1 to 4. Refusals switch on dialogs found among the children of a fixed ancestor
 * of menpaiSkills_0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using Excel; // 使用ExcelDataReader

public partial class FightingManager: MonoBehaviour
{

    /// <summary>
    /// Works as a button handler: it reads the clicked button from the EventSystem, so it must run
    /// while that button is still the current selection. It finds the skill id, decides whether the
    /// prerequisite is met, and then either raises an owned skill by one level or adds a new one.
    /// Last, it refreshes the two exp labels.
    /// </summary>
    public void LearnTheSkill_0()
    {
            // k is the id of the skill to learn. Each row keeps its button at child 5 and the
            // skill id as text at child 6, and k comes from the row whose button is the selected
            // object. If no row matches, k keeps its initial 0.
            int k = 0;
            for(int i = 0;i < menpaiSkills_0.transform.childCount;i++)
            {
                if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == menpaiSkills_0.transform.GetChild(i).GetChild(5).gameObject)
                {
                    // int.Parse throws a FormatException if the id text at child 6 is not a plain
                    // integer.
                    k = int.Parse(menpaiSkills_0.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);                   
                }
            }
            // cunIds is built in the same order as cunSkills, so cunIds.IndexOf(id) is also that
            // skill's position in cunSkills. Every later cunSkills[cunIds.IndexOf(k)] relies on
            // this. The list is not updated when a skill is added below, and the method does not
            // need that, since it adds at most once and then ends.
            List<int> cunIds = new List<int>();//已学会的技能的id的集合
            for(int i = 0;i < cunSkills.Count;i++)
            {
                 cunIds.Add(cunSkills[i].id);
            }
        
            //s_01：判断修炼的技能前置技能是否达到
            bool canLearn = false;
            // Skills come in groups of three consecutive ids. An id divisible by 3 opens a group
            // and needs nothing. Any other id needs the previous id learned at a level above 38,
            // that is 39 or 40. Example: k = 10 needs skill 9 at level 39 or higher, while k = 9
            // passes at once.
            if(k % 3 == 0)
            {
                canLearn = true;
            }
            else
            {
                // Contains is checked first, so IndexOf cannot return -1 here.
                if(cunIds.Contains(k - 1) && cunSkills[cunIds.IndexOf(k - 1)].level > 38)
                {
                    canLearn = true;
                }
            }
            // canLearn is consulted only for skills not yet owned. Raising a skill the player
            // already has ignores the prerequisite.
            if(cunSkills.Count > 0)
            {
                // An owned skill is raised and a new one is added. The cap is level 40: levels 0
                // to 39 can still be raised, and a skill at 40 opens the dialog at child 2
                // instead.
                if(cunIds.Contains(k))
                {
                    //该技能已经修炼过
                    if(cunSkills[cunIds.IndexOf(k)].level < 40)
                    {
                        // The next level costs the skill's current dzExp, checked against the
                        // player's pool. An equal amount is enough.
                        if(playerData.dzExp >= cunSkills[cunIds.IndexOf(k)].dzExp)
                        {
                                //如果是修炼飞仙，查看千血酒数量是否足够
                            if(cunSkills[cunIds.IndexOf(k)].level == 39)
                            {
                                // The final step from 39 to 40 also costs qxjN of 千血酒. The bag is
                                // scanned by item name, and bagItemsAmounts is read at the same
                                // index as bagItems. The first match is used, and a missing item
                                // counts as 0.
                                int itemAmount = 0;
                                for(int i = 0;i < playerData.bagItems.Count;i++)
                                {
                                    if(playerData.bagItems[i].itemName == "千血酒")
                                    {
                                        itemAmount = playerData.bagItemsAmounts[i];
                                        break;
                                    }
                                }
                                // Example: with qxjN = 5 and 7 in the bag the check passes. The
                                // removal then goes through ReduceItemInBag with entry 70 of
                                // allItems.items and a count of 5.
                                if(itemAmount >= cunSkills[cunIds.IndexOf(k)].qxjN)
                                {
                                        ReduceItemInBag(allItems.items[70],cunSkills[cunIds.IndexOf(k)].qxjN);
                                        // Exp is deducted before level++ and UpBySkill, so the
                                        // price paid is the dzExp of the level being left. Row k -
                                        // 9 is then rewritten from the skill's fields as they
                                        // stand after UpBySkill has run with the new level.
                                        playerData.dzExp -= cunSkills[cunIds.IndexOf(k)].dzExp;
                                        cunSkills[cunIds.IndexOf(k)].level++;
                                        cunSkills[cunIds.IndexOf(k)].UpBySkill(cunSkills[cunIds.IndexOf(k)].level);
                                        // The row index is k - 9, so this list holds skill ids
                                        // starting at 9: id 9 is row 0 and id 11 is row 2.
                                        // Children 1 to 4 of a row hold level, realm, next cost
                                        // and description.
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(1).GetComponent<Text>().text = "当前等级："+cunSkills[cunIds.IndexOf(k)].level.ToString();
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(2).GetComponent<Text>().text = "境界："+cunSkills[cunIds.IndexOf(k)].bigLevel;
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(3).GetComponent<Text>().text = "升级所需经验："+cunSkills[cunIds.IndexOf(k)].dzExp;
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text = cunSkills[cunIds.IndexOf(k)].infor+"\n\n";
                                        // dazaoNeedDown is multiplied by 100 for display while
                                        // dazaoRateUp is shown as stored. For example, a
                                        // dazaoNeedDown of 0.05 shows as -5%, and a dazaoRateUp of
                                        // 5 shows as +5%.
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text 
                                        += "【打造成功率】:    +"+cunSkills[cunIds.IndexOf(k)].dazaoRateUp.ToString()+"%\n" +
                                        "【打造材料需求】:    -"+(cunSkills[cunIds.IndexOf(k)].dazaoNeedDown * 100).ToString()+"%";
                                }
                                else
                                {
                                    // The message dialog is child 1 of menpaiSkills_0's great-grandparent,
                                    // and child 0 of it
                                    // holds its text.
                                    menpaiSkills_0.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【"+cunSkills[cunIds.IndexOf(k)].qxjN.ToString()+"】个，数量不足，无法学习！";
                                    // Nothing is spent when the item count falls short; only the
                                    // message is shown.
                                    menpaiSkills_0.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                                }
                            }
                                else
                                {
                                        // Levels below 39 cost only dzExp. The deduction, level-up
                                        // and row refresh follow the same order as the final step,
                                        // without the item.
                                        playerData.dzExp -= cunSkills[cunIds.IndexOf(k)].dzExp;
                                        cunSkills[cunIds.IndexOf(k)].level++;
                                        cunSkills[cunIds.IndexOf(k)].UpBySkill(cunSkills[cunIds.IndexOf(k)].level);
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(1).GetComponent<Text>().text = "当前等级："+cunSkills[cunIds.IndexOf(k)].level.ToString();
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(2).GetComponent<Text>().text = "境界："+cunSkills[cunIds.IndexOf(k)].bigLevel;
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(3).GetComponent<Text>().text = "升级所需经验："+cunSkills[cunIds.IndexOf(k)].dzExp;
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text = cunSkills[cunIds.IndexOf(k)].infor+"\n\n";
                                        menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text 
                                        += "【打造成功率】:    +"+cunSkills[cunIds.IndexOf(k)].dazaoRateUp.ToString()+"%\n" +
                                        "【打造材料需求】:    -"+(cunSkills[cunIds.IndexOf(k)].dazaoNeedDown * 100).ToString()+"%";
                                }                        
                        }
                        else
                        {
                                // Reached when dzExp is below the next level's cost. No state
                                // changes, and the message dialog is shown.
                                menpaiSkills_0.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                                menpaiSkills_0.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                            //修炼已达到巅峰
                        menpaiSkills_0.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);
                    }
                }
                else
                {
                    //该技能尚未修炼过
                    if(playerData.dzExp >= allSkills.skills[k].dzExp)
                    {
                            // The exp check runs before the prerequisite check, so a skill that
                            // fails both shows the exp message, not the prerequisite one.
                            if(canLearn)
                            {
                                // The new entry is taken from the allSkills.skills catalogue at
                                // index k, so a catalogue index must equal its skill id. It is set
                                // to level 0 and not in use. UpBySkill(0) runs before the cost is
                                // read, so the deducted dzExp is the value after that call.
                                Skill newSkill = allSkills.skills[k];
                                newSkill.level = 0;
                                newSkill.isUse = false;
                                newSkill.UpBySkill(newSkill.level);
                                cunSkills.Add(newSkill);
                                playerData.dzExp -= newSkill.dzExp;              
                                    //个人信息表 ，新增技能
                                menpaiSkills_0.transform.GetChild(k - 9).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                                // For a fresh skill, level and realm are written as fixed texts
                                // instead of being read from the skill's fields. Only the cost and
                                // the description come from newSkill.
                                menpaiSkills_0.transform.GetChild(k - 9).GetChild(2).GetComponent<Text>().text = "境界：入门";
                                menpaiSkills_0.transform.GetChild(k - 9).GetChild(3).GetComponent<Text>().text = "升级所需经验："+newSkill.dzExp;
                                menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text = newSkill.infor+"\n\n";
                                menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text 
                                += "【打造成功率】:    +"+newSkill.dazaoRateUp.ToString()+"%\n" +
                                "【打造材料需求】:    -"+(newSkill.dazaoNeedDown * 100).ToString()+"%";
                            }
                            else
                            {
                                    menpaiSkills_0.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                                    menpaiSkills_0.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                            }
                    }
                    else
                    {
                        menpaiSkills_0.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                        menpaiSkills_0.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }                   
                }
            }
            else
            {
                //还没有学习过任何技能，所有技能都可修炼
                if(playerData.dzExp >= allSkills.skills[k].dzExp)
                {
                    // With nothing learned, Contains(k - 1) fails, so only ids divisible by 3 pass
                    // canLearn in this branch. For example, k = 10 shows the prerequisite message.
                    if(canLearn)
                    {
                            // These are the same steps as the new-skill path in the branch above,
                            // so a change to one belongs in the other as well.
                            Skill newSkill = allSkills.skills[k];
                            newSkill.level = 0;
                            newSkill.isUse = false;
                            newSkill.UpBySkill(newSkill.level);
                            cunSkills.Add(newSkill);
                            playerData.dzExp -= newSkill.dzExp;              
                            //个人信息表 ，新增技能
                            menpaiSkills_0.transform.GetChild(k - 9).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                            menpaiSkills_0.transform.GetChild(k - 9).GetChild(2).GetComponent<Text>().text = "境界：入门";
                            menpaiSkills_0.transform.GetChild(k - 9).GetChild(3).GetComponent<Text>().text = "升级所需经验："+newSkill.dzExp;
                            menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text = newSkill.infor+"\n\n";
                            menpaiSkills_0.transform.GetChild(k - 9).GetChild(4).GetComponent<Text>().text 
                            += "【打造成功率】:    +"+newSkill.dazaoRateUp.ToString()+"%\n" +
                            "【打造材料需求】:    -"+(newSkill.dazaoNeedDown * 100).ToString()+"%";
                    }
                    else
                    {
                        menpaiSkills_0.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                        menpaiSkills_0.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }

                }
                else
                {
                    menpaiSkills_0.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_0.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            // Both exp labels are refreshed on every path, including refusals, so they always show
            // playerData.dzExp after any deduction.
            showDzExp.text = "打造经验值："+playerData.dzExp.ToString();
            showDzExp1.text = "打造经验值："+playerData.dzExp.ToString();
    }    
    //展示门派绝学
    public void ShowMenpaiSkills_2()
    {
        // Writes the player's 历练 (playerData.exp) into the label at child 2, child 0 of
        // menpaiSkills_2's fourth ancestor, before the rows are filled. Only rows of skills found
        // in cunSkills are written, so rows of unlearned skills keep their previous text.
        menpaiSkills_2.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练："+playerData.exp.ToString();

            // Each learned skill with an id from 12 to 23 fills row id - 12 of menpaiSkills_2.
            // This list shows exp (历练) as the next cost, whereas the first list shows dzExp.
            for(int i = 0;i < cunSkills.Count;i++)
            {
                switch(cunSkills[i].id)
                {
                  // Example: id 12 fills row 0, and id 15 would fill row 3.
                  case 12:
                    menpaiSkills_2.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        // skillProKinds and skillProNums are parallel lists. The j-th kind indexes
                        // proNames for the label, and the j-th number is its bonus, each printed
                        // on its own line after the description. skillProNums needs at least as
                        // many entries as skillProKinds.
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(0).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }

                    break;
                    // Each case repeats case 12 with the row index one higher, so the id-to-row
                    // mapping stays id - 12 across all twelve cases.
                    case 13:
                    menpaiSkills_2.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(1).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 14:
                    menpaiSkills_2.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(2).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 15:
                    menpaiSkills_2.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(3).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 16:
                    menpaiSkills_2.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(4).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 17:
                    menpaiSkills_2.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(5).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 18:
                    menpaiSkills_2.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(6).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 19:
                    menpaiSkills_2.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(7).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 20:
                    menpaiSkills_2.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(8).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 21:
                    menpaiSkills_2.transform.GetChild(9).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(9).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(9).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(9).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(9).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 22:
                    menpaiSkills_2.transform.GetChild(10).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(10).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(10).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    case 23:
                    menpaiSkills_2.transform.GetChild(11).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_2.transform.GetChild(11).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_2.transform.GetChild(11).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_2.transform.GetChild(11).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                        for(int j = 0;j < cunSkills[i].skillProKinds.Count;j++)
                        {
                            menpaiSkills_2.transform.GetChild(11).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                        }
                    break;
                    // Ids outside 12 to 23, including those shown in the first list, have no row
                    // here and are skipped.
                    default:
                    break;                                     
                }
            }
        
    }
}
