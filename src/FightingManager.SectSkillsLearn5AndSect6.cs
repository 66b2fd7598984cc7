/*
 * Learns or upgrades the skill whose button is currently selected in one of two skill panels, and
 * fills the second panel's rows from the player's learned skills. Each learn method reads the
 * chosen skill id from a label beside the pressed button. It checks that id against cunSkills,
 * playerData.exp, the bag and the previous skill in the group of three. On success it changes the
 * skill and the player's resources, then rewrites that skill's row. The first panel places id N at
 * row N - 48 and the second at row N - 57, which ShowMenpaiSkills_6 also assumes. The experience
 * labels and slider are refreshed on every call, even when learning fails.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Excel;
using UnityEngine.SceneManagement;

public partial class FightingManager : MonoBehaviour
{
    //关于功法------------------------------------------------------------
    //学习功法
    public void LearnTheSkill_5()
    {
        // Stays 0 if no row's button (child 5) is the object the EventSystem currently has
        // selected; otherwise it becomes that row's skill id.
        int theIndex = 0;
        //找到所选功法位置
        for (int i = 0; i<menpaiSkills_5.transform.childCount; i++)
        {
            // Each row is expected to hold its button at child 5 and its skill id as text at child
            // 6. Only the pressed button can equal currentSelectedGameObject, so at most one row
            // sets theIndex. int.Parse throws if the label text is not an integer.
            if (menpaiSkills_5.transform.GetChild(i).GetChild(5).gameObject == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject)
            {
                theIndex = int.Parse(menpaiSkills_5.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);
            }
        }
        //收集已学功法的id
        List<int> theSkillsIds = new List<int>();
        // theSkillsIds is built in the same order as cunSkills, so theSkillsIds.IndexOf(id) is
        // also the position of that skill in cunSkills. For example, cunSkills with ids [48, 49]
        // gives IndexOf(49) == 1, and cunSkills[1] is skill 49.
        for(int i = 0;i< cunSkills.Count; i++)
        {
            theSkillsIds.Add(cunSkills[i].id);
        }
        //计算能否学习
        bool isCanLearnTheSkill = false;
        // An id divisible by 3 is the first of its group of three and needs no prerequisite; any other id needs
        // the skill with id one lower already learned above level 38, i.e. at 39 or 40.
        if (theIndex % 3 == 0)//如果是无门派功法肯定能学
        {
            isCanLearnTheSkill = true;
        } else if (theSkillsIds.Contains(theIndex - 1) && cunSkills[theSkillsIds.IndexOf(theIndex - 1)].level > 38)
        {
                isCanLearnTheSkill = true;
        }
        //先计算当前是否有此技能，如果有，则只涨该等级提升所需历练，如果没有，则学习并消耗历练
        if(cunSkills.Count>0)
        {
            // Already learned: the only possible action is raising the existing skill by one
            // level, so the prerequisite flag computed above is not consulted here.
            if(theSkillsIds.Contains(theIndex))//如果已经拥有此技能
            {
                // Level 40 is the cap. A skill at 40 skips all costs and only activates the third
                // child of the great-grandparent panel (see the last else of this block).
                if (cunSkills[theSkillsIds.IndexOf(theIndex)].level < 40)//如果等级小于40，可以学习
                {
                    // The experience cost compared here is the skill's exp before the upgrade. The
                    // experience check comes before the item check, so a player short on both sees
                    // the experience message.
                    if (playerData.exp >= cunSkills[theSkillsIds.IndexOf(theIndex)].exp)//如果经验值大于该内功的学习所需经验值
                    {
                        // The step from 39 to 40 also costs qxjN of the item named 千血酒, on top of
                        // the experience.
                        if (cunSkills[theSkillsIds.IndexOf(theIndex)].level == 39)//如果是飞仙修炼
                        {
                            // Sums nothing: it takes the amount from the first bag entry whose
                            // itemName matches, and stops there. If no entry matches, the count
                            // stays 0, so any qxjN above 0 fails.
                            int theJiuAmount = 0;
                            for (int i = 0; i < playerData.bagItems.Count; i++)
                            {
                                if (playerData.bagItems[i].itemName == "千血酒")
                                {
                                    theJiuAmount = playerData.bagItemsAmounts[i];
                                    break;
                                }
                            }
                            // Example: qxjN 5 with 3 in the bag fails and shows the shortage
                            // message; nothing is spent. With 5 or more in the bag, the upgrade
                            // goes ahead.
                            if (theJiuAmount >= cunSkills[theSkillsIds.IndexOf(theIndex)].qxjN)
                            {
                                // The count above is taken by name, but the removal is done
                                // through the item object at allItems.items[70].
                                ReduceItemInBag(allItems.items[70], cunSkills[theSkillsIds.IndexOf(theIndex)].qxjN);
                                // Experience is subtracted before level++ and UpBySkill, so the
                                // player pays the cost of the level being left. The row then shows
                                // whatever exp, bigLevel and infor UpBySkill leaves for the new
                                // level.
                                playerData.exp = playerData.exp - cunSkills[theSkillsIds.IndexOf(theIndex)].exp;
                                cunSkills[theSkillsIds.IndexOf(theIndex)].level++;
                                cunSkills[theSkillsIds.IndexOf(theIndex)].UpBySkill(cunSkills[theSkillsIds.IndexOf(theIndex)].level);
                                // The row is found as id - 48. For example, skill 50 updates row 2
                                // and skill 48 updates row 0.
                                menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[theSkillsIds.IndexOf(theIndex)].level.ToString();
                                menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[theSkillsIds.IndexOf(theIndex)].bigLevel;
                                menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[theSkillsIds.IndexOf(theIndex)].exp;
                                // The description label is reset to infor first and only then gets
                                // the property lines appended. Without that reset, each upgrade
                                // would stack another copy of the property list.
                                menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = cunSkills[theSkillsIds.IndexOf(theIndex)].infor;
                                for (int i = 0; i < cunSkills[theSkillsIds.IndexOf(theIndex)].skillProKinds.Count; i++)
                                {
                                    // skillProKinds and skillProNums are read with the same index,
                                    // so they must be the same length. Each kind is an index into
                                    // proNames. Each line has the form "【name】:    +value".
                                    menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[theSkillsIds.IndexOf(theIndex)].skillProKinds[i]] + "】:    +" + cunSkills[theSkillsIds.IndexOf(theIndex)].skillProNums[i].ToString() + "\n";
                                }
                            }
                            else
                            {
                                // The great-grandparent's second child is the message popup, and
                                // its first child is the text. The text is written before the
                                // popup is activated, so it shows the current message.
                                menpaiSkills_5.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【" + cunSkills[theSkillsIds.IndexOf(theIndex)].qxjN.ToString() + "】个，数量不足，无法学习！";
                                menpaiSkills_5.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            // A level below 39 costs only experience. The subtract, level,
                            // UpBySkill and refresh order matches the 39-to-40 branch.
                            playerData.exp = playerData.exp - cunSkills[theSkillsIds.IndexOf(theIndex)].exp;
                            cunSkills[theSkillsIds.IndexOf(theIndex)].level++;
                            cunSkills[theSkillsIds.IndexOf(theIndex)].UpBySkill(cunSkills[theSkillsIds.IndexOf(theIndex)].level);
                            menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[theSkillsIds.IndexOf(theIndex)].level.ToString();
                            menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[theSkillsIds.IndexOf(theIndex)].bigLevel;
                            menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[theSkillsIds.IndexOf(theIndex)].exp;
                            menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = cunSkills[theSkillsIds.IndexOf(theIndex)].infor;
                            for (int i = 0; i < cunSkills[theSkillsIds.IndexOf(theIndex)].skillProKinds.Count; i++)
                            {
                                menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[theSkillsIds.IndexOf(theIndex)].skillProKinds[i]] + "】:    +" + cunSkills[theSkillsIds.IndexOf(theIndex)].skillProNums[i].ToString() + "\n";
                            }
                        }
                        
                    }
                    else
                    {
                        // Shown when playerData.exp is below the skill's current upgrade cost. No
                        // resource is changed.
                        menpaiSkills_5.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                        menpaiSkills_5.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    // Reached only at level 40: this popup is a separate panel and needs no text
                    // set.
                    menpaiSkills_5.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);
                }
            }
            else
            {
                // Not yet learned, while other skills are: the experience is checked against the
                // template in allSkills.skills before the prerequisite. With too little
                // experience, the player sees the consumable message even if the prerequisite is
                // missing.
                if (playerData.exp >= allSkills.skills[theIndex].exp)//如果经验值大于该内功的学习所需经验值
                {
                    if (isCanLearnTheSkill)
                    {
                        // Skill is a class, so the object added to cunSkills is the same instance
                        // held in allSkills.skills[theIndex]. Later level changes made through
                        // cunSkills are visible through allSkills.skills as well. Level and isUse
                        // are reset here before it joins the learned list.
                        allSkills.skills[theIndex].level = 0;
                        allSkills.skills[theIndex].isUse = false;
                        allSkills.skills[theIndex].UpBySkill(0);
                        cunSkills.Add(allSkills.skills[theIndex]);
                        // The amount subtracted is the skill's exp as it stands after UpBySkill(0)
                        // has run, while the check above read it before that call.
                        playerData.exp = playerData.exp - allSkills.skills[theIndex].exp;
                        // Level and realm are written as literals here instead of being read from
                        // the skill, so the row shows level 0 and the entry realm text regardless
                        // of what UpBySkill(0) set.
                        menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                        menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(2).GetComponent<Text>().text = "境界：入门";
                        menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[theIndex].exp;
                        menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = allSkills.skills[theIndex].infor;
                        for (int i = 0; i < allSkills.skills[theIndex].skillProKinds.Count; i++)
                        {
                            menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text + "【" + proNames[allSkills.skills[theIndex].skillProKinds[i]] + "】:    +" + allSkills.skills[theIndex].skillProNums[i].ToString() + "\n";
                        }
                    }
                    else
                    {
                        // Shown when id % 3 is not 0 and the previous id is not learned at level
                        // 39 or 40.
                        menpaiSkills_5.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                        menpaiSkills_5.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    menpaiSkills_5.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_5.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // With no learned skills at all, only the first skill of a group (id % 3 == 0) can be learned,
            // because no prerequisite can exist yet.
            if (playerData.exp >= allSkills.skills[theIndex].exp)//如果经验值大于该内功的学习所需经验值
            {
                if (theIndex % 3 == 0)
                {
                    // Same steps as learning a new skill when other skills exist, since with an
                    // empty list the prerequisite rule reduces to the id % 3 test above.
                    allSkills.skills[theIndex].level = 0;
                    allSkills.skills[theIndex].isUse = false;
                    allSkills.skills[theIndex].UpBySkill(0);
                    cunSkills.Add(allSkills.skills[theIndex]);
                    playerData.exp = playerData.exp - allSkills.skills[theIndex].exp;
                    menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                    menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(2).GetComponent<Text>().text = "境界：入门";
                    menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[theIndex].exp;
                    menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = allSkills.skills[theIndex].infor;
                    for (int i = 0; i < allSkills.skills[theIndex].skillProKinds.Count; i++)
                    {
                        menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text = menpaiSkills_5.transform.GetChild(theIndex - 48).GetChild(4).GetComponent<Text>().text + "【" + proNames[allSkills.skills[theIndex].skillProKinds[i]] + "】:    +" + allSkills.skills[theIndex].skillProNums[i].ToString() + "\n";
                    }
                }
                else
                {
                    menpaiSkills_5.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                    menpaiSkills_5.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                menpaiSkills_5.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                menpaiSkills_5.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
            }
        }
        
        // Runs after every outcome, success or failure, so the panel total, the player bar text
        // and the slider always match playerData.exp.
        menpaiSkills_5.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
        // The cast makes the division floating-point, so the slider gets a fraction. For example,
        // exp 300 with levelUpExp 1200 gives 0.25.
        playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
    }
    //显示无门无派的有关功法
    public void ShowMenpaiSkills_6()
    {
        //将当前历练信息显示
        menpaiSkills_6.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Besides experience, this panel also shows the player's money in the great-grandparent's
        // seventh child.
        menpaiSkills_6.transform.parent.parent.parent.parent.GetChild(6).GetChild(0).GetComponent<Text>().text = "当前铜钱：" + playerData.money.ToString();
        //如果玩家有某个id的内功就赋值到对应位置
        for (int i = 0; i < cunSkills.Count; i++)
        {
            // Only ids 57 to 68 have a case. Each fills row id - 57, so rows for skills not in
            // cunSkills keep whatever text they already had. Learned skills with other ids are
            // ignored.
            switch (cunSkills[i].id)
            {
                // id 57 maps to row 0. Each case repeats the same four labels, only the row number
                // changes.
                case 57:
                    menpaiSkills_6.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        // The label was just reset to infor, so properties are appended once per
                        // call, not accumulated across calls.
                        menpaiSkills_6.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(0).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 58:
                    menpaiSkills_6.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(1).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 59:
                    menpaiSkills_6.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(2).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 60:
                    menpaiSkills_6.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    // From id 60 on, a newline is added after infor before the property lines; ids
                    // 57 to 59 append the properties directly after infor.
                    menpaiSkills_6.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(3).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 61:
                    menpaiSkills_6.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(4).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 62:
                    menpaiSkills_6.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(5).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 63:
                    menpaiSkills_6.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(6).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 64:
                    menpaiSkills_6.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(7).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 65:
                    menpaiSkills_6.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(8).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 66:
                    menpaiSkills_6.transform.GetChild(9).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(9).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(9).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(9).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(9).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(9).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 67:
                    menpaiSkills_6.transform.GetChild(10).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(10).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(10).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
                case 68:
                    menpaiSkills_6.transform.GetChild(11).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_6.transform.GetChild(11).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_6.transform.GetChild(11).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_6.transform.GetChild(11).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        menpaiSkills_6.transform.GetChild(11).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(11).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    }
                    break;
            }

        }

    }
    //学习功法6
    public void LearnTheSkill_6()
    {
        // Selection works the same way as in LearnTheSkill_5: button at child 5, id text at child
        // 6, and theIndex stays 0 if nothing matches.
        int theIndex = 0;
        //找到所选功法位置
        for (int i = 0; i < menpaiSkills_6.transform.childCount; i++)
        {
            if (menpaiSkills_6.transform.GetChild(i).GetChild(5).gameObject == UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject)
            {
                theIndex = int.Parse(menpaiSkills_6.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);
            }
        }
        //收集已学功法的id
        List<int> theSkillsIds = new List<int>();
        // Parallel to cunSkills, so IndexOf on this list gives the position in cunSkills.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            theSkillsIds.Add(cunSkills[i].id);
        }
        //计算能否学习
        bool isCanLearnTheSkill = false;
        // Same prerequisite rule as the first panel: the previous id must be learned above level
        // 38.
        if (theIndex % 3 == 0)//每组第一个功法无需前置功法
        {
            isCanLearnTheSkill = true;
        }
        else if (theSkillsIds.Contains(theIndex - 1) && cunSkills[theSkillsIds.IndexOf(theIndex - 1)].level > 38)
        {
            isCanLearnTheSkill = true;
        }
        // Stays null on every failure path. The shared row refresh below runs only when it was
        // set, so failed attempts leave the row unchanged.
        Skill theSkill = null;//学习或提升成功的功法
        // No separate empty-list branch is needed: on an empty list Contains is false, and the
        // prerequisite flag already handles ids that are not first in their group.
        if (theSkillsIds.Contains(theIndex))//如果已经拥有此技能
        {
            // A reference into cunSkills, so the level change and UpBySkill below act on the
            // stored learned skill itself.
            Skill cunSkill = cunSkills[theSkillsIds.IndexOf(theIndex)];
            if (cunSkill.level < 40)//如果等级小于40，可以学习
            {
                if (playerData.exp >= cunSkill.exp)//如果经验值大于该内功的学习所需经验值
                {
                    // As in the first panel, going from 39 to 40 also needs qxjN 千血酒, counted from
                    // the first matching bag entry.
                    if (cunSkill.level == 39)//如果是飞仙修炼
                    {
                        int theJiuAmount = 0;
                        for (int i = 0; i < playerData.bagItems.Count; i++)
                        {
                            if (playerData.bagItems[i].itemName == "千血酒")
                            {
                                theJiuAmount = playerData.bagItemsAmounts[i];
                                break;
                            }
                        }
                        // Example: qxjN 3 with 3 in the bag passes, and the items are removed
                        // here. The experience is spent in the shared block that follows.
                        if (theJiuAmount >= cunSkill.qxjN)
                        {
                            // The items are removed before the experience. Both run only inside
                            // this success path, so a failed check spends neither.
                            ReduceItemInBag(allItems.items[70], cunSkill.qxjN);
                            theSkill = cunSkill;
                        }
                        else
                        {
                            menpaiSkills_6.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【" + cunSkill.qxjN.ToString() + "】个，数量不足，无法学习！";
                            menpaiSkills_6.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        // Below level 39, only the experience check above is needed.
                        theSkill = cunSkill;
                    }
                    //消耗历练，提升一级
                    if (theSkill != null)
                    {
                        // Uses cunSkill.exp before level++ and UpBySkill, so the cost paid is the
                        // one that was checked, not the next level's cost.
                        playerData.exp = playerData.exp - cunSkill.exp;
                        cunSkill.level++;
                        cunSkill.UpBySkill(cunSkill.level);
                    }
                }
                else
                {
                    menpaiSkills_6.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_6.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                // Level 40: shows the separate max-level popup, and theSkill stays null.
                menpaiSkills_6.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);
            }
        }
        else//尚未拥有此技能，学习并消耗历练
        {
            // New skill: experience is checked before the prerequisite, matching the first panel's
            // order of messages.
            if (playerData.exp >= allSkills.skills[theIndex].exp)//如果经验值大于该内功的学习所需经验值
            {
                if (isCanLearnTheSkill)
                {
                    // The template instance from allSkills.skills itself is reset and added to
                    // cunSkills, so both lists refer to one object.
                    theSkill = allSkills.skills[theIndex];
                    theSkill.level = 0;
                    theSkill.isUse = false;
                    theSkill.UpBySkill(0);
                    cunSkills.Add(theSkill);
                    // theSkill.exp is read after UpBySkill(0), while the check above read
                    // allSkills.skills[theIndex].exp before that call.
                    playerData.exp = playerData.exp - theSkill.exp;
                }
                else
                {
                    menpaiSkills_6.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                    menpaiSkills_6.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                menpaiSkills_6.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                menpaiSkills_6.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
            }
        }
        //显示该功法，位置为id - 57
        if (theSkill != null)
        {
            // Row index is id - 57, the same mapping ShowMenpaiSkills_6 uses. For example, id 59
            // updates row 2 and id 68 updates row 11.
            menpaiSkills_6.transform.GetChild(theIndex - 57).GetChild(1).GetComponent<Text>().text = "当前等级：" + theSkill.level.ToString();
            menpaiSkills_6.transform.GetChild(theIndex - 57).GetChild(2).GetComponent<Text>().text = "境界：" + theSkill.bigLevel;
            menpaiSkills_6.transform.GetChild(theIndex - 57).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + theSkill.exp;
            // Unlike ShowMenpaiSkills_6 for ids 60 and above, no newline is added after infor
            // here.
            menpaiSkills_6.transform.GetChild(theIndex - 57).GetChild(4).GetComponent<Text>().text = theSkill.infor;
            for (int i = 0; i < theSkill.skillProKinds.Count; i++)
            {
                menpaiSkills_6.transform.GetChild(theIndex - 57).GetChild(4).GetComponent<Text>().text = menpaiSkills_6.transform.GetChild(theIndex - 57).GetChild(4).GetComponent<Text>().text + "【" + proNames[theSkill.skillProKinds[i]] + "】:    +" + theSkill.skillProNums[i].ToString() + "\n";
            }
        }
        //刷新历练显示
        menpaiSkills_6.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // The player bar is refreshed after every attempt, and the cast below keeps the slider
        // value fractional, e.g. exp 300 of 1200 gives 0.25.
        playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
        playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
    }
}
