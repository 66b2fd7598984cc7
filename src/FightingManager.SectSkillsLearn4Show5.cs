/*
 * Runs the sect-skill learning panel for one skill category and refreshes the panel of another
 * category. Both methods share the learned-skill list cunSkills, the skill table allSkills.skills
 * and playerData.exp. LearnTheSkill_4 reads the chosen skill id from the row whose button is the
 * selected UI object. It then raises a learned skill by one level, learns a new one at level 0, or
 * shows a refusal in a popup, and it spends 历练 (plus 千血酒 for the last level) only when it
 * succeeds. ShowMenpaiSkills_5 only reads state, rewriting the rows of learned skills whose ids
 * are 48 to 56. Both rebuild a row's description from infor plus one line per property bonus.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using Excel;


public partial class FightingManager : MonoBehaviour
{

    //学习技能
    public void LearnTheSkill_4()
    {
        // spId stays 0 when no row's learn button is the currently selected UI object. The loop
        // does not stop at a match, but only one object can be the selected one.
        int spId = 0;
        for (int i = 0; i < menpaiSkills_4.transform.childCount; i++)
        {
            if (EventSystem.current.currentSelectedGameObject == menpaiSkills_4.transform.GetChild(i).GetChild(5).gameObject)
            {
                // Child 5 of each row is its learn button and child 6 holds the skill id as text.
                // int.Parse throws a FormatException if that text is not a whole number, so this
                // row layout must stay fixed.
                spId = int.Parse(menpaiSkills_4.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);
            }
        }//传入技能id值

       
        // hasIds is filled in the same order as cunSkills, so hasIds.IndexOf(id) is also the index
        // of that skill in cunSkills. With duplicate ids, IndexOf returns the first one.
        List<int> hasIds = new List<int>();
        for (int i = 0; i < cunSkills.Count; i++)
        {
            hasIds.Add(cunSkills[i].id);
        }
        bool isOk = false;
        // This is the prerequisite rule for a first learn: ids divisible by 3 are always allowed,
        // and any other id needs id - 1 already learned at level 39 or 40. Example: spId 40 gives
        // 40 % 3 = 1, so skill 39 must be learned and above level 38, while spId 39 gives 0 and
        // needs nothing. isOk is read only in the not-yet-learned branch when the list is
        // non-empty.
        if (spId % 3 == 0)
        {
            isOk = true;
        }
        else if (hasIds.Contains(spId - 1) && cunSkills[hasIds.IndexOf(spId - 1)].level > 38)
        {
            isOk = true;
        }

        // With an empty list, hasIds.Contains is always false, so the else branch below repeats the
        // not-yet-learned path: the same checks, in the same order, with the same messages.
        if (cunSkills.Count > 0)
        {

            //如果在已学的技能里面可以找到
            if (hasIds.Contains(spId) == true)
            {
                //判断等级如果没满的情况下，学习
                if (cunSkills[hasIds.IndexOf(spId)].level < 40)
                {
                    // The cost is the learned skill's current exp, the 历练 needed for its next
                    // level. Both branches below subtract this same value before the level
                    // changes.
                    if (playerData.exp >= cunSkills[hasIds.IndexOf(spId)].exp)
                    {
                        //修仙至飞仙，除了扣掉历练升级，还要扣掉消耗品
                        if (cunSkills[hasIds.IndexOf(spId)].level == 39)
                        {
                            // Only the step from level 39 to 40 also needs 千血酒. haveNumberw stays
                            // 0 if the bag holds none.
                            int haveNumberw = 0;
                            for (int j = 0; j < playerData.bagItems.Count; j++)
                            {
                                // bagItems and bagItemsAmounts are parallel lists, so the amount
                                // for the item at j is bagItemsAmounts[j]. Only the first entry
                                // with this name is counted.
                                if (playerData.bagItems[j].itemName== "千血酒")
                                {
                                    haveNumberw = playerData.bagItemsAmounts[j];
                                    break;
                                }
                            }//从背包中查询千血酒的数量
                            // If this check fails, nothing is spent and neither 历练 nor the bag
                            // changes. A qxjN of 0 passes even with no 千血酒 in the bag.
                            if (haveNumberw >= cunSkills[hasIds.IndexOf(spId)].qxjN)
                            {
                                //背包操作
                                ReduceItemInBag(allItems.items[70], cunSkills[hasIds.IndexOf(spId)].qxjN);

                                //技能操作
                                //升级操作
                                playerData.exp = playerData.exp - cunSkills[hasIds.IndexOf(spId)].exp;
                                // The order matters here. The cost is taken using the old level's
                                // exp, then the level rises and UpBySkill receives the new level,
                                // and only after that are the labels written from the values the
                                // skill then holds.
                                cunSkills[hasIds.IndexOf(spId)].level++;
                                cunSkills[hasIds.IndexOf(spId)].UpBySkill(cunSkills[hasIds.IndexOf(spId)].level);

                                //显示出相关操作
                                menpaiSkills_4.transform.GetChild(spId - 36).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[hasIds.IndexOf(spId)].level;
                                // Rows of this panel are found by spId - 36, so id 36 is row 0 and
                                // id 39 is row 3. Children 1 to 4 of a row are the level, stage,
                                // cost and description labels.
                                menpaiSkills_4.transform.GetChild(spId - 36).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[hasIds.IndexOf(spId)].bigLevel;
                                menpaiSkills_4.transform.GetChild(spId - 36).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[hasIds.IndexOf(spId)].exp;
                                // Assigning infor replaces the whole description, which clears the
                                // property lines from an earlier level so the loop below does not
                                // add them twice.
                                menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>().text = cunSkills[hasIds.IndexOf(spId)].infor;

                                // Each property bonus gets one line: skillProKinds[i] indexes
                                // proNames for the name, and skillProNums[i] gives the amount.
                                // skillProNums therefore needs at least as many entries as
                                // skillProKinds.
                                for (int i = 0; i < cunSkills[hasIds.IndexOf(spId)].skillProKinds.Count; i++)
                                {
                                    Text tex = menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>();
                                    tex.text += ("【" + proNames[cunSkills[hasIds.IndexOf(spId)].skillProKinds[i]] + "】:    +" + cunSkills[hasIds.IndexOf(spId)].skillProNums[i] + "\n");
                                }
                            }
                            else
                            {
                                // Child 1 of the panel's third ancestor is the shared message
                                // popup, and its text sits at child 0. This refusal names the
                                // required count qxjN.
                                menpaiSkills_4.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【" + cunSkills[hasIds.IndexOf(spId)].qxjN + "】个，数量不足，无法学习！";
                                menpaiSkills_4.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            //升级操作
                            playerData.exp = playerData.exp - cunSkills[hasIds.IndexOf(spId)].exp;
                            // Any level below 39 costs only 历练. The steps match the level-39
                            // branch above without the item deduction.
                            cunSkills[hasIds.IndexOf(spId)].level++;
                            cunSkills[hasIds.IndexOf(spId)].UpBySkill(cunSkills[hasIds.IndexOf(spId)].level);

                            //显示出相关操作
                            menpaiSkills_4.transform.GetChild(spId - 36).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[hasIds.IndexOf(spId)].level;
                            // The stage and cost labels show the skill's values after UpBySkill
                            // has run for the new level.
                            menpaiSkills_4.transform.GetChild(spId - 36).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[hasIds.IndexOf(spId)].bigLevel;
                            menpaiSkills_4.transform.GetChild(spId - 36).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[hasIds.IndexOf(spId)].exp;
                            menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>().text = cunSkills[hasIds.IndexOf(spId)].infor;

                            for (int i = 0; i < cunSkills[hasIds.IndexOf(spId)].skillProKinds.Count; i++)
                            {
                                // The text component is fetched again on every pass. Each pass
                                // appends to the text left by the previous one, so the lines
                                // appear in skillProKinds order.
                                Text tex = menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>();
                                tex.text += ("【" + proNames[cunSkills[hasIds.IndexOf(spId)].skillProKinds[i]] + "】:    +" + cunSkills[hasIds.IndexOf(spId)].skillProNums[i] + "\n");
                            }

                        }
                    }
                    else
                    {
                        // The same message is used whether 历练 or items are short; here it is the
                        // 历练 check that failed. A skill already at level 40 instead opens the
                        // separate popup at child 2.
                        menpaiSkills_4.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                        menpaiSkills_4.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }

                }
                else
                {
                    //技能等级满，不能学习

                    menpaiSkills_4.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);

                }
            }
            else
            {
                //如果是这个技能的第一个等级，先判定前置技能的等级是否达标,可以学习的条件是此类技能的id是3的倍数，或者已经学习的此类技能的前置技能等级大于38
                if (playerData.exp >= allSkills.skills[spId].exp)
                {
                    // 历练 is checked before the prerequisite, so a player who is short of both sees
                    // the shortage message rather than the prerequisite one.
                    if (isOk == true)
                    {

                        //学习操作
                        allSkills.skills[spId].level = 0;
                        // The entry in allSkills.skills, looked up with spId as its index, is
                        // reset to level 0 and not in use. UpBySkill is called for level 0 before
                        // the entry is added to cunSkills, and later calls then find it through
                        // hasIds.
                        allSkills.skills[spId].isUse = false;
                        allSkills.skills[spId].UpBySkill(0);
                        // The 历练 subtracted next is read from this entry after UpBySkill(0) has
                        // run, while the check above read it before.
                        cunSkills.Add(allSkills.skills[spId]);

                        //升级操作
                        playerData.exp = playerData.exp - allSkills.skills[spId].exp;

                        //显示出相关操作
                        menpaiSkills_4.transform.GetChild(spId - 36).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                        // For a first learn, the level and stage labels are written as fixed text
                        // instead of being read from the skill.
                        menpaiSkills_4.transform.GetChild(spId - 36).GetChild(2).GetComponent<Text>().text = "境界：入门";
                        menpaiSkills_4.transform.GetChild(spId - 36).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[spId].exp;
                        menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>().text = allSkills.skills[spId].infor;

                        // The property lines come from the allSkills.skills entry, which is the
                        // one just added to cunSkills.
                        for (int i = 0; i < allSkills.skills[spId].skillProKinds.Count; i++)
                        {
                            Text tex = menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>();
                            tex.text += ("【" + proNames[allSkills.skills[spId].skillProKinds[i]] + "】:    +" + allSkills.skills[spId].skillProNums[i] + "\n");
                        }
                    }
                    else
                    {
                        // This branch is reached when spId is not divisible by 3 and skill spId -
                        // 1 is either unlearned or at level 38 or lower.
                        menpaiSkills_4.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                        menpaiSkills_4.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    menpaiSkills_4.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_4.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }


        }
        else
        {
            //如果一个技能都没有的话
            if (playerData.exp >= allSkills.skills[spId].exp)
            {
                //只有id为3的倍数的时候可以直接学习
                if (spId % 3 == 0)
                {
                    //学习操作
                    allSkills.skills[spId].level = 0;
                    // These steps match the first-learn steps of the non-empty case, except that
                    // no prerequisite lookup is possible.
                    allSkills.skills[spId].isUse = false;
                    allSkills.skills[spId].UpBySkill(0);
                    cunSkills.Add(allSkills.skills[spId]);

                    //升级操作
                    playerData.exp = playerData.exp - allSkills.skills[spId].exp;

                    //显示出相关操作
                    menpaiSkills_4.transform.GetChild(spId - 36).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                    menpaiSkills_4.transform.GetChild(spId - 36).GetChild(2).GetComponent<Text>().text = "境界：入门";
                    menpaiSkills_4.transform.GetChild(spId - 36).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[spId].exp;
                    menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>().text = allSkills.skills[spId].infor;

                    for (int i = 0; i < allSkills.skills[spId].skillProKinds.Count; i++)
                    {
                        Text tex = menpaiSkills_4.transform.GetChild(spId - 36).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[allSkills.skills[spId].skillProKinds[i]] + "】:    +" + allSkills.skills[spId].skillProNums[i] + "\n");
                    }
                }
                else
                {
                    // With no skills learned, any id not divisible by 3 fails, because its
                    // prerequisite id - 1 cannot be in the list.
                    menpaiSkills_4.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                    menpaiSkills_4.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                // This shortage message is the same text used in the other branches.
                menpaiSkills_4.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                menpaiSkills_4.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
            }
        }

        //更新经验条
        menpaiSkills_4.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp;
        // Both 历练 displays are refreshed after every outcome, refusals included, so they also show
        // the value left after a successful spend.
        playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp + "/" + levelUpExp;
        // The cast keeps the division in floating point, since integer division would give 0 for
        // any exp below levelUpExp. Example: exp 300 and levelUpExp 1200 show "300/1200" and set
        // the slider to 0.25.
        playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;



    }

    //这个是显示出分类为5的修炼技能
    public void ShowMenpaiSkills_5()
    {
        //更新当前历练值
        menpaiSkills_5.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp;

        //更新当前等级等信息
        for (int i = 0; i < cunSkills.Count; i++)
        {
            // Only learned skills update their rows. Rows of unlearned skills keep whatever text
            // they already show.
            // Ids 48 to 56 map to rows 0 to 8, which is row = id - 48. Other ids belong to other
            // panels and are ignored.
            switch (cunSkills[i].id)
            {
                // Each case writes the row's level, stage and cost labels and then rebuilds its
                // description. Assigning infor first clears the old property lines, so calling
                // this method again does not stack them.
                case 48:
                    menpaiSkills_5.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    // Property lines use the same format as in LearnTheSkill_4: the name from
                    // proNames by kind, then the bonus from skillProNums at the same index.
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(0).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    // This break leaves only the switch, and the loop goes on to the next learned
                    // skill.
                    break;
                case 49:            
                    menpaiSkills_5.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(1).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                case 50:
                    menpaiSkills_5.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(2).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                case 51:
                    menpaiSkills_5.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    // For ids 51 to 56, infor is followed by a line break before the property
                    // lines, while ids 48 to 50 append the property lines directly after infor.
                    menpaiSkills_5.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(3).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                case 52:
                    menpaiSkills_5.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(4).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                case 53:
                    menpaiSkills_5.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(5).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                case 54:
                    menpaiSkills_5.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(6).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                case 55:
                    menpaiSkills_5.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(7).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                case 56:
                    menpaiSkills_5.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level;
                    menpaiSkills_5.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_5.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_5.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                    {
                        Text tex = menpaiSkills_5.transform.GetChild(8).GetChild(4).GetComponent<Text>();
                        tex.text += ("【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j] + "\n");
                    }
                    break;
                // Learned skills of other categories land here. With no skills learned, only the
                // 历练 label changes.
                default:
                    break;
            }


        }

    }
}
