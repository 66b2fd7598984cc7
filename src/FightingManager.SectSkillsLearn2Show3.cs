/*
 * Handles the second sect-skill panel's learn and upgrade button and fills the third panel's rows
 * from the player's owned skills. LearnTheSkill_2 reads the clicked row's skill id from the UI and
 * decides between learning the skill fresh and raising an owned one. It spends playerData.exp, and
 * at the last level an item too, then rewrites that row's labels and refreshes the experience
 * displays. ShowMenpaiSkills_3 only reads cunSkills and writes labels, placing skills 24 to 35
 * into rows 0 to 11. Both methods share cunSkills, proNames, playerData and the same label layout
 * in each row: children 1 to 4 hold level, realm, upgrade cost and description.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using Excel;

public partial class FightingManager : MonoBehaviour
{
    /// <summary>
    /// Button handler: finds the skill id of the clicked row, checks the chain prerequisite, then
    /// learns the skill, upgrades it or shows a refusal message, and ends by refreshing every
    /// experience display whatever branch ran.
    /// </summary>
    public void LearnTheSkill_2()
    {
        // Stays 0 if no row's button is the selected object, so the rest of the method then works
        // on skill 0.
        int skillID = 0;
        for (int i = 0; i < menpaiSkills_2.transform.childCount; i++)
        {
            // Child 5 of each row is its button, and child 6 is a Text holding that row's skill
            // id; the loop has no break, so the last matching row wins.
            if (EventSystem.current.currentSelectedGameObject == menpaiSkills_2.transform.GetChild(i).GetChild(5).gameObject)
            {
                // int.Parse throws if the id Text is not a plain integer, aborting the handler
                // before any state changes.
                skillID = int.Parse(menpaiSkills_2.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);
            }
        }
        // Parallel list of owned skill ids, so temp.IndexOf(id) is also the index into cunSkills.
        List<int> temp = new List<int>();
        for (int i = 0; i < cunSkills.Count; i++)
        {
            temp.Add(cunSkills[i].id);
        }
        //判断是否够资格学此技能
        bool canLearn = false;
        // Skills form chains of three, and an id divisible by 3 starts a chain with no
        // prerequisite. Any other id needs the id just before it owned at level 39 or higher; for
        // example, 13 needs skill 12 at level 39 or 40.
        if (skillID % 3 == 0)
        {
            canLearn = true;
        }
        else
        {
            if (temp.Contains(skillID - 1))
            {
                // "> 38" means 39 or 40; a prerequisite at level 38 still refuses.
                if (cunSkills[temp.IndexOf(skillID - 1)].level > 38)
                {
                    canLearn = true;
                }
            }
        }
        // With no skills owned, only a chain head can be learned (checked again with % 3 below).
        // canLearn is not used on that path.
        if (cunSkills.Count > 0)
        {
            // Owned skill: this is the upgrade path, and canLearn is ignored here.
            if (temp.Contains(skillID))//如果当前技能存有
            {
                // 40 is the level cap; a skill already at 40 falls to the panel shown in the else
                // branch.
                if (cunSkills[temp.IndexOf(skillID)].level < 40)
                {
                    // Experience is checked before the level-39 item check, so at level 39 with
                    // enough experience but too few items nothing is spent.
                    if (playerData.exp >= cunSkills[temp.IndexOf(skillID)].exp)
                    {
                        // Going from 39 to 40 additionally costs qxjN units of the bag item named
                        // "千血酒".
                        if (cunSkills[temp.IndexOf(skillID)].level == 39)
                        {
                            int qxjAmount = 0;
                            // Takes the amount from the first bag slot with that name; if none
                            // exists the count stays 0 and the upgrade is refused unless qxjN is 0
                            // or less.
                            for (int i = 0; i < playerData.bagItems.Count; i++)
                            {
                                if (playerData.bagItems[i].itemName == "千血酒")
                                {
                                    qxjAmount = playerData.bagItemsAmounts[i];
                                    break;
                                }
                            }
                            {
                                if (qxjAmount >= cunSkills[temp.IndexOf(skillID)].qxjN)
                                {
                                    // The quantity removed is qxjN, passed with the item at index
                                    // 70 of allItems.items.
                                    ReduceItemInBag(allItems.items[70], cunSkills[temp.IndexOf(skillID)].qxjN);
                                    // The cost deducted is the exp requirement before the level
                                    // rises; UpBySkill then recomputes the skill's stats for the
                                    // new level, so the label written below shows the next
                                    // requirement.
                                    playerData.exp -= cunSkills[temp.IndexOf(skillID)].exp;
                                    cunSkills[temp.IndexOf(skillID)].level++;
                                    cunSkills[temp.IndexOf(skillID)].UpBySkill(cunSkills[temp.IndexOf(skillID)].level);
                                    // Rows on this panel are indexed by skillID - 12, so skill 15
                                    // updates row 3; an id outside 12 to 23 has no matching row.
                                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[temp.IndexOf(skillID)].level.ToString();
                                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[temp.IndexOf(skillID)].bigLevel;
                                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[temp.IndexOf(skillID)].exp;
                                    // The description is reset to infor plus a newline, then one
                                    // line is appended per property.
                                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>().text = cunSkills[temp.IndexOf(skillID)].infor + "\n";
                                    // skillProKinds and skillProNums are read in parallel: kinds
                                    // [2] with nums [15] appends "【" + proNames[2] + "】:    +15".
                                    for (int i = 0; i < cunSkills[temp.IndexOf(skillID)].skillProKinds.Count; i++)
                                    {
                                        Text xincunText = menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>();
                                        xincunText.text += "【" + proNames[cunSkills[temp.IndexOf(skillID)].skillProKinds[i]] + "】:    +" + cunSkills[temp.IndexOf(skillID)].skillProNums[i].ToString() + "\n";
                                    }
                                }
                                else
                                {
                                    menpaiSkills_2.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【" + cunSkills[temp.IndexOf(skillID)].qxjN.ToString() + "】个，数量不足，无法学习！";
                                    menpaiSkills_2.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                                }
                            }
                        }
                        else
                        {
                            // Ordinary upgrade below level 39: the same steps as the level-40
                            // upgrade, without the item cost.
                            playerData.exp -= cunSkills[temp.IndexOf(skillID)].exp;
                            cunSkills[temp.IndexOf(skillID)].level++;
                            cunSkills[temp.IndexOf(skillID)].UpBySkill(cunSkills[temp.IndexOf(skillID)].level);
                            menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[temp.IndexOf(skillID)].level.ToString();
                            menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[temp.IndexOf(skillID)].bigLevel;
                            menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[temp.IndexOf(skillID)].exp;
                            menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>().text = cunSkills[temp.IndexOf(skillID)].infor + "\n";
                            for (int i = 0; i < cunSkills[temp.IndexOf(skillID)].skillProKinds.Count; i++)
                            {
                                Text xincunText = menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>();
                                xincunText.text += "【" + proNames[cunSkills[temp.IndexOf(skillID)].skillProKinds[i]] + "】:    +" + cunSkills[temp.IndexOf(skillID)].skillProNums[i].ToString() + "\n";
                            }
                        }
                    }
                    else
                    {
                        // Child 1 three parents above the panel is the shared message popup, and
                        // its child 0 holds the text.
                        menpaiSkills_2.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                        menpaiSkills_2.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    // Max-level case: a separate popup, child 2, is shown with no text set.
                    menpaiSkills_2.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);
                }
            }
            else//该技能未曾拥有
            {
                // Not yet owned: a first-time learn costs the skill's exp from the allSkills
                // catalog, and the prerequisite is checked only after experience is found
                // sufficient.
                if (playerData.exp >= allSkills.skills[skillID].exp)
                {
                    if (canLearn == true)
                    {
                        // The catalog entry is reset to level 0 and not in use, and UpBySkill(0)
                        // sets its stats, before that same entry is appended to cunSkills.
                        allSkills.skills[skillID].level = 0;
                        allSkills.skills[skillID].isUse = false;
                        allSkills.skills[skillID].UpBySkill(0);
                        cunSkills.Add(allSkills.skills[skillID]);
                        // Deduction happens after UpBySkill(0), so it uses the exp value as it
                        // stands after that call, while the check above read it before.
                        playerData.exp -= allSkills.skills[skillID].exp;
                        // The fresh row shows fixed level 0 and realm labels instead of reading
                        // level and bigLevel.
                        menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                        menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(2).GetComponent<Text>().text = "境界：入门";
                        menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[skillID].exp;
                        menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>().text = allSkills.skills[skillID].infor + "\n";
                        for (int i = 0; i < allSkills.skills[skillID].skillProKinds.Count; i++)
                        {
                            Text xincunText = menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>();
                            xincunText.text += "【" + proNames[allSkills.skills[skillID].skillProKinds[i]] + "】:    +" + allSkills.skills[skillID].skillProNums[i].ToString() + "\n";
                        }
                    }
                    else
                    {
                        // Reached when skillID is not a chain start and its predecessor is missing
                        // or below level 39.
                        menpaiSkills_2.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                        menpaiSkills_2.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    menpaiSkills_2.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_2.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
        }
        else//目前一个技能都没有
        {
            //如果可以学，即是某门派技能1
            if (playerData.exp >= allSkills.skills[skillID].exp)
            {
                // With nothing owned no predecessor can exist, so only a chain-start id (divisible
                // by 3) may be learned.
                if (skillID % 3 == 0)
                {
                    allSkills.skills[skillID].level = 0;
                    allSkills.skills[skillID].isUse = false;
                    allSkills.skills[skillID].UpBySkill(0);
                    cunSkills.Add(allSkills.skills[skillID]);
                    playerData.exp -= allSkills.skills[skillID].exp;
                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(2).GetComponent<Text>().text = "境界：入门";
                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[skillID].exp;
                    menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>().text = allSkills.skills[skillID].infor + "\n";
                    for (int i = 0; i < allSkills.skills[skillID].skillProKinds.Count; i++)
                    {
                        Text xincunText = menpaiSkills_2.transform.GetChild(skillID - 12).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[allSkills.skills[skillID].skillProKinds[i]] + "】:    +" + allSkills.skills[skillID].skillProNums[i].ToString() + "\n";
                    }
                }
                else
                {
                    // Any non-chain-start id is refused here, even with enough experience.
                    menpaiSkills_2.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                    menpaiSkills_2.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                menpaiSkills_2.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                menpaiSkills_2.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
            }
        }
        //刷新环境
        menpaiSkills_2.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Child 3 of playertext holds the experience bar, and its child 4 shows "exp/levelUpExp".
        playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
        // The cast makes the division floating point; exp 50 with levelUpExp 200 gives 0.25,
        // whereas integer division would give 0.
        playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
    }

    /// <summary>
    /// Fills the third sect panel's rows from cunSkills; rows for skills the player does not own
    /// are not touched and keep whatever text they had.
    /// </summary>
    public void ShowMenpaiSkills_3()
    {
        // Shows current experience in the header, four parents up and then child 2/0, the same
        // spot that LearnTheSkill_3 refreshes.
        menpaiSkills_3.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Each owned skill is checked against the twelve ids this panel handles; ids from other
        // panels match no case and are skipped.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            // Row index is id - 24: case 24 writes row 0 and case 35 writes row 11, using the same
            // child layout as the learn handler.
            switch (cunSkills[i].id)
            {
                // Level, realm and upgrade cost go to children 1 to 3, and child 4 is rebuilt as
                // infor plus one property line per skillProKinds entry.
                case 24:
                    menpaiSkills_3.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    // proNames is indexed by each property kind, and skillProNums[j] must exist
                    // for every kind index j.
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(0).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    // Without the break the switch would not compile; each id writes exactly one
                    // row.
                    break;
                case 25:
                    menpaiSkills_3.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(1).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 26:
                    menpaiSkills_3.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(2).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 27:
                    menpaiSkills_3.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(3).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 28:
                    menpaiSkills_3.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(4).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                // Row 5, the first row of the second half of the panel; the steps are the same as
                // for row 0.
                case 29:
                    menpaiSkills_3.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(5).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 30:
                    menpaiSkills_3.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(6).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 31:
                    menpaiSkills_3.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(7).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 32:
                    menpaiSkills_3.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(8).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                // Row 9.
                case 33:
                    menpaiSkills_3.transform.GetChild(9).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(9).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(9).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(9).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(9).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 34:
                    menpaiSkills_3.transform.GetChild(10).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(10).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(10).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                // Row 11, the last row; an owned id above 35 would have no row and is ignored.
                case 35:
                    menpaiSkills_3.transform.GetChild(11).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_3.transform.GetChild(11).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_3.transform.GetChild(11).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_3.transform.GetChild(11).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text xincunText = menpaiSkills_3.transform.GetChild(11).GetChild(4).GetComponent<Text>();
                        xincunText.text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    // Ends the last case; the outer loop then moves to the next owned skill.
                    break;
            }
        }
    }
}
