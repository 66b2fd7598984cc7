/*
 * Drives the panel for the twelve level-8 sect skills, ids 78 to 89, where child i of
 * menpaiSkills_8 shows skill 78 + i. ShowMenpaiSkills_8 fills each slot from the learned list
 * cunSkills, LearnTheSkill_8 learns or upgrades the skill whose button was pressed, and GetM8num
 * records a gift to the slot's master. The gift sets playerData.passIt[9 + slot], and
 * LearnTheSkill_8 requires that same flag before teaching, so the gift for a slot must come before
 * learning from it. Skills come in groups of three consecutive ids: CouldLearnTheSkill limits a
 * sect to one group, and within a group each later skill needs its predecessor near the cap.
 * ShowTheSkill is a general helper that adds one learned skill's card to the skill list view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;
using Excel;

public partial class FightingManager : MonoBehaviour
{
    //-----------------------------------------------------------------------------------------------8级门派功法--
    public void ShowMenpaiSkills_8()
    {
        // The running exp total sits on a label in child 2 of the ancestor four levels up, outside
        // the skill grid itself.
        menpaiSkills_8.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Only learned skills are visited, so slots for unlearned skills keep whatever text they
        // already had; ids outside 78 to 89 match no case and are skipped.
        for (int j = 0; j < cunSkills.Count; j++)
        {
            // Each case writes to the slot at child index id - 78, e.g. id 83 fills child 5;
            // within a slot, children 1 to 4 hold level, realm, next-level exp cost and
            // description.
            switch (cunSkills[j].id)
            {
                case 78:
                    menpaiSkills_8.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(0).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(0).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    // The description is overwritten first and the loop below then appends one
                    // line per bonus, so repeated calls don't pile up old bonus lines.
                    menpaiSkills_8.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor;
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        // skillProKinds and skillProNums are read at the same index k, so they are
                        // expected to be parallel lists of equal length; each kind is an index
                        // into proNames for the bonus label. Example: kind 2 with number 15
                        // appends 【proNames[2]】: +15 and a newline.
                        menpaiSkills_8.transform.GetChild(0).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(0).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;
                case 79:
                    menpaiSkills_8.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(1).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(1).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor;
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(1).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(1).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 80:
                    menpaiSkills_8.transform.GetChild(2).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(2).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(2).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor;
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(2).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(2).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 81:
                    menpaiSkills_8.transform.GetChild(3).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(3).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(3).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(3).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 82:
                    menpaiSkills_8.transform.GetChild(4).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(4).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(4).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(4).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(4).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 83:
                    menpaiSkills_8.transform.GetChild(5).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(5).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(5).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(5).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(5).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 84:
                    menpaiSkills_8.transform.GetChild(6).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(6).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(6).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(6).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(6).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 85:
                    menpaiSkills_8.transform.GetChild(7).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(7).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(7).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(7).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(7).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 86:
                    menpaiSkills_8.transform.GetChild(8).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(8).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(8).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(8).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(8).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;

                case 87:
                    menpaiSkills_8.transform.GetChild(9).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(9).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(9).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(9).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(9).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(9).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;
                case 88:
                    menpaiSkills_8.transform.GetChild(10).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(10).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(10).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(10).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(10).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;
                case 89:
                    menpaiSkills_8.transform.GetChild(11).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[j].level.ToString();
                    menpaiSkills_8.transform.GetChild(11).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[j].bigLevel;
                    menpaiSkills_8.transform.GetChild(11).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[j].exp;
                    menpaiSkills_8.transform.GetChild(11).GetChild(4).GetComponent<Text>().text = cunSkills[j].infor + "\n";
                    for (int k = 0; k < cunSkills[j].skillProKinds.Count; k++)
                    {
                        menpaiSkills_8.transform.GetChild(11).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(11).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[j].skillProKinds[k]] + "】:    +" + cunSkills[j].skillProNums[k].ToString() + "\n";
                    }
                    break;
            }
        }
    }
    //修炼八级门派功法
    public void LearnTheSkill_8()
    {
        // Stays 0 if no slot button is the current selection.
        int id = 0;
        // Finds the slot whose learn button, child 5, is the currently selected UI object; the
        // loop does not break, but only one object can be selected, so at most one slot matches.
        for (int i = 0; i < menpaiSkills_8.transform.childCount; i++)
        {
            if (EventSystem.current.currentSelectedGameObject == menpaiSkills_8.transform.GetChild(i).GetChild(5).gameObject)
            {
                // The skill id is read from the label in child 6, which must hold plain digits,
                // since int.Parse throws otherwise. Later updates address the slot as child id -
                // 78, so this label is expected to hold 78 + slot index.
                id = int.Parse(menpaiSkills_8.transform.GetChild(i).GetChild(6).GetComponent<Text>().text);
            }
        }
        // Parallel id list: position p holds the id of cunSkills[p], so IndexOf on it gives the
        // index into cunSkills.
        List<int> cunSkillsIds = new List<int>();
        for (int i = 0; i < cunSkills.Count; i++)
        {
            cunSkillsIds.Add(cunSkills[i].id);
        }

        // front tells whether the prerequisite inside the skill's group of three is met.
        bool front = false;
        // Ids divisible by 3 open a group (78, 81, 84, 87) and have no prerequisite.
        if (id % 3 == 0) { front = true; }
        else
        {
            // Any other id needs the id just before it learned at level 39 or 40. Example:
            // learning 80 needs 79 above level 38.
            if (cunSkillsIds.Contains(id - 1) && cunSkills[cunSkillsIds.IndexOf(id - 1)].level > 38) { front = true; }
        }
        
        // Teaching requires the gift flag for this master. Example: id 81 reads passIt[12], the
        // flag GetM8num sets for slot 3.
        if (playerData.passIt[(id - 78 + 9)])
        {
            // With no learned skills at all, the else branch below skips the sect-group check and
            // allows only the first skill of a group.
            if (cunSkills.Count > 0)
            {
                // Already learned means upgrade by one level; otherwise this is a first-time
                // learn.
                if (cunSkillsIds.Contains(id))
                {
                    // Level 40 is the cap. At level 40 the "maxed" panel, child 2 of the ancestor three
                    // levels up, is shown instead.
                    if (cunSkills[cunSkillsIds.IndexOf(id)].level < 40)
                    {
                        // Exp must cover the current level's cost; an equal amount is enough.
                        if (playerData.exp >= cunSkills[cunSkillsIds.IndexOf(id)].exp)
                        {
                            // The step from 39 to 40 also consumes an item, counted by name from
                            // the bag.
                            if (cunSkills[cunSkillsIds.IndexOf(id)].level == 39)
                            {
                                // n ends as the stack size of the first bag entry with that name,
                                // or 0 when the bag has none.
                                int n = 0;
                                for (int j = 0; j < playerData.bagItems.Count; j++)
                                {
                                    // Exact name match; the search stops at the first matching
                                    // entry, so later stacks with the same name are not counted.
                                    if (playerData.bagItems[j].itemName == "千血酒")
                                    {
                                        // bagItemsAmounts is parallel to bagItems by index.
                                        n = playerData.bagItemsAmounts[j];
                                        break;
                                    }
                                }
                                // qxjN is the per-skill item count required for the final step.
                                if (n >= cunSkills[cunSkillsIds.IndexOf(id)].qxjN)
                                {
                                    // Removal goes through ReduceItemInBag with the catalog entry
                                    // at index 70 and the same quantity qxjN that was just
                                    // checked.
                                    ReduceItemInBag(allItems.items[70], cunSkills[cunSkillsIds.IndexOf(id)].qxjN);
                                    // Exp is charged before the level rises and UpBySkill runs, so
                                    // the amount taken is the requirement that was shown for the
                                    // current level.
                                    playerData.exp -= cunSkills[cunSkillsIds.IndexOf(id)].exp;
                                    cunSkills[cunSkillsIds.IndexOf(id)].level++;
                                    // UpBySkill receives the new level; the panel lines below read
                                    // bigLevel, exp and infor only after it has run.
                                    cunSkills[cunSkillsIds.IndexOf(id)].UpBySkill(cunSkills[cunSkillsIds.IndexOf(id)].level);
                                    // Only the slot for this skill is refreshed, using the same
                                    // layout as ShowMenpaiSkills_8.
                                    menpaiSkills_8.transform.GetChild(id - 78).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[cunSkillsIds.IndexOf(id)].level.ToString();
                                    menpaiSkills_8.transform.GetChild(id - 78).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[cunSkillsIds.IndexOf(id)].bigLevel;
                                    menpaiSkills_8.transform.GetChild(id - 78).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[cunSkillsIds.IndexOf(id)].exp;
                                    menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = cunSkills[cunSkillsIds.IndexOf(id)].infor;
                                    for (int k = 0; k < cunSkills[cunSkillsIds.IndexOf(id)].skillProKinds.Count; k++)
                                    {
                                        menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[cunSkillsIds.IndexOf(id)].skillProKinds[k]] + "】:    +" + cunSkills[cunSkillsIds.IndexOf(id)].skillProNums[k].ToString() + "\n";
                                    }
                                }
                                else
                                {
                                    // Too few items: the popup, child 1 of the ancestor three
                                    // levels up, shows the required count, and neither exp nor
                                    // level changes.
                                    menpaiSkills_8.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼飞仙所需千血酒数量为【" + cunSkills[cunSkillsIds.IndexOf(id)].qxjN.ToString() + "】个，数量不足，无法学习！";
                                    menpaiSkills_8.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                                }
                            }
                            else
                            {
                                // Levels below 39 cost only exp.
                                playerData.exp -= cunSkills[cunSkillsIds.IndexOf(id)].exp;
                                cunSkills[cunSkillsIds.IndexOf(id)].level++;
                                cunSkills[cunSkillsIds.IndexOf(id)].UpBySkill(cunSkills[cunSkillsIds.IndexOf(id)].level);
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(1).GetComponent<Text>().text = "当前等级：" + cunSkills[cunSkillsIds.IndexOf(id)].level.ToString();
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[cunSkillsIds.IndexOf(id)].bigLevel;
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + cunSkills[cunSkillsIds.IndexOf(id)].exp;
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = cunSkills[cunSkillsIds.IndexOf(id)].infor;
                                for (int k = 0; k < cunSkills[cunSkillsIds.IndexOf(id)].skillProKinds.Count; k++)
                                {
                                    menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text + "【" + proNames[cunSkills[cunSkillsIds.IndexOf(id)].skillProKinds[k]] + "】:    +" + cunSkills[cunSkillsIds.IndexOf(id)].skillProNums[k].ToString() + "\n";
                                }
                            }
                        }
                        else
                        {
                            // Short on exp: nothing changes except the popup message.
                            menpaiSkills_8.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                            menpaiSkills_8.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        menpaiSkills_8.transform.parent.parent.parent.GetChild(2).gameObject.SetActive(true);
                    }
                }
                else
                {
                    // A new skill is refused if the player already holds a skill from another
                    // group of the same sect.
                    if (CouldLearnTheSkill(allSkills.skills[id]))
                    {
                        if (playerData.exp >= allSkills.skills[id].exp)
                        {
                            if (front)
                            {
                                // The catalog entry is reset to level 0 and not in use, then added
                                // to the learned list, so a new skill starts from these values
                                // whatever the entry held before.
                                allSkills.skills[id].level = 0;
                                allSkills.skills[id].isUse = false;
                                allSkills.skills[id].UpBySkill(0);
                                cunSkills.Add(allSkills.skills[id]);
                                playerData.exp -= allSkills.skills[id].exp;
                                // For a fresh skill the level and realm text are fixed strings
                                // rather than read from the entry.
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(2).GetComponent<Text>().text = "境界：入门";
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[id].exp;
                                menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = allSkills.skills[id].infor;
                                for (int k = 0; k < allSkills.skills[id].skillProKinds.Count; k++)
                                {
                                    menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text + "【" + proNames[allSkills.skills[id].skillProKinds[k]] + "】:    +" + allSkills.skills[id].skillProNums[k].ToString() + "\n";
                                }
                            }
                            else
                            {
                                // The prerequisite test failed; see how front is set above.
                                menpaiSkills_8.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                                menpaiSkills_8.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            menpaiSkills_8.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                            menpaiSkills_8.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        // A rejection from CouldLearnTheSkill goes to the small message box
                        // instead of the panel popup.
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "本门技能你已经修炼了一种！\n不要太贪心呀！";
                        smallMessage.SetActive(true);
                    }
                }
            }
            else
            {
                // First skill ever learned: no group conflict is possible, and with nothing
                // learned only an id divisible by 3 can meet the prerequisite rule, so front is
                // not consulted here.
                if (playerData.exp >= allSkills.skills[id].exp)
                {
                    if (id % 3 == 0)
                    {
                        allSkills.skills[id].level = 0;
                        allSkills.skills[id].isUse = false;
                        allSkills.skills[id].UpBySkill(0);
                        cunSkills.Add(allSkills.skills[id]);
                        playerData.exp -= allSkills.skills[id].exp;
                        menpaiSkills_8.transform.GetChild(id - 78).GetChild(1).GetComponent<Text>().text = "当前等级：0";
                        menpaiSkills_8.transform.GetChild(id - 78).GetChild(2).GetComponent<Text>().text = "境界：入门";
                        menpaiSkills_8.transform.GetChild(id - 78).GetChild(3).GetComponent<Text>().text = "升级所需历练：" + allSkills.skills[id].exp;
                        menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = allSkills.skills[id].infor;
                        for (int k = 0; k < allSkills.skills[id].skillProKinds.Count; k++)
                        {
                            menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text = menpaiSkills_8.transform.GetChild(id - 78).GetChild(4).GetComponent<Text>().text + "【" + proNames[allSkills.skills[id].skillProKinds[k]] + "】:    +" + allSkills.skills[id].skillProNums[k].ToString() + "\n";
                        }
                    }
                    else
                    {
                        menpaiSkills_8.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "前置技能尚未修炼到接近飞仙，无法学习！";
                        menpaiSkills_8.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                    }
                }
                else
                {
                    menpaiSkills_8.transform.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "修炼所需消耗品不足，无法学习！";
                    menpaiSkills_8.transform.parent.parent.parent.GetChild(1).gameObject.SetActive(true);
                }
            }
            // Every branch under the gift check ends here, so the exp labels are refreshed even
            // when nothing was charged.
            menpaiSkills_8.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
            playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
            // Casting the numerator to float makes this a floating-point division, e.g. 500 of
            // 2000 gives 0.25 rather than integer 0; a levelUpExp of 0 yields infinity or NaN
            // instead of throwing.
            playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
        }
        else
        {
            // Without the gift flag nothing is learned and the exp labels are left as they were.
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "今日恐怕没空教你！";
            smallMessage.SetActive(true);
        }
    }
    //向8级门派师傅赠礼
    public void GetM8num()
    {
        //获取赠礼的师傅序号
        for (int i = 0; i < menpaiSkills_8.transform.childCount; i++)
        {
            // Child 7 of each slot is its gift button, and the matching slot index is kept in the
            // shared field m8_gN; if no slot matches, m8_gN keeps its previous value.
            if (EventSystem.current.currentSelectedGameObject == menpaiSkills_8.transform.GetChild(i).GetChild(7).gameObject)
            {
                m8_gN = i;
            }
        }
        //赠礼：装备等级8级及以上，强化+7以上，品质卓越以上的装备一套，8级门派的标记从passIt[9]开始
        if (FindGiftsAndClear(7, 7, 2))
        {
            // Slot i maps to passIt[9 + i], the same index LearnTheSkill_8 computes as id - 78 +
            // 9. Example: slot 0 sets passIt[9], which unlocks id 78.
            playerData.passIt[9 + m8_gN] = true;
            // The button label switches to a red rich-text marker showing the gift was given.
            menpaiSkills_8.transform.GetChild(m8_gN).GetChild(7).GetChild(0).GetComponent<Text>().text = "<color=red>已赠</color>";
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "礼物我收下了，\n你可以来学习武学了！";
            smallMessage.SetActive(true);
        }
        else
        {
            smallMessage.transform.GetChild(0).GetComponent<Text>().text = "需赠予装备等级8级及以上，\n强化+7以上，品质卓越以上的装备一套";
            smallMessage.SetActive(true);
        }
    }
    //同一门派只能修炼一组功法（三个一组），已修炼本门其他组的功法则不能学习
    public bool CouldLearnTheSkill(Skill skill)
    {
        for (int i = 0; i < cunSkills.Count; i++)
        {
            // Integer division by 3 gives the group: ids 78 to 80 all give 26, and 81 to 83 give
            // 27. A learned skill of the same sect but a different group blocks; skills of other
            // sects or of the same group, including the skill itself, don't.
            if (cunSkills[i].menpai == skill.menpai && cunSkills[i].id / 3 != skill.id / 3)
            {
                return false;
            }
        }
        // An empty learned list allows learning.
        return true;
    }
    //-------------------------通用技能函数-------------------
    public void ShowTheSkill(int i)
    {
        // The skill is recomputed for its current level before any field is read, so the card
        // shows values after this call.
        cunSkills[i].UpBySkill(cunSkills[i].level);
        // Each call instantiates one more card under pSkillsShow, and i must be a valid index into
        // cunSkills.
        GameObject newObject = Instantiate(pSkillPrefab);
        newObject.transform.SetParent(pSkillsShow.transform);
        newObject.transform.GetChild(0).GetComponent<Text>().text = cunSkills[i].skillName;
        newObject.transform.GetChild(1).GetComponent<Text>().text = cunSkills[i].level.ToString() + "级";
        newObject.transform.GetChild(2).GetComponent<Text>().text = "境界：" + cunSkills[i].bigLevel;
        // The use button label in child 4 reflects isUse: red when in use, white otherwise.
        if (cunSkills[i].isUse)
        { newObject.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = "<color=red>已使用</color>"; }
        else
        { newObject.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = "<color=white>使用</color>"; }
        newObject.transform.GetChild(3).GetComponent<Text>().text = cunSkills[i].infor + "\n\n";
        // Ids 9, 10 and 11 show crafting bonuses in place of property bonuses.
        if ((cunSkills[i].id == 9) || (cunSkills[i].id == 10) || (cunSkills[i].id == 11))
        {
            // dazaoRateUp is shown as is with a percent sign, while dazaoNeedDown is a fraction
            // scaled by 100, e.g. 0.5 shows as -50%.
            newObject.transform.GetChild(3).GetComponent<Text>().text = newObject.transform.GetChild(3).GetComponent<Text>().text + "\n【打造成功率】:    +" + cunSkills[i].dazaoRateUp.ToString()
                + "%\n【打造材料需求】:    -" + (cunSkills[i].dazaoNeedDown * 100).ToString() + "%";
        }
        else
        {
            // Uses the same bonus-line format as the sect panel, with proNames indexed by each
            // kind.
            for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
            {
                newObject.transform.GetChild(3).GetComponent<Text>().text = newObject.transform.GetChild(3).GetComponent<Text>().text + "【" + proNames[cunSkills[i].skillProKinds[j]] + "】:    +" + cunSkills[i].skillProNums[j].ToString() + "\n";
            }
        }
    }
}
