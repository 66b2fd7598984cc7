/*
 * Handles the learn and upgrade button for the third sect skill panel and refreshes the rows of
 * the fourth panel. When a button is pressed, LearnTheSkill_3 finds the skill id stored in that
 * button's row and checks the player's exp, the prerequisite skill and, for the last level, a bag
 * item. It then adds the skill to cunSkills or levels it up, and rewrites that row's labels.
 * ShowMenpaiSkills_4 only reads cunSkills and copies each matching skill into its fixed row. Both
 * methods share playerData.exp, cunSkills and proNames with the rest of FightingManager, and both
 * find labels through fixed child indices in the panel hierarchy.
 */
using Excel;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public partial class FightingManager : MonoBehaviour
{
    /// <summary>
    /// Button handler for the third panel, where row k lists skill id 24 + k. The method must run
    /// while the pressed row's button (child 5) is EventSystem.current's selected object, because
    /// that is the only way it learns which skill was meant. On every outcome, success or refusal,
    /// it ends by refreshing the exp labels and the player's exp bar.
    /// </summary>
    public void LearnTheSkill_3()
    {
        // Stays 0 if no row's button is the selected object, so the method relies on being invoked
        // from one of those buttons.
        int skillId = 0;
        // Scans every row instead of breaking early; at most one object can be selected, so at
        // most one row matches.
        for (int i = 0; i < menpaiSkills_3.transform.childCount; i++)
        {
            if (EventSystem.current.currentSelectedGameObject == menpaiSkills_3.transform.GetChild(i).GetChild(5).gameObject)
            {
                // Child 6 holds the row's skill id as text. int.Parse throws a FormatException if
                // that text is not a plain integer, and the rest of the method then never runs.
                skillId = int.Parse(menpaiSkills_3.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);
            }
        }

        // Lists the learned ids in the same order as cunSkills, so ids.IndexOf(x) is also the
        // index of skill x in cunSkills. It returns -1 when x is not learned, which is why every
        // lookup below is guarded by Contains first.
        List<int> ids = new List<int>();
        for (int j = 0; j < cunSkills.Count; j++)
        {
            ids.Add(cunSkills[j].id);
        }

        // Decides the prerequisite rule, which is only used when the skill is not yet learned.
        bool isCanLearn = false;
        // Ids divisible by 3 open a group of three and need no prerequisite. For example, 24 and
        // 27 are always open, while 25 depends on 24 and 26 depends on 25.
        if (skillId % 3 == 0)
        {
            isCanLearn = true;
        }
        else if (ids.Contains(skillId - 1))
        {
            // The previous id must be learned at level 39 or 40, so level > 38 is the threshold.
            // If the previous skill is missing or lower, isCanLearn stays false.
            if (cunSkills[ids.IndexOf(skillId - 1)].level > 38)
            {
                isCanLearn = true;
            }
        }

        // With an empty cunSkills, the else branch below applies the same divisible-by-3 rule
        // directly, since no prerequisite can be learned yet.
        if (cunSkills.Count > 0)
        {
            // An already learned skill is upgraded by one level; an unlearned one is learned at
            // level 0.
            if (ids.Contains(skillId))
            {
                // The cap is 40. At 40 or above, only child 2 of the panel's great-grandparent is shown
                // as a notice and no exp is spent.
                if (cunSkills[ids.IndexOf(skillId)].level < 40)
                {
                    // The skill's exp field is the cost of the next level, the same value the row
                    // shows as the upgrade cost. The player needs at least that much.
                    if (playerData.exp >= cunSkills[ids.IndexOf(skillId)].exp)
                    {
                        // Only the step from 39 to 40 also costs bag items; every other level
                        // costs exp alone.
                        if (cunSkills[ids.IndexOf(skillId)].level == 39)
                        {
                            // The amount of that item. It stays 0 when the
                            // item is absent, so the check passes only if qxjN is 0 or less.
                            int qxjAmount = 0;
                            for (int n = 0; n < playerData.bagItems.Count; n++)
                            {
                                // The bag is searched by item name, and only the first matching
                                // entry's amount from the parallel bagItemsAmounts list is taken.
                                if (playerData.bagItems[n].itemName == "千血酒")
                                {
                                    qxjAmount = playerData.bagItemsAmounts[n];
                                    break;
                                }
                            }
                            // A qxjN of 0 passes even with none of the item in the bag, and
                            // ReduceItemInBag is then asked to remove zero.
                            if (qxjAmount >= cunSkills[ids.IndexOf(skillId)].qxjN)
                            {
                                // Items are taken from the bag before exp is spent. The bag was
                                // searched by name, but the item reduced is allItems.items[70], so
                                // the two must refer to the same item for the checked amount to be
                                // the amount reduced.
                                this.ReduceItemInBag(allItems.items[70], cunSkills[ids.IndexOf(skillId)].qxjN);

                                // The cost is read before level++ and UpBySkill, so the player
                                // pays the price of the level being left, not the new one.
                                playerData.exp -= cunSkills[ids.IndexOf(skillId)].exp;

                                // cunSkills elements are changed through the List indexer, which
                                // the language only allows for reference types. The change
                                // therefore lands on the object stored in the list.
                                cunSkills[ids.IndexOf(skillId)].level++;
                                // UpBySkill gets the new level. Everything written to the row
                                // afterward (bigLevel, exp, the bonus lists) is read after this
                                // call, so it shows whatever UpBySkill left in those fields.
                                cunSkills[ids.IndexOf(skillId)].UpBySkill(cunSkills[ids.IndexOf(skillId)].level);

                                // Row index is skillId - 24; for example, skill 29 is row 5. This
                                // only works if row k of the panel holds skill 24 + k.
                                menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[ids.IndexOf(skillId)].level.ToString();
                                menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[ids.IndexOf(skillId)].bigLevel;
                                // After the level-up, exp shows the cost of the following level,
                                // as left by UpBySkill.
                                menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[ids.IndexOf(skillId)].exp;
                                // The description is written first with a trailing newline, then
                                // the loop appends one line per bonus, so the label is rebuilt
                                // from scratch rather than added onto the old text.
                                menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text = cunSkills[ids.IndexOf(skillId)].infor + "\n";
                                // skillProKinds and skillProNums are read at the same index m, so
                                // they are parallel lists. skillProNums must have at least as many
                                // entries, and each kind must be a valid index into proNames.
                                for (int m = 0; m < cunSkills[ids.IndexOf(skillId)].skillProKinds.Count; m++)
                                {
                                    menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[ids.IndexOf(skillId)].skillProKinds[m]] +
                                            "】:    +" + cunSkills[ids.IndexOf(skillId)].skillProNums[m].ToString() + "\n";
                                }
                            }
                            else
                            {
                                // Child 1 of the panel's great-grandparent is the shared notice
                                // box, and child 0 is its text. The notice reports how many items
                                // were needed. Nothing is spent on this path.
                                menpaiSkills_3.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【"
                                                + cunSkills[ids.IndexOf(skillId)].qxjN.ToString() + "】个，数量不足，无法学习！";
                                menpaiSkills_3.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            // Levels below 39 follow the same steps as the item path, minus the
                            // bag check and deduction.
                            playerData.exp -= cunSkills[ids.IndexOf(skillId)].exp;

                            cunSkills[ids.IndexOf(skillId)].level++;
                            cunSkills[ids.IndexOf(skillId)].UpBySkill(cunSkills[ids.IndexOf(skillId)].level);

                            // Same row rewrite as the item path; the two blocks must be kept in
                            // step when the row layout changes.
                            menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[ids.IndexOf(skillId)].level.ToString();
                            menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[ids.IndexOf(skillId)].bigLevel;
                            menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[ids.IndexOf(skillId)].exp;
                            menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text = cunSkills[ids.IndexOf(skillId)].infor + "\n";
                            for (int m = 0; m < cunSkills[ids.IndexOf(skillId)].skillProKinds.Count; m++)
                            {
                                menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[ids.IndexOf(skillId)].skillProKinds[m]] +
                                        "】:    +" + cunSkills[ids.IndexOf(skillId)].skillProNums[m].ToString() + "\n";
                            }
                        }
                    }
                    else
                    {
                        // Not enough exp for the upgrade: only the notice is shown, and neither
                        // level nor exp changes.
                        menpaiSkills_3.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                        menpaiSkills_3.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    // At level 40 or more, a separate notice object is activated without setting
                    // any text.
                    menpaiSkills_3.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);
                }
            }
            else
            {
                // Learning is priced from the master entry in allSkills.skills, which is indexed
                // directly by skill id, so list position must equal id.
                if (playerData.exp >= allSkills.skills[skillId].exp)
                {
                    // Exp is checked before the prerequisite. A player short on both therefore
                    // sees the exp notice, not the prerequisite notice.
                    if (isCanLearn)
                    {
                        // Level and isUse are reset before UpBySkill(0), so the skill enters at
                        // level 0 whatever state the master entry held.
                        allSkills.skills[skillId].level = 0;
                        allSkills.skills[skillId].isUse = false;
                        allSkills.skills[skillId].UpBySkill(0);
                        // Because the skill type is a reference type, cunSkills receives the same
                        // object held in allSkills.skills, and later upgrades through cunSkills
                        // change that master entry too.
                        cunSkills.Add(allSkills.skills[skillId]);
                        // Exp is subtracted after UpBySkill(0), so the charge is the exp value
                        // that call leaves on the entry.
                        playerData.exp -= allSkills.skills[skillId].exp;
                        // Level and stage labels are written as fixed text for a new skill rather
                        // than read from the entry.
                        menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                        menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(2).GetComponent<Text>().text = "境界：入门";
                        menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[skillId].exp;
                        menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text = allSkills.skills[skillId].infor + "\n";
                        for (int m = 0; m < allSkills.skills[skillId].skillProKinds.Count; m++)
                        {
                            menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text += "【" + proNames[allSkills.skills[skillId].skillProKinds[m]] +
                                        "】:    +" + allSkills.skills[skillId].skillProNums[m].ToString() + "\n";
                        }
                    }
                    else
                    {
                        // The prerequisite notice is shown when isCanLearn is false, meaning the
                        // previous id is missing or below level 39.
                        menpaiSkills_3.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                        menpaiSkills_3.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    menpaiSkills_3.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_3.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            // This branch only runs when nothing is learned at all, so the skill cannot already be
            // owned.
            if (playerData.exp >= allSkills.skills[skillId].exp)
            {
                // Equivalent to isCanLearn here: with an empty ids list, the prerequisite test can
                // never pass, so only group-opening ids can be learned.
                if (skillId % 3 == 0)
                {
                    allSkills.skills[skillId].level = 0;
                    allSkills.skills[skillId].isUse = false;
                    allSkills.skills[skillId].UpBySkill(0);
                    cunSkills.Add(allSkills.skills[skillId]);
                    playerData.exp -= allSkills.skills[skillId].exp;
                    // Same row rewrite as the learn path above; both copies write the same five
                    // labels.
                    menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                    menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(2).GetComponent<Text>().text = "境界：入门";
                    menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[skillId].exp;
                    menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text = allSkills.skills[skillId].infor + "\n";
                    for (int m = 0; m < allSkills.skills[skillId].skillProKinds.Count; m++)
                    {
                        menpaiSkills_3.transform.GetChild(skillId - 24).GetChild(4).GetComponent<Text>().text += "【" + proNames[allSkills.skills[skillId].skillProKinds[m]] +
                                    "】:    +" + allSkills.skills[skillId].skillProNums[m].ToString() + "\n";
                    }
                }
                else
                {
                    // Any id not divisible by 3 is refused here, because its prerequisite cannot
                    // be learned yet.
                    menpaiSkills_3.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                    menpaiSkills_3.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            else
            {
                // Exp shortage is again reported before the prerequisite rule.
                menpaiSkills_3.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                menpaiSkills_3.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
            }
        }


        // Runs after every branch, including refusals, so the panel's exp label always matches
        // playerData.exp. The label sits under child 2 of the panel's fourth ancestor.
        menpaiSkills_3.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // The player bar's text shows current exp over levelUpExp, for example "150/300".
        playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
        // The float cast makes the division fractional. With 150 and 300 the slider gets 0.5,
        // whereas integer division would give 0.
        playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
    }
    /// <summary>
    /// Refreshes the fourth panel from cunSkills and does not change any game state. Each learned
    /// skill with an id from 36 to 47 is written into row id - 36. Rows whose skill is not learned
    /// keep whatever text they already had.
    /// </summary>
    public void ShowMenpaiSkills_4()
    {
        // The header exp label is found through the same four-ancestor path that LearnTheSkill_3
        // uses for the third panel.
        menpaiSkills_4.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Walks the learned skills, not the rows, so the cost grows with the number of learned
        // skills, and each matching skill is written once.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            // Each case hard-codes its row. For example, id 41 writes row 5 and id 47 writes row
            // 11, so rows must stay in id order.
            switch (cunSkills[i].id)
            {
                // Each case writes the same four labels: level, stage, next-level cost, and
                // description plus bonus lines.
                case 36:
                    menpaiSkills_4.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    // For ids 36 to 38, no newline is added after infor, whose own trailing newline
                    // starts the first bonus line. Ids 39 to 47 add one, leaving a blank line.
                    menpaiSkills_4.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(0).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                // Children 1 to 4 of each row are the level, stage, cost and description labels,
                // the same layout the third panel uses.
                case 37:
                    menpaiSkills_4.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(1).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 38:
                    menpaiSkills_4.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor;
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(2).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                // From id 39 onward, the description gets a trailing newline before the bonus
                // lines, matching how LearnTheSkill_3 builds the third panel's rows.
                case 39:
                    menpaiSkills_4.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(3).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 40:
                    // The bonus loop pairs skillProKinds[m] with skillProNums[m] and looks up the
                    // kind's label in proNames, as in the other cases.
                    menpaiSkills_4.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(4).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 41:
                    menpaiSkills_4.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(5).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 42:
                    menpaiSkills_4.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(6).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 43:
                    menpaiSkills_4.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(7).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 44:
                    menpaiSkills_4.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(8).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 45:
                    menpaiSkills_4.transform.GetChild(9).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(9).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(9).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(9).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(9).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 46:
                    menpaiSkills_4.transform.GetChild(10).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(10).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(10).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                case 47:
                    menpaiSkills_4.transform.GetChild(11).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[i].level.ToString();
                    menpaiSkills_4.transform.GetChild(11).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
                    menpaiSkills_4.transform.GetChild(11).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[i].exp;
                    menpaiSkills_4.transform.GetChild(11).GetChild(4).GetComponent<Text>().text = cunSkills[i].infor + "\n";
                    for (int m = 0; m < cunSkills[i].skillProKinds.Count; m++)
                    {
                        menpaiSkills_4.transform.GetChild(11).GetChild(4).GetComponent<Text>().text += "【" + proNames[cunSkills[i].skillProKinds[m]] +
                                "】:    +" + cunSkills[i].skillProNums[m].ToString() + "\n";
                    }
                    break;
                // Ids outside 36 to 47, such as the third panel's 24 onward, are skipped because
                // this panel has no row for them.
                default:
                    break;
            }
        }
    }
}
