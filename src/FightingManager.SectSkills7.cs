/*
 * Drives the seventh sect-skill panel, where each of the nine rows under menpaiSkills_7 holds one
 * skill: row i shows skill id 69 + i, with text children 1-4, a learn button at child 5, a hidden
 * id label at child 6 and a gift button at child 7. ShowMenpaiSkills_7 fills the rows from the
 * player's owned skills in cunSkills. LearnTheSkill_7 learns or upgrades the skill whose button
 * was clicked, spending playerData.exp, and redraws that row. GetM7num records which row's gift
 * button was pressed in m7_gN and, if the gift check succeeds, sets playerData.passIt for that
 * row. LearnTheSkill_7 checks that flag before doing anything else, so a row must be gifted before
 * its skill can be learned.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class FightingManager : MonoBehaviour
{
    //展示门派武学界面7
    public void ShowMenpaiSkills_7()
    {
        // The experience label sits outside the row container, reached by walking four parents up
        // from menpaiSkills_7; it is refreshed on every call, even when no row changes.
        menpaiSkills_7.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Only owned skills are drawn; rows for skills the player lacks keep whatever text they
        // already had. Ids outside 69-77 match no case and are skipped.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            // Each case maps one id to one row, and the row index is always id - 69.
            // LearnTheSkill_7 relies on that same offset when it redraws a single row.
            switch (cunSkills[i].id)
            {
                // Row 0 is a first-tier skill (69 % 3 == 0), as are rows 3 and 6 for ids 72 and
                // 75. The learning rules treat ids 69-71, 72-74 and 75-77 as three chains of
                // three.
                case 69:
                    menpaiSkills_7.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    // Shows the experience needed for the next level, read from the skill's own
                    // exp field.
                    menpaiSkills_7.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    // Assigning infor first clears the bonus lines left from an earlier draw, so
                    // the loop below can append without duplicating them.
                    menpaiSkills_7.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    // skillProKinds and skillProNums are parallel lists: kind j indexes proNames
                    // and number j is its bonus. For example, kinds [2, 5] with numbers [10, 4]
                    // append two lines, proNames[2] with +10 and proNames[5] with +4.
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(0).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 70:
                    menpaiSkills_7.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_7.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(1).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 71:
                    menpaiSkills_7.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_7.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(2).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 72:
                    menpaiSkills_7.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    // From this row on, a newline separates the description from the bonus lines.
                    // Rows 0-2 and the single-row redraw in LearnTheSkill_7 do not add it.
                    menpaiSkills_7.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(3).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 73:
                    menpaiSkills_7.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_7.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(4).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 74:
                    menpaiSkills_7.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_7.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(5).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 75:
                    menpaiSkills_7.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_7.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(6).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 76:
                    menpaiSkills_7.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_7.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(7).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
                case 77:
                    menpaiSkills_7.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_7.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_7.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_7.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                        menpaiSkills_7.transform.GetChild(8).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
                    break;
            }
        }
    }
    //学习武学7
    public void LearnTheSkill_7()
    {
        // Stays 0 unless one of the rows' learn buttons is the currently selected object.
        int id = 0;
        //获取技能id
        for (int i = 0; i < menpaiSkills_7.transform.childCount; i++)
            if (EventSystem.current.currentSelectedGameObject == menpaiSkills_7.transform.GetChild(i).GetChild(5).gameObject)
                id = int.Parse(menpaiSkills_7.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);
        // cunList is rebuilt on each call as a list of owned ids in cunSkills order.
        // cunList.IndexOf(id) therefore gives the position of that skill in cunSkills.
        List<int> cunList = new List<int>();
        for (int i = 0; i < cunSkills.Count; i++)
            cunList.Add(cunSkills[i].id);
        // Worked example: for id 71, 71 % 3 == 2, so the check needs skill 70 owned at level 39 or
        // 40. For id 72, 72 % 3 == 0, so it is always allowed.
        bool haveFatherSkill = false;
        if (id % 3 == 0)  //第一层武学无前置武学
            haveFatherSkill = true;
        else if (cunList.Contains(id - 1) && cunSkills[cunList.IndexOf(id - 1)].level > 38) //该武学的前置武学拥有且修炼到38({入门，一至九，十至十九重，二十至二十九重，三十至三十八重，接近飞仙})
            haveFatherSkill = true;

        //已通关
        if (playerData.passIt[id - 69])
        {
            // If the player owns no skills at all, the else branch below handles it. There, only a
            // first-tier id can be learned, which matches what haveFatherSkill would give for an
            // empty list.
            if (cunSkills.Count > 0)
            {
                // With an owned skill, the branch upgrades it. Otherwise it tries to learn it for
                // the first time.
                if (cunList.Contains(id)) //已经拥有该技能
                {
                    // Level 40 is the cap, so upgrades run from 0 through 39.
                    if (cunSkills[cunList.IndexOf(id)].level < 40)  //且尚未达到飞仙
                    {
                        // The experience check comes before the level-39 special case. A final
                        // upgrade therefore needs both enough experience and enough of the bag
                        // item.
                        if (playerData.exp >= cunSkills[cunList.IndexOf(id)].exp)    //有足够的消耗品
                        {
                            //如果下一步要飞仙：
                            if (cunSkills[cunList.IndexOf(id)].level == 39)
                            {
                                //千血酒道具数量
                                int n = 0;
                                // Only the first bag slot whose name matches is counted. If no
                                // slot matches, n stays 0.
                                for (int i = 0; i < playerData.bagItems.Count; i++)
                                    if (playerData.bagItems[i].itemName == "千血酒")
                                    {
                                        n = playerData.bagItemsAmounts[i];
                                        break;
                                    }
                                // qxjN is a per-skill count. Nothing is deducted on failure, so a
                                // refused level-40 upgrade leaves both experience and items
                                // untouched.
                                if (n >= cunSkills[cunList.IndexOf(id)].qxjN)
                                {
                                    //消耗消耗品
                                    ReduceItemInBag(allItems.items[70], cunSkills[cunList.IndexOf(id)].qxjN);
                                    //消耗历练
                                    playerData.exp -= cunSkills[cunList.IndexOf(id)].exp;
                                    //此武学等级提升一级
                                    cunSkills[cunList.IndexOf(id)].level++;
                                    // Level is raised before UpBySkill receives it, so the skill
                                    // recalculates its stats for the new level. The redraw below
                                    // reads exp and bigLevel after that call.
                                    cunSkills[cunList.IndexOf(id)].UpBySkill(cunSkills[cunList.IndexOf(id)].level);
                                    //展示武学等级
                                    menpaiSkills_7.transform.GetChild(id - 69).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[cunList.IndexOf(id)].level.ToString();
                                    // The rest of this redraw matches ShowMenpaiSkills_7 for one
                                    // row, except that Show adds a newline after infor for ids 72-77.
                                    menpaiSkills_7.transform.GetChild(id - 69).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[cunList.IndexOf(id)].bigLevel;
                                    // This shows the exp value as it stands after UpBySkill, which
                                    // is the cost of the next upgrade.
                                    menpaiSkills_7.transform.GetChild(id - 69).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[cunList.IndexOf(id)].exp;
                                    //武学附加属性描述
                                    menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text = cunSkills[cunList.IndexOf(id)].infor;
                                    // The description is reset before the loop, as in
                                    // ShowMenpaiSkills_7, so the bonus lines come out once and
                                    // reflect the new level.
                                    for (int i = 0; i < cunSkills[cunList.IndexOf(id)].skillProKinds.Count; i++)
                                        menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[cunList.IndexOf(id)].skillProKinds[i]] + "】:    +" + cunSkills[cunList.IndexOf(id)].skillProNums[i].ToString() + "\n";
                                }
                                //消耗品千血酒数量不足，无法修炼飞仙
                                else
                                {
                                    // The shared message panel is the second child of the
                                    // container three levels above the rows. The text is set
                                    // before the panel is activated so it never appears with stale
                                    // text.
                                    menpaiSkills_7.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【" + cunSkills[cunList.IndexOf(id)].qxjN.ToString() + "】个，数量不足，无法学习！";
                                    menpaiSkills_7.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                                }
                            }
                            //如果不是下一步不是飞仙，正常修炼：
                            else
                            {
                                //消耗历练
                                playerData.exp -= cunSkills[cunList.IndexOf(id)].exp;
                                //此武学等级提升一级
                                cunSkills[cunList.IndexOf(id)].level++;
                                // Regular upgrade path for levels 0-38 (and 39 is handled above):
                                // experience only, no item check.
                                cunSkills[cunList.IndexOf(id)].UpBySkill(cunSkills[cunList.IndexOf(id)].level);
                                //展示武学等级
                                menpaiSkills_7.transform.GetChild(id - 69).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[cunList.IndexOf(id)].level.ToString();
                                // Between them, this line and the next show the new tier label and
                                // the experience needed for the next level, both taken after
                                // UpBySkill has run.
                                menpaiSkills_7.transform.GetChild(id - 69).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[cunList.IndexOf(id)].bigLevel;
                                menpaiSkills_7.transform.GetChild(id - 69).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[cunList.IndexOf(id)].exp;
                                //武学附加属性描述
                                menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text = cunSkills[cunList.IndexOf(id)].infor;
                                // The same bonus redraw as in the level-40 path, using the
                                // recalculated lists.
                                for (int i = 0; i < cunSkills[cunList.IndexOf(id)].skillProKinds.Count; i++)
                                    menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[cunList.IndexOf(id)].skillProKinds[i]] + "】:    +" + cunSkills[cunList.IndexOf(id)].skillProNums[i].ToString() + "\n";
                            }
                        }
                        //消耗品不足
                        else
                        {
                            // Reached when experience is below the upgrade cost. The message panel
                            // is reused with a new text.
                            menpaiSkills_7.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                            menpaiSkills_7.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    //如果该技能修炼达到飞仙，不能提升
                    else
                    {
                        // The panel at child 2 is shown without setting any text, so its fixed
                        // contents explain the maxed-out case.
                        menpaiSkills_7.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);
                    }
                }
                else //拥有技能其他技能且不拥有该技能
                {
                    // A new skill's cost is the exp field on the template in allSkills.skills,
                    // indexed directly by id.
                    if (playerData.exp >= allSkills.skills[id].exp)   //学习所需消耗品足够
                    {
                        // haveFatherSkill is true for a first-tier id, or when the previous id in
                        // the chain is owned above level 38.
                        if (haveFatherSkill)
                        {
                            //学习技能
                            allSkills.skills[id].level = 0;
                            // A newly learned skill starts inactive. Enabling it is left to other
                            // code.
                            allSkills.skills[id].isUse = false;  //默认未启用
                            // The template is reset to level 0 and recalculated before it is added
                            // to cunSkills and before its exp is subtracted.
                            allSkills.skills[id].UpBySkill(0);
                            // After this Add, cunList is stale for the rest of the call. That
                            // causes no trouble, because nothing below reads it again.
                            cunSkills.Add(allSkills.skills[id]);
                            // The amount deducted is read from the template after UpBySkill(0) has
                            // run.
                            playerData.exp -= allSkills.skills[id].exp;
                            //展示武学能够提升
                            menpaiSkills_7.transform.GetChild(id - 69).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                            // The tier label for level 0 is written as a fixed string rather than
                            // read from bigLevel.
                            menpaiSkills_7.transform.GetChild(id - 69).GetChild(2).GetComponent<Text>().text = "境界：入门";
                            // This shows the exp needed to go from level 0 to level 1.
                            menpaiSkills_7.transform.GetChild(id - 69).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[id].exp;
                            //武学附加属性描述
                            menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text = allSkills.skills[id].infor;
                            // Bonus lines come from the template's lists after the level-0
                            // recalculation.
                            for (int i = 0; i < allSkills.skills[id].skillProKinds.Count; i++)
                                menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text += "【" + proNames[allSkills.skills[id].skillProKinds[i]] + "】:    +" + allSkills.skills[id].skillProNums[i].ToString() + "\n";
                        }
                        //前置技能未修炼至接近飞仙，无法学习
                        else
                        {
                            // Shown when the earlier skill in the chain is missing or below level
                            // 39. No experience is spent.
                            menpaiSkills_7.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                            menpaiSkills_7.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    //学习所需消耗品不足
                    else
                    {
                        // Shown when experience is below the learning cost. The prerequisite is
                        // not checked in this case.
                        menpaiSkills_7.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                        menpaiSkills_7.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
            }
            else //未拥有技能
            {
                // This branch runs only when cunSkills is empty, so no prerequisite can be owned.
                if (playerData.exp >= allSkills.skills[id].exp)  //学习所需消耗品足够
                {
                    //初代武学不需要前置武学，即可学习
                    if (id % 3 == 0)
                    {
                        //学习技能
                        allSkills.skills[id].level = 0;
                        // Same setup as the other first-time learning path: level 0, inactive,
                        // recalculated, then added and paid for.
                        allSkills.skills[id].isUse = false;  //默认未启用
                        // The recalculation happens before the skill is added to cunSkills and
                        // before its cost is subtracted below.
                        allSkills.skills[id].UpBySkill(0);
                        // The template object from allSkills.skills is the item added to the owned
                        // list.
                        cunSkills.Add(allSkills.skills[id]);
                        // Experience drops by the template's exp value, read after the
                        // recalculation.
                        playerData.exp -= allSkills.skills[id].exp;
                        //展示武学能够提升
                        menpaiSkills_7.transform.GetChild(id - 69).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                        // The level-0 tier label is set directly as a fixed string.
                        menpaiSkills_7.transform.GetChild(id - 69).GetChild(2).GetComponent<Text>().text = "境界：入门";
                        // This shows the cost of the first upgrade.
                        menpaiSkills_7.transform.GetChild(id - 69).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[id].exp;
                        //武学附加属性描述
                        menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text = allSkills.skills[id].infor;
                        // The description is written fresh and then the bonus lines are appended
                        // once each.
                        for (int i = 0; i < allSkills.skills[id].skillProKinds.Count; i++)
                            menpaiSkills_7.transform.GetChild(id - 69).GetChild(4).GetComponent<Text>().text += "【" + proNames[allSkills.skills[id].skillProKinds[i]] + "】:    +" + allSkills.skills[id].skillProNums[i].ToString() + "\n";
                    }
                    //无前置技能，无法学习武学
                    else
                    {
                        // Any non-first-tier id lands here, because with no owned skills its
                        // prerequisite cannot be present.
                        menpaiSkills_7.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                        menpaiSkills_7.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                //学习所需消耗品不足
                else
                {
                    // Shown when experience is below the learning cost, whichever tier the skill
                    // belongs to.
                    menpaiSkills_7.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_7.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            // Runs after every outcome inside the gifted branch, including refusals. The displayed
            // experience therefore always matches playerData.exp.
            menpaiSkills_7.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
            //更改战斗UI显示
            playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
            //经验条
            playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
        }
        else
        {
            // Reached when the row's passIt flag is false, meaning the gift for this row has not
            // been accepted yet.
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "今日恐怕没空教你！";
            // smallMessage is a separate popup from the panel used for learning failures.
            smallMessage.SetActive(true);
        }
    }
    //向7级门派师傅赠礼
    public void GetM7num()
    {
        //获取赠礼的师傅序号
        for (int i = 0; i < menpaiSkills_7.transform.childCount; i++)
        {
            // The gift button is child 7 of each row. The matching row index is kept in the field
            // m7_gN, so it survives past this call.
            if (EventSystem.current.currentSelectedGameObject == menpaiSkills_7.transform.GetChild(i).GetChild(7).gameObject)
            {
                // If no row's button is selected, m7_gN keeps its value from an earlier call.
                m7_gN = i;
            }
        }
        //赠礼：装备等级7级及以上，强化+7以上，品质卓越以上的装备一套
        if (FindGiftsAndClear(6, 7, 2))
        {
            // This uses the same index LearnTheSkill_7 reads as id - 69, since row i holds skill
            // 69 + i. Setting it unlocks learning for this row only.
            playerData.passIt[m7_gN] = true;
            // The gift button's label is switched to red rich text to mark the row as gifted.
            // Nothing here stops it from being pressed again.
            menpaiSkills_7.transform.GetChild(m7_gN).GetChild(7).GetChild(0).GetComponent<Text>().text = "<color=red>已赠</color>";
            // Shown when FindGiftsAndClear(6, 7, 2) returns true, right after the row has been
            // unlocked.
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "礼物我收下了，\n你可以来学习武学了！";
            smallMessage.SetActive(true);
        }
        else
        {
            // On failure, passIt and the button label are left unchanged. The message lists the
            // gift requirements.
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "需赠予装备等级7级及以上，\n强化+7以上，品质卓越以上的装备一套";
            smallMessage.SetActive(true);
        }
    }
}
