/*
 * Defines a skill asset whose name, menpai, infor text, attack flag, stat bonuses and experience
 * costs are all set by UpBySkill from the skill's id and a level passed in. UpBySkill first calls
 * GetBigLevel, which turns the level into one of five tier strings in bigLevel. Each case then
 * picks its bonus values by comparing that string. Bonuses are kept in two parallel lists:
 * skillProKinds holds a stat code and skillProNums holds the amount at the same index. Ids 9 to 11
 * fill the crafting fields dzExp, dazaoRateUp and dazaoNeedDown, and every other handled id writes
 * exp.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Lets an asset of this type be created from the editor's Assets &gt; Create menu under Bag/New
/// Skill, starting with the file name New Skill. For any id that UpBySkill handles, it later
/// overwrites most of the fields set there.
/// </summary>
[CreateAssetMenu (fileName = "New Skill", menuName = "Bag/New Skill")]
public class Skill : ScriptableObject {

	/// <summary>
	/// Each handled case in UpBySkill overwrites this. An id with no case leaves the previous name
	/// in place.
	/// </summary>
	public string skillName;

	/// <summary>
	/// Copied from each case, in runs of consecutive ids: 0 to 8, 9 to 11, 12 to 23, 24 to 35, 36
	/// to 47, 48 to 56, 57 to 68, 69 to 77 and 78 to 89 each share one value.
	/// </summary>
	public string menpai;

	/// <summary>
	/// True only for ids 0 to 2, 12 to 14, 24 to 26, 36 to 38 and 57 to 59. Every other handled
	/// case sets it false.
	/// </summary>
	public bool isAtkSkill;

	/// <summary>
	/// Stat codes for this skill's bonuses, where entry i pairs with skillProNums[i]. Any edit must
	/// add to both lists in the same relative order, or every later pair shifts.
	/// </summary>
	public List<int> skillProKinds=new List<int>();
	/// <summary>
	/// Bonus amounts, matched to skillProKinds by index. UpBySkill replaces both lists with new
	/// instances on each call, so a caller that kept a reference to an earlier list still sees the
	/// old values.
	/// </summary>
	public List<float> skillProNums=new List<float>();

	/// <summary>
	/// Selects the switch case in UpBySkill. Handled ids run from 0 to 89; any other id reaches the
	/// default branch and ends with both lists empty.
	/// </summary>
	public int id;
	/// <summary>
	/// GetBigLevel and UpBySkill each take their own level parameter, which hides this field, so
	/// neither reads nor writes it. A caller must pass the level it wants used.
	/// </summary>
	public int level;
	/// <summary>
	/// Written only by GetBigLevel and read by every tier branch in UpBySkill, so it has to be
	/// computed from the same level before those comparisons run.
	/// </summary>
	public string bigLevel;
	/// <summary>
	/// Experience needed for the next level of a combat or passive skill. Crafting ids (9 to 11) never
	/// write it, so it keeps whatever value it had before.
	/// </summary>
	public int exp;
	/// <summary>
	/// Crafting counterpart of exp, written only by ids 9 to 11 on the same ladder with n of 100,
	/// 200 or 400. All other ids leave it unchanged.
	/// </summary>
	public int dzExp;

	/// <summary>
	/// Replaced by each handled case; several ids in a run share the same text.
	/// </summary>
	public string infor;

	public bool isUse;

	/// <summary>
	/// Written only when UpBySkill runs with level 39, as n / 1000 for most ids or n / 100 for ids
	/// 9 to 11, using integer division. At every other level it keeps its earlier value. For
	/// example, id 14 (n = 6000) gives 6 and id 11 (n = 400) gives 4.
	/// </summary>
	public int qxjN;

	/// <summary>
	/// Written only by ids 9 to 11 as 0.1, 0.2 or 0.3 times the level, so it grows linearly; id 10
	/// at level 25 gives 5.
	/// </summary>
	public float dazaoRateUp;
	/// <summary>
	/// Written only by ids 9 to 11, from the tier alone and in equal steps per tier. For id 9 it
	/// runs from 0.02 at 入门 to 0.1 at 飞仙.
	/// </summary>
	public float dazaoNeedDown;

	/// <summary>
	/// Maps a level to a tier string: 9 or less gives 入门, 10 to 19 gives 小成, 20 to 29 gives 大成,
	/// exactly 40 gives 飞仙, and every other level from 30 up gives 圆满. Every int lands in one of
	/// these five, so the tier chains in UpBySkill always find a matching branch. Negative levels
	/// count as 入门.
	/// </summary>
	public void GetBigLevel(int level){
		// The checks run in ascending order and each returns early, so each upper bound only needs
		// to exclude the tiers already handled.
		if (level<=9) {
			bigLevel = "入门";
			return;
		}
		if (level<=19) {
			bigLevel = "小成";
			return;
		}
		if (level <= 29) {
			bigLevel = "大成";
			return;
		}
		// Reached only for level 30 and up. The inequality keeps 41 and higher in 圆满, so 飞仙 needs
		// exactly 40.
		if (level != 40) {
			bigLevel = "圆满";
			return;
		}
		bigLevel = "飞仙";
	}

	/// <summary>
	/// Rebuilds every derived field for the current id at the given level in a fixed order: tier
	/// first, then fresh bonus lists, then the case's text, flags, experience cost and tier
	/// bonuses. Two calls with the same id and level give the same lists, because the lists are
	/// recreated rather than appended to.
	/// </summary>
	public void UpBySkill(int level){
		// Must run before the switch, since each case compares bigLevel. It uses the argument, not
		// the level field.
		GetBigLevel (level);
		// New list instances drop the bonus pairs of any earlier call, so changing id or level
		// leaves no stale entries.
		skillProKinds = new List<int> ();
		skillProNums = new List<float> ();
		skillProKinds.Clear ();
		skillProNums.Clear ();
		// One case per id. Each case repeats the same experience ladder with its own base n, then
		// adds tier-dependent bonuses.
		switch(id){

		// Group attack with three pairs: kind 9 scaled by level, plus kinds 8 and 10 from the
		// tier. At level 15 (小成), kinds 9, 8, 10 get 0.6, 4 and 5, and exp becomes 2000.
		case 0:
			skillProKinds.Add (9);
			// The per-level amount is float arithmetic; level 40 gives 1.6.
			skillProNums.Add (0.04f * level);
			infor = "此乃盖帮绝技，群攻武功，\n还带击退效果！";
			skillName = "伏虎棒法之卷一：《棒来虎怯》";
			menpai = "盖帮";
			isAtkSkill = true;
			// n is declared once here and reused by every later case. A switch block is one scope
			// in C#, and each case assigns n before reading it, which satisfies definite
			// assignment.
			int n;
			n = 1000;
			// Experience ladder used by every non-crafting case: level 40 costs 0, 39 costs 32n,
			// 30 to 38 cost 8n, 20 to 29 cost 4n, 10 to 19 cost 2n, and 9 or less costs n. The
			// order matters, because 39 also satisfies level > 29 and would otherwise get 8n.
			if (level == 40) {
				// 40 is the only level GetBigLevel maps to 飞仙, and there the cost drops to 0.
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				// The only place this case touches qxjN; with n = 1000 it becomes 1.
				qxjN = n / 1000;
			} else if (level > 29) {
				// Covers levels 30 to 38, and also any level above 40.
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				// Levels 9 and below, including 0 and negatives, cost exactly n.
				exp = n;
			}
			// Exactly one of these five branches runs, because bigLevel can hold only these
			// strings. Each branch adds two pairs.
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (10);
				skillProNums.Add (30);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (10);
				skillProNums.Add (20);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (10);
				skillProNums.Add (10);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (10);
				skillProNums.Add (5);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (3);
				skillProKinds.Add (10);
				// 入门 still adds a kind 10 pair with amount 0, so id 0 has three pairs at every
				// tier.
				skillProNums.Add (0);
			}
			break;
		// Same layout as id 0, with 0.06 per level for kind 9 and higher kind 10 values. At level
		// 40, kinds 9, 8, 10 get 2.4, 5 and 40, and exp is 0.
		case 1:
			skillProKinds.Add (9);
			skillProNums.Add (0.06f * level);
			infor = "此乃盖帮绝技，群攻武功，\n还带击退效果！";
			skillName = "伏虎棒法之卷二：《棒落山崩》";
			menpai = "盖帮";
			isAtkSkill = true;
			n = 2000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (10);
				skillProNums.Add (40);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (10);
				skillProNums.Add (30);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (10);
				skillProNums.Add (20);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (10);
				skillProNums.Add (10);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (3);
				skillProKinds.Add (10);
				skillProNums.Add (5);
			}
			break;
		// 0.08 per level. Level 25 (大成) gives 2.0, 4 and 30, with exp 4000 * 4 = 16000.
		case 2:
			skillProKinds.Add (9);
			skillProNums.Add (0.08f * level);
			infor = "此乃盖帮绝技，群攻武功，\n还带击退效果！";
			skillName = "伏虎棒法之卷三：《棒扫千军》";
			menpai = "盖帮";
			isAtkSkill = true;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (10);
				skillProNums.Add (50);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (10);
				skillProNums.Add (40);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (10);
				skillProNums.Add (30);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (10);
				skillProNums.Add (20);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (3);
				skillProKinds.Add (10);
				skillProNums.Add (10);
			}
			break;
		// Passive with two pairs: kind 9 at 0.005 per level, plus one kind 10 entry from the tier.
		// Level 10 (小成) gives 0.05 and 1, with exp 2000.
		case 3:
			skillProKinds.Add (9);
			skillProNums.Add (0.005f * level);
			infor = "此乃盖帮心法，可以提升技能伤害，\n少量提升击退概率。";
			skillName = "《刚猛》之卷一";
			menpai = "盖帮";
			isAtkSkill = false;
			n = 1000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (10);
				skillProNums.Add (4);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (10);
				skillProNums.Add (3);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (10);
				skillProNums.Add (2);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (10);
				skillProNums.Add (1);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (10);
				// A fractional amount; the list stores floats, so 0.5 is kept as is.
				skillProNums.Add (0.5f);
			}
			break;
		// Doubles id 3's rate and tier values. Level 39 (圆满) gives kind 9 amount 0.39 and kind 10
		// amount 6, with exp 64000 and qxjN 2.
		case 4:
			skillProKinds.Add (9);
			skillProNums.Add (0.01f * level);
			infor = "此乃盖帮心法，可以提升技能伤害，\n少量提升击退概率。";
			skillName = "《刚猛》之卷二";
			menpai = "盖帮";
			isAtkSkill = false;
			n = 2000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (10);
				skillProNums.Add (8);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (10);
				skillProNums.Add (6);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (10);
				skillProNums.Add (4);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (10);
				skillProNums.Add (2);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (10);
				skillProNums.Add (1);
			}
			break;
		// Triples id 3. Level 30 (圆满) gives 0.45 and 9, with exp 32000.
		case 5:
			skillProKinds.Add (9);
			skillProNums.Add (0.015f * level);
			infor = "此乃盖帮心法，可以提升技能伤害，\n少量提升击退概率。";
			skillName = "《刚猛》之卷三";
			menpai = "盖帮";
			isAtkSkill = false;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (10);
				skillProNums.Add (12);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (10);
				skillProNums.Add (9);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (10);
				skillProNums.Add (6);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (10);
				skillProNums.Add (3);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (10);
				skillProNums.Add (1.5f);
			}
			break;

		// Single-stat passive. Kind 1 is added once up front, and the tier branch supplies its one
		// amount: 10 per level plus 100 per tier step above 入门. Level 25 (大成) gives 450, with exp
		// 4000.
		case 6:
			skillProKinds.Add (1);
			infor = "此乃盖帮心法，可以提升生命。\n\n\n";
			skillName = "《莽牛》之卷一";
			menpai = "盖帮";
			isAtkSkill = false;
			n = 1000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			// The amount is computed in int arithmetic and widened to float by Add. The kind was
			// added above, so this single entry keeps the pair aligned.
			if (bigLevel == "飞仙") {
				skillProNums.Add (10 * level + 400);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (10 * level + 300);
			} else if (bigLevel == "大成") {
				skillProNums.Add (10 * level + 200);
			} else if (bigLevel == "小成") {
				skillProNums.Add (10 * level + 100);
			} else if (bigLevel == "入门") {
				skillProNums.Add (10 * level);
			}
			break;
		// 15 per level plus 150 per step. Level 40 gives 15 * 40 + 600 = 1200, with exp 0.
		case 7:
			skillProKinds.Add (1);
			infor = "此乃盖帮心法，可以提升生命。\n\n\n";
			skillName = "《莽牛》之卷二";
			menpai = "盖帮";
			isAtkSkill = false;
			n = 2000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (15 * level + 600);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (15 * level + 450);
			} else if (bigLevel == "大成") {
				skillProNums.Add (15 * level + 300);
			} else if (bigLevel == "小成") {
				skillProNums.Add (15 * level + 150);
			} else if (bigLevel == "入门") {
				skillProNums.Add (15 * level);
			}
			break;
		// 20 per level plus 200 per step, with n = 3000. Level 39 gives exp 96000, qxjN 3 and
		// amount 20 * 39 + 600 = 1380.
		case 8:
			skillProKinds.Add (1);
			infor = "此乃盖帮心法，可以提升生命。\n\n\n";
			skillName = "《莽牛》之卷三";
			menpai = "盖帮";
			isAtkSkill = false;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (20 * level + 800);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (20 * level + 600);
			} else if (bigLevel == "大成") {
				skillProNums.Add (20 * level + 400);
			} else if (bigLevel == "小成") {
				skillProNums.Add (20 * level + 200);
			} else if (bigLevel == "入门") {
				skillProNums.Add (20 * level);
			}
			break;
		// Crafting case: it sets dazaoRateUp, dzExp and dazaoNeedDown and adds nothing to either
		// list, so both stay empty and exp is untouched. Level 15 gives dazaoRateUp 1.5, dzExp 200
		// and dazaoNeedDown 0.04.
		case 9:
			// Linear in level with no tier effect; level 40 gives 4.
			dazaoRateUp = 0.1f * level;
			infor = "此乃莫愁神匠门心法，可以提升打造成功率，\n境界减少打造消耗材料数量。";
			skillName = "《乱劈风之锤》之卷一";
			menpai = "莫愁神匠门";
			isAtkSkill = false;
			n = 100;
			// Same ladder as exp but on dzExp with n = 100, giving 100, 200, 400, 800, 3200 or 0.
			if (level == 40) {
				dzExp = 0;
			} else if (level == 39) {
				dzExp = n * 32;
				// Divides by 100 instead of 1000, so n = 100 gives qxjN 1.
				qxjN = n / 100;
			} else if (level > 29) {
				dzExp = n * 8;
			} else if (level > 19) {
				dzExp = n * 4;
			} else if (level > 9) {
				dzExp = n * 2;
			} else {
				dzExp = n;
			}
			if (bigLevel == "飞仙") {
				// These values depend only on the tier, not on the exact level within it.
				dazaoNeedDown = 0.1f;
			} else if (bigLevel == "圆满") {
				dazaoNeedDown = 0.08f;
			} else if (bigLevel == "大成") {
				dazaoNeedDown = 0.06f;
			} else if (bigLevel == "小成") {
				dazaoNeedDown = 0.04f;
			} else if (bigLevel == "入门") {
				dazaoNeedDown = 0.02f;
			}
			break;
		// Doubles id 9. Level 39 gives dazaoRateUp 7.8, dzExp 6400, qxjN 2 and dazaoNeedDown 0.16.
		case 10:
			dazaoRateUp = 0.2f * level;
			infor = "此乃莫愁神匠门心法，可以提升打造成功率，\n境界减少打造消耗材料数量。";
			skillName = "《乱劈风之锤》之卷二";
			menpai = "莫愁神匠门";
			isAtkSkill = false;
			n = 200;
			if (level == 40) {
				dzExp = 0;
			} else if (level == 39) {
				dzExp = n * 32;
				qxjN = n / 100;
			} else if (level > 29) {
				dzExp = n * 8;
			} else if (level > 19) {
				dzExp = n * 4;
			} else if (level > 9) {
				dzExp = n * 2;
			} else {
				dzExp = n;
			}
			if (bigLevel == "飞仙") {
				dazaoNeedDown = 0.2f;
			} else if (bigLevel == "圆满") {
				dazaoNeedDown = 0.16f;
			} else if (bigLevel == "大成") {
				dazaoNeedDown = 0.12f;
			} else if (bigLevel == "小成") {
				dazaoNeedDown = 0.08f;
			} else if (bigLevel == "入门") {
				dazaoNeedDown = 0.04f;
			}
			break;
		// Triples id 9. Level 40 gives dazaoRateUp 12, dzExp 0 and dazaoNeedDown 0.3; qxjN keeps
		// its prior value, since only level 39 writes it.
		case 11:
			dazaoRateUp = 0.3f * level;
			infor = "此乃莫愁神匠门心法，可以提升打造成功率，\n境界减少打造消耗材料数量。";
			skillName = "《乱劈风之锤》之卷三";
			menpai = "莫愁神匠门";
			isAtkSkill = false;
			n = 400;
			if (level == 40) {
				dzExp = 0;
			} else if (level == 39) {
				dzExp = n * 32;
				qxjN = n / 100;
			} else if (level > 29) {
				dzExp = n * 8;
			} else if (level > 19) {
				dzExp = n * 4;
			} else if (level > 9) {
				dzExp = n * 2;
			} else {
				dzExp = n;
			}
			if (bigLevel == "飞仙") {
				dazaoNeedDown = 0.3f;
			} else if (bigLevel == "圆满") {
				dazaoNeedDown = 0.24f;
			} else if (bigLevel == "大成") {
				dazaoNeedDown = 0.18f;
			} else if (bigLevel == "小成") {
				dazaoNeedDown = 0.12f;
			} else if (bigLevel == "入门") {
				dazaoNeedDown = 0.06f;
			}
			break;
		// Attack with four pairs: kind 9 from level, then kinds 8, 5 and 4 from the tier. Level 5
		// (入门) gives 0.6, 1, 2 and 2, with exp 2000.
		case 12:
			skillProKinds.Add (9);
			skillProNums.Add (0.12f * level);
			infor = "此乃吾当绝技，杀伤力惊人。";
			skillName = "太疾剑法之卷一《泰然若剑》";
			menpai = "吾当";
			isAtkSkill = true;
			n = 2000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (10);
				skillProKinds.Add (4);
				skillProNums.Add (10);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (8);
				skillProKinds.Add (4);
				skillProNums.Add (8);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (6);
				skillProKinds.Add (4);
				skillProNums.Add (6);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (1);
				skillProKinds.Add (5);
				skillProNums.Add (4);
				skillProKinds.Add (4);
				skillProNums.Add (4);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (1);
				skillProKinds.Add (5);
				skillProNums.Add (2);
				skillProKinds.Add (4);
				skillProNums.Add (2);
			}
			break;
		// 0.18 per level. Level 20 (大成) gives 3.6, 2, 9 and 9, with exp 16000.
		case 13:
			skillProKinds.Add (9);
			skillProNums.Add (0.18f * level);
			infor = "此乃吾当绝技，杀伤力惊人。";
			skillName = "太疾剑法之卷二《剑去如雷》";
			menpai = "吾当";
			isAtkSkill = true;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (15);
				skillProKinds.Add (4);
				skillProNums.Add (15);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (12);
				skillProKinds.Add (4);
				skillProNums.Add (12);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (9);
				skillProKinds.Add (4);
				skillProNums.Add (9);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (1);
				skillProKinds.Add (5);
				skillProNums.Add (6);
				skillProKinds.Add (4);
				skillProNums.Add (6);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (1);
				skillProKinds.Add (5);
				skillProNums.Add (3);
				skillProKinds.Add (4);
				skillProNums.Add (3);
			}
			break;
		// 0.24 per level with n = 6000. Level 39 (圆满) gives 9.36, 2, 16 and 16, with exp 192000
		// and qxjN 6.
		case 14:
			skillProKinds.Add (9);
			skillProNums.Add (0.24f * level);
			infor = "此乃吾当绝技，杀伤力惊人。";
			skillName = "太疾剑法之卷三《巨剑无锋》";
			menpai = "吾当";
			isAtkSkill = true;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (3);
				skillProKinds.Add (5);
				skillProNums.Add (20);
				skillProKinds.Add (4);
				skillProNums.Add (20);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (16);
				skillProKinds.Add (4);
				skillProNums.Add (16);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (12);
				skillProKinds.Add (4);
				skillProNums.Add (12);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (8);
				skillProKinds.Add (4);
				skillProNums.Add (8);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (2);
				skillProKinds.Add (5);
				skillProNums.Add (4);
				skillProKinds.Add (4);
				skillProNums.Add (4);
			}
			break;

		// Passive with one kind 5 entry: 0.1 per level plus 1 per tier step. Level 35 (圆满) gives
		// 6.5, with exp 16000.
		case 15:
			skillProKinds.Add (5);
			infor = "此乃吾当心法，可以提升暴击率。\n\n\n";
			skillName = "《破》之卷一";
			menpai = "吾当";
			isAtkSkill = false;
			n = 2000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level);
			}
			break;
		// 0.15 per level, with tier offsets of 0, 1, 2, 4 and 6, so the step is not uniform. Level
		// 12 (小成) gives 2.8, with exp 8000.
		case 16:
			skillProKinds.Add (5);
			infor = "此乃吾当心法，可以提升暴击率。\n\n\n";
			skillName = "《破》之卷二";
			menpai = "吾当";
			isAtkSkill = false;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level);
			}
			break;
		// 0.2 per level, with offsets of 1, 2, 4, 6 and 8. Level 1 (入门) gives 1.2, with exp 6000.
		case 17:
			skillProKinds.Add (5);
			infor = "此乃吾当心法，可以提升暴击率。\n\n\n";
			skillName = "《破》之卷三";
			menpai = "吾当";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.2f * level + 8);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.2f * level + 6);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.2f * level + 4);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.2f * level + 2);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.2f * level + 1);
			}
			break;
		// Kind 4 with the same amounts as id 15. Level 9 (入门) gives 0.9, with exp 2000.
		case 18:
			skillProKinds.Add (4);
			infor = "此乃吾当心法，可以提升命中率。\n\n\n";
			skillName = "《仁》之卷一";
			menpai = "吾当";
			isAtkSkill = false;
			n = 2000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level);
			}
			break;
		// Same values as id 16, under kind 4. Level 30 (圆满) gives 8.5, with exp 32000.
		case 19:
			skillProKinds.Add (4);
			infor = "此乃吾当心法，可以提升命中率。\n\n\n";
			skillName = "《仁》之卷二";
			menpai = "吾当";
			isAtkSkill = false;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level);
			}
			break;
		// Kind 4 at 0.2 per level, with offsets of 0, 2, 4, 6 and 8. Level 40 gives 16, with exp
		// 0.
		case 20:
			skillProKinds.Add (4);
			infor = "此乃吾当心法，可以提升命中率。\n\n\n";
			skillName = "《仁》之卷三";
			menpai = "吾当";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.2f * level + 8);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.2f * level + 6);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.2f * level + 4);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.2f * level + 2);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.2f * level);
			}
			break;
		// Kind 15 with small fractions: 0.01 per level plus 0.04 per tier step. Level 10 (小成)
		// gives 0.18, with exp 6000.
		case 21:
			skillProKinds.Add (15);
			infor = "此乃吾当心法，可以提升暴击倍率。\n\n\n";
			skillName = "《钝》之卷一";
			menpai = "吾当";
			isAtkSkill = false;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.01f * level + 0.2f);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.01f * level + 0.16f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.01f * level + 0.12f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.01f * level + 0.08f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.01f * level + 0.04f);
			}
			break;
		// Doubles id 21. Level 29 (大成) gives 0.02 * 29 + 0.24 = 0.82, with exp 20000.
		case 22:
			skillProKinds.Add (15);
			infor = "此乃吾当心法，可以提升暴击倍率。\n\n\n";
			skillName = "《钝》之卷二";
			menpai = "吾当";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.02f * level + 0.4f);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.02f * level + 0.32f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.02f * level + 0.24f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.02f * level + 0.16f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.02f * level + 0.08f);
			}
			break;
		// Triples id 21 with n = 7000. Level 39 gives 0.03 * 39 + 0.48 = 1.65, with exp 224000 and
		// qxjN 7.
		case 23:
			skillProKinds.Add (15);
			infor = "此乃吾当心法，可以提升暴击倍率。\n\n\n";
			skillName = "《钝》之卷三";
			menpai = "吾当";
			isAtkSkill = false;
			n = 7000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.03f * level + 0.6f);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.03f * level + 0.48f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.03f * level + 0.36f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.03f * level + 0.24f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.03f * level + 0.12f);
			}
			break;
		// Attack with kinds 9, 8 and 11. Level 15 (小成) gives 0.9, 4 and 8, with exp 8000.
		case 24:
			skillProKinds.Add (9);
			skillProNums.Add (0.06f * level);
			infor = "此乃邵林绝技，概率无视敌人一半防御。\n";
			skillName = "降魔掌之卷一《破势》";
			menpai = "邵林";
			isAtkSkill = true;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (11);
				skillProNums.Add (20);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (11);
				skillProNums.Add (16);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (11);
				skillProNums.Add (12);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (11);
				skillProNums.Add (8);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (3);
				skillProKinds.Add (11);
				skillProNums.Add (4);
			}
			break;
		// 0.09 per level. Level 31 (圆满) gives 2.79, 5 and 24, with exp 48000.
		case 25:
			skillProKinds.Add (9);
			skillProNums.Add (0.09f * level);
			infor = "此乃邵林绝技，概率无视敌人一半防御。\n";
			skillName = "降魔掌之卷二《祛邪》";
			menpai = "邵林";
			isAtkSkill = true;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (11);
				skillProNums.Add (30);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (11);
				skillProNums.Add (24);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (11);
				skillProNums.Add (16);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (11);
				skillProNums.Add (8);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (3);
				skillProKinds.Add (11);
				skillProNums.Add (4);
			}
			break;
		// 0.12 per level. Level 20 (大成) gives 2.4, 5 and 24, with exp 32000. Here kind 8 is 5 from
		// 大成 up and 4 below.
		case 26:
			skillProKinds.Add (9);
			skillProNums.Add (0.12f * level);
			infor = "此乃邵林绝技，概率无视敌人一半防御。\n";
			skillName = "降魔掌之卷三《镇魂》";
			menpai = "邵林";
			isAtkSkill = true;
			n = 8000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (11);
				skillProNums.Add (40);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (11);
				skillProNums.Add (32);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (8);
				skillProNums.Add (5);
				skillProKinds.Add (11);
				skillProNums.Add (24);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (11);
				skillProNums.Add (16);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (8);
				skillProNums.Add (4);
				skillProKinds.Add (11);
				skillProNums.Add (8);
			}
			break;
		// Kind 11 passive: 0.05 per level plus 0.4 per step, starting from 0.4 at 入门. Level 20
		// gives 1 + 1.2 = 2.2, with exp 12000.
		case 27:
			skillProKinds.Add (11);
			infor = "此乃邵林心法，提升无视一半防御概率。\n\n";
			skillName = "《心眼》之卷一";
			menpai = "邵林";
			isAtkSkill = false;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.05f * level + 2);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.05f * level + 1.6f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.05f * level + 1.2f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.05f * level + 0.8f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.05f * level + 0.4f);
			}
			break;
		// Doubles id 27. Level 10 (小成) gives 1 + 1.6 = 2.6, with exp 10000.
		case 28:
			skillProKinds.Add (11);
			infor = "此乃邵林心法，提升无视一半防御概率。\n\n";
			skillName = "《心眼》之卷二";
			menpai = "邵林";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3.2f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2.4f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1.6f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level + 0.8f);
			}
			break;
		// Triples id 27. Level 40 gives 6 + 6 = 12, with exp 0.
		case 29:
			skillProKinds.Add (11);
			infor = "此乃邵林心法，提升无视一半防御概率。\n\n";
			skillName = "《心眼》之卷三";
			menpai = "邵林";
			isAtkSkill = false;
			n = 7000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4.8f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 3.6f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 2.4f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level + 1.2f);
			}
			break;
		// Kind 1 at 30 per level plus 300 per step. Level 25 (大成) gives 1350, with exp 12000.
		case 30:
			skillProKinds.Add (1);
			infor = "此乃邵林心法，提升生命值。\n\n";
			skillName = "《炼心》之卷一";
			menpai = "邵林";
			isAtkSkill = false;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (30 * level + 1200);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (30 * level + 900);
			} else if (bigLevel == "大成") {
				skillProNums.Add (30 * level + 600);
			} else if (bigLevel == "小成") {
				skillProNums.Add (30 * level + 300);
			} else if (bigLevel == "入门") {
				skillProNums.Add (30 * level);
			}
			break;
		// 50 per level, with base 400 at 入门 and 400 more per step. Level 5 gives 650, with exp
		// 4000.
		case 31:
			skillProKinds.Add (1);
			infor = "此乃邵林心法，提升生命值。\n\n";
			skillName = "《炼心》之卷二";
			menpai = "邵林";
			isAtkSkill = false;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (50 * level + 2000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (50 * level + 1600);
			} else if (bigLevel == "大成") {
				skillProNums.Add (50 * level + 1200);
			} else if (bigLevel == "小成") {
				skillProNums.Add (50 * level + 800);
			} else if (bigLevel == "入门") {
				skillProNums.Add (50 * level + 400);
			}
			break;
		// 100 per level, plus 800 per step from a base of 800. Level 39 (圆满) gives 3900 + 3200 =
		// 7100, with exp 192000 and qxjN 6.
		case 32:
			skillProKinds.Add (1);
			infor = "此乃邵林心法，提升生命值。\n\n";
			skillName = "《炼心》之卷三";
			menpai = "邵林";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (100 * level + 4000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (100 * level + 3200);
			} else if (bigLevel == "大成") {
				skillProNums.Add (100 * level + 2400);
			} else if (bigLevel == "小成") {
				skillProNums.Add (100 * level + 1600);
			} else if (bigLevel == "入门") {
				skillProNums.Add (100 * level + 800);
			}
			break;
		// Kind 3, same formula as id 30. Level 15 (小成) gives 750, with exp 6000.
		case 33:
			skillProKinds.Add (3);
			infor = "此乃邵林心法，提升防御。\n\n";
			skillName = "《炼体》之卷一";
			menpai = "邵林";
			isAtkSkill = false;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (30 * level + 1200);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (30 * level + 900);
			} else if (bigLevel == "大成") {
				skillProNums.Add (30 * level + 600);
			} else if (bigLevel == "小成") {
				skillProNums.Add (30 * level + 300);
			} else if (bigLevel == "入门") {
				skillProNums.Add (30 * level);
			}
			break;
		// Kind 3 at 50 per level plus 400 per step. Level 30 (圆满) gives 1500 + 1200 = 2700, with
		// exp 32000.
		case 34:
			skillProKinds.Add (3);
			infor = "此乃邵林心法，提升防御。\n\n";
			skillName = "《炼体》之卷二";
			menpai = "邵林";
			isAtkSkill = false;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (50 * level + 1600);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (50 * level + 1200);
			} else if (bigLevel == "大成") {
				skillProNums.Add (50 * level + 800);
			} else if (bigLevel == "小成") {
				skillProNums.Add (50 * level + 400);
			} else if (bigLevel == "入门") {
				skillProNums.Add (50 * level);
			}
			break;
		// 60 per level, with offsets of 400, 800, 1200 and 1600, then 2400 at 飞仙. Level 40 gives
		// 4800, with exp 0.
		case 35:
			skillProKinds.Add (3);
			infor = "此乃邵林心法，提升防御。\n\n";
			skillName = "《炼体》之卷三";
			menpai = "邵林";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (60 * level + 2400);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (60 * level + 1600);
			} else if (bigLevel == "大成") {
				skillProNums.Add (60 * level + 1200);
			} else if (bigLevel == "小成") {
				skillProNums.Add (60 * level + 800);
			} else if (bigLevel == "入门") {
				skillProNums.Add (60 * level + 400);
			}
			break;
		// Attack whose kind 12 level pair and fixed kind 8 pair of 1 come first, followed by the
		// tier pairs. 入门 adds only kind 0, so the lists hold three pairs there and four from 小成
		// up. Level 5 gives kinds 12, 8, 0 with 250, 1 and 6, and exp 3000.
		case 36:
			skillProKinds.Add (12);
			// Int product widened to float; at level 40 it is 2000.
			skillProNums.Add (50 * level);
			skillProKinds.Add (8);
			skillProNums.Add (1);
			infor = "此乃塘门绝技，速度奇快还有90%概率使目标中毒。\n";
			skillName = "闪电之舞卷一《无形》";
			menpai = "塘门";
			isAtkSkill = true;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (0);
				skillProNums.Add (30);
				skillProKinds.Add (4);
				skillProNums.Add (8);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (0);
				skillProNums.Add (24);
				skillProKinds.Add (4);
				skillProNums.Add (6);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (0);
				skillProNums.Add (18);
				skillProKinds.Add (4);
				skillProNums.Add (4);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (0);
				skillProNums.Add (12);
				skillProKinds.Add (4);
				skillProNums.Add (2);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (0);
				// The only tier pair at this tier. Code that reads by position must not assume a
				// kind 4 entry exists for levels 9 and below.
				skillProNums.Add (6);
			}
			break;
		// 75 per level. Level 20 (大成) gives kinds 12, 8, 0, 4 with 1500, 1, 27 and 6, and exp
		// 20000.
		case 37:
			skillProKinds.Add (12);
			skillProNums.Add (75 * level);
			skillProKinds.Add (8);
			skillProNums.Add (1);
			infor = "此乃塘门绝技，速度奇快还有90%概率使目标中毒。\n";
			skillName = "闪电之舞卷二《无影》";
			menpai = "塘门";
			isAtkSkill = true;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (0);
				skillProNums.Add (45);
				skillProKinds.Add (4);
				skillProNums.Add (12);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (0);
				skillProNums.Add (36);
				skillProKinds.Add (4);
				skillProNums.Add (9);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (0);
				skillProNums.Add (27);
				skillProKinds.Add (4);
				skillProNums.Add (6);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (0);
				skillProNums.Add (18);
				skillProKinds.Add (4);
				skillProNums.Add (3);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (0);
				skillProNums.Add (9);
			}
			break;
		// 100 per level. Level 39 (圆满) gives 3900, 1, 48 and 12, with exp 224000 and qxjN 7.
		case 38:
			skillProKinds.Add (12);
			skillProNums.Add (100 * level);
			skillProKinds.Add (8);
			skillProNums.Add (1);
			infor = "此乃塘门绝技，速度奇快还有90%概率使目标中毒。\n";
			skillName = "闪电之舞卷三《遁空》";
			menpai = "塘门";
			isAtkSkill = true;
			n = 7000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (0);
				skillProNums.Add (60);
				skillProKinds.Add (4);
				skillProNums.Add (16);
			} else if (bigLevel == "圆满") {
				skillProKinds.Add (0);
				skillProNums.Add (48);
				skillProKinds.Add (4);
				skillProNums.Add (12);
			} else if (bigLevel == "大成") {
				skillProKinds.Add (0);
				skillProNums.Add (36);
				skillProKinds.Add (4);
				skillProNums.Add (8);
			} else if (bigLevel == "小成") {
				skillProKinds.Add (0);
				skillProNums.Add (24);
				skillProKinds.Add (4);
				skillProNums.Add (4);
			} else if (bigLevel == "入门") {
				skillProKinds.Add (0);
				skillProNums.Add (12);
			}
			break;
		// Kind 6 at 0.1 per level plus 1 per step. Level 22 (大成) gives 4.2, with exp 12000.
		case 39:
			skillProKinds.Add (6);
			infor = "此乃塘门心法，提升闪避率。\n\n";
			skillName = "《幻行步》之卷一";
			menpai = "塘门";
			isAtkSkill = false;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level);
			}
			break;
		// 0.15 per level plus 1.5 per step. Level 10 (小成) gives 3, with exp 8000.
		case 40:
			skillProKinds.Add (6);
			infor = "此乃塘门心法，提升闪避率。\n\n";
			skillName = "《幻行步》之卷二";
			menpai = "塘门";
			isAtkSkill = false;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 3);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 1.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level);
			}
			break;
		// 0.2 per level plus 2 per step. Level 40 gives 16, with exp 0.
		case 41:
			skillProKinds.Add (6);
			infor = "此乃塘门心法，提升闪避率。\n\n";
			skillName = "《幻行步》之卷三";
			menpai = "塘门";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.2f * level + 8);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.2f * level + 6);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.2f * level + 4);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.2f * level + 2);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.2f * level);
			}
			break;
		// Kind 0 passive: 0.05 per level plus 0.4 per step, starting from 0.4. Level 9 (入门) gives
		// 0.85, with exp 4000.
		case 42:
			skillProKinds.Add (0);
			infor = "此乃塘门心法，提升速度。\n\n";
			skillName = "《疾风步》之卷一";
			menpai = "塘门";
			isAtkSkill = false;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.05f * level + 2);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.05f * level + 1.6f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.05f * level + 1.2f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.05f * level + 0.8f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.05f * level + 0.4f);
			}
			break;
		// Doubles id 42. Level 35 (圆满) gives 3.5 + 3.2 = 6.7, with exp 40000.
		case 43:
			skillProKinds.Add (0);
			infor = "此乃塘门心法，提升速度。\n\n";
			skillName = "《疾风步》之卷二";
			menpai = "塘门";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3.2f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2.4f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1.6f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level + 0.8f);
			}
			break;
		// Triples id 42. Level 39 gives 5.85 + 4.8 = 10.65, with exp 224000 and qxjN 7.
		case 44:
			skillProKinds.Add (0);
			infor = "此乃塘门心法，提升速度。\n\n";
			skillName = "《疾风步》之卷三";
			menpai = "塘门";
			isAtkSkill = false;
			n = 7000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4.8f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 3.6f);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 2.4f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level + 1.2f);
			}
			break;
		// Kind 14 at 5 per level plus 50 per step. Level 19 (小成) gives 145, with exp 6000.
		case 45:
			skillProKinds.Add (14);
			infor = "此乃塘门心法，提升生命恢复。\n\n";
			skillName = "《血蛙步》之卷一";
			menpai = "塘门";
			isAtkSkill = false;
			n = 3000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (5 * level + 200);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (5 * level + 150);
			} else if (bigLevel == "大成") {
				skillProNums.Add (5 * level + 100);
			} else if (bigLevel == "小成") {
				skillProNums.Add (5 * level + 50);
			} else if (bigLevel == "入门") {
				skillProNums.Add (5 * level);
			}
			break;
		// 10 per level plus 100 per step. Level 28 (大成) gives 480, with exp 20000.
		case 46:
			skillProKinds.Add (14);
			infor = "此乃塘门心法，提升生命恢复。\n\n";
			skillName = "《血蛙步》之卷二";
			menpai = "塘门";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (10 * level + 400);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (10 * level + 300);
			} else if (bigLevel == "大成") {
				skillProNums.Add (10 * level + 200);
			} else if (bigLevel == "小成") {
				skillProNums.Add (10 * level + 100);
			} else if (bigLevel == "入门") {
				skillProNums.Add (10 * level);
			}
			break;
		// 15 per level plus 150 per step. Level 40 gives 1200, with exp 0.
		case 47:
			skillProKinds.Add (14);
			infor = "此乃塘门心法，提升生命恢复。\n\n";
			skillName = "《血蛙步》之卷三";
			menpai = "塘门";
			isAtkSkill = false;
			n = 7000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (15 * level + 600);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (15 * level + 450);
			} else if (bigLevel == "大成") {
				skillProNums.Add (15 * level + 300);
			} else if (bigLevel == "小成") {
				skillProNums.Add (15 * level + 150);
			} else if (bigLevel == "入门") {
				skillProNums.Add (15 * level);
			}
			break;
		// Kind 13 at 0.05 per level plus 0.5 per step. Level 21 (大成) gives 2.05, with exp 24000.
		case 48:
			skillProKinds.Add (13);
			infor = "此乃柳家堡心法，提升生命吸取。\n\n";
			skillName = "《蚂蟥附体》之卷一";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.05f * level + 2);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.05f * level + 1.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.05f * level+1);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.05f * level + 0.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.05f * level);
			}
			break;
		// 0.1 per level plus 1 per step, with n = 9000. Level 39 gives 6.9, with exp 288000 and
		// qxjN 9.
		case 49:
			skillProKinds.Add (13);
			infor = "此乃柳家堡心法，提升生命吸取。\n\n";
			skillName = "《蚂蟥附体》之卷二";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level);
			}
			break;
		// 0.15 per level plus 1.5 per step. Level 12 (小成) gives 3.3, with exp 24000.
		case 50:
			skillProKinds.Add (13);
			infor = "此乃柳家堡心法，提升生命吸取。\n\n";
			skillName = "《蚂蟥附体》之卷三";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 3);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 1.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level);
			}
			break;
		// Kind 1 at 50 per level plus 500 per step. Level 30 (圆满) gives 3000, with exp 40000.
		case 51:
			skillProKinds.Add (1);
			infor = "此乃柳家堡心法，提升生命值。\n\n";
			skillName = "《固本》之卷一";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (50 * level + 2000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (50 * level + 1500);
			} else if (bigLevel == "大成") {
				skillProNums.Add (50 * level + 1000);
			} else if (bigLevel == "小成") {
				skillProNums.Add (50 * level + 500);
			} else if (bigLevel == "入门") {
				skillProNums.Add (50 * level);
			}
			break;
		// 100 per level plus 1000 per step. Level 9 gives 900, with exp 8000.
		case 52:
			skillProKinds.Add (1);
			infor = "此乃柳家堡心法，提升生命值。\n\n";
			skillName = "《固本》之卷二";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 8000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (100 * level + 4000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (100 * level + 3000);
			} else if (bigLevel == "大成") {
				skillProNums.Add (100 * level + 2000);
			} else if (bigLevel == "小成") {
				skillProNums.Add (100 * level + 1000);
			} else if (bigLevel == "入门") {
				skillProNums.Add (100 * level);
			}
			break;
		// 150 per level plus 1500 per step, with n = 11000. Level 39 gives 5850 + 4500 = 10350,
		// with exp 352000 and qxjN 11.
		case 53:
			skillProKinds.Add (1);
			infor = "此乃柳家堡心法，提升生命值。\n\n";
			skillName = "《固本》之卷三";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 11000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (150 * level + 6000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (150 * level + 4500);
			} else if (bigLevel == "大成") {
				skillProNums.Add (150 * level + 3000);
			} else if (bigLevel == "小成") {
				skillProNums.Add (150 * level + 1500);
			} else if (bigLevel == "入门") {
				skillProNums.Add (150 * level);
			}
			break;
		// Kind 3, same formula as id 51. Level 20 (大成) gives 2000, with exp 20000.
		case 54:
			skillProKinds.Add (3);
			infor = "此乃柳家堡心法，提升防御力。\n\n";
			skillName = "《坚韧》之卷一";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (50 * level + 2000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (50 * level + 1500);
			} else if (bigLevel == "大成") {
				skillProNums.Add (50 * level + 1000);
			} else if (bigLevel == "小成") {
				skillProNums.Add (50 * level + 500);
			} else if (bigLevel == "入门") {
				skillProNums.Add (50 * level);
			}
			break;
		// Same as id 52, under kind 3. Level 40 gives 8000, with exp 0.
		case 55:
			skillProKinds.Add (3);
			infor = "此乃柳家堡心法，提升防御力。\n\n";
			skillName = "《坚韧》之卷二";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 8000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (100 * level + 4000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (100 * level + 3000);
			} else if (bigLevel == "大成") {
				skillProNums.Add (100 * level + 2000);
			} else if (bigLevel == "小成") {
				skillProNums.Add (100 * level + 1000);
			} else if (bigLevel == "入门") {
				skillProNums.Add (100 * level);
			}
			break;
		// Same as id 53, under kind 3. Level 15 (小成) gives 3750, with exp 22000.
		case 56:
			skillProKinds.Add (3);
			infor = "此乃柳家堡心法，提升防御力。\n\n";
			skillName = "《坚韧》之卷三";
			menpai = "柳家堡";
			isAtkSkill = false;
			n = 11000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (150 * level + 6000);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (150 * level + 4500);
			} else if (bigLevel == "大成") {
				skillProNums.Add (150 * level + 3000);
			} else if (bigLevel == "小成") {
				skillProNums.Add (150 * level + 1500);
			} else if (bigLevel == "入门") {
				skillProNums.Add (150 * level);
			}
			break;
		// Attack with a fixed kind 8 pair first, then kinds 16 and 17 from the tier. Level 5 gives
		// kinds 8, 16, 17 with 1, 5 and 0.5, and exp 4000.
		case 57:
			skillProKinds.Add (8);
			skillProNums.Add (1);
			infor = "此乃铁齿门绝技，单体攻击，挥盾反击敌人。\n";
			skillName = "《金针刺猬》之卷一";
			menpai = "铁齿门";
			isAtkSkill = true;
			n = 4000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (16);
				skillProNums.Add (level + 40f);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.1f + 4);
			} else if (bigLevel == "圆满") {
				// Here the amount is added before both kinds. The final lists still pair
				// correctly, because only the order within each list matters, not the order across
				// the two.
				skillProNums.Add (level + 30f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.1f + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (level + 20f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.1f + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (level + 10f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.1f + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (level);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.1f);
			}
			break;
		// Doubles id 57's kind 16 slope and uses 0.15 per level for kind 17. Level 25 (大成) gives
		// 1, 90 and 6.75, with exp 24000.
		case 58:
			skillProKinds.Add (8);
			skillProNums.Add (1);
			infor = "此乃铁齿门绝技，单体攻击，挥盾反击敌人。\n";
			skillName = "《金针刺猬》之卷二";
			menpai = "铁齿门";
			isAtkSkill = true;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (16);
				skillProNums.Add (level*2 + 80f);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.15f + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (level*2 + 60f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.15f + 4.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (level*2 + 40f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.15f + 3);
			} else if (bigLevel == "小成") {
				skillProNums.Add (level*2 + 20f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.15f + 1.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (level*2f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.15f);
			}
			break;
		// 3 per level for kind 16 and 0.2 per level for kind 17. Level 39 (圆满) gives 1, 207 and
		// 13.8, with exp 256000 and qxjN 8.
		case 59:
			skillProKinds.Add (8);
			skillProNums.Add (1);
			infor = "此乃铁齿门绝技，单体攻击，挥盾反击敌人。\n";
			skillName = "《金针刺猬》之卷三";
			menpai = "铁齿门";
			isAtkSkill = true;
			n = 8000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProKinds.Add (16);
				skillProNums.Add (level*3 + 120f);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.2f + 8);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (level*3 + 90f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.2f + 6);
			} else if (bigLevel == "大成") {
				skillProNums.Add (level*3 + 60f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.2f + 4);
			} else if (bigLevel == "小成") {
				skillProNums.Add (level*3 + 30f);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.2f + 2);
			} else if (bigLevel == "入门") {
				skillProNums.Add (level*3);
				skillProKinds.Add (16);
				skillProKinds.Add(17);
				skillProNums.Add (level*0.2f);
			}
			break;
		// Kind 16 passive at 0.5 per level plus 5 per step. Level 40 gives 40, with exp 0.
		case 60:
			skillProKinds.Add (16);
			infor = "此乃铁齿门心法，提升反伤系数。\n\n";
			skillName = "《恶痰》卷一";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.5f * level + 20);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.5f * level + 15);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.5f * level + 10);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.5f * level + 5);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.5f * level);
			}
			break;
		// 1 per level plus 10 per step. Level 18 (小成) gives 28, with exp 18000.
		case 61:
			skillProKinds.Add (16);
			infor = "此乃铁齿门心法，提升反伤系数。\n\n";
			skillName = "《恶痰》卷二";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (1f * level + 40);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (1f * level + 30);
			} else if (bigLevel == "大成") {
				skillProNums.Add (1f * level + 20);
			} else if (bigLevel == "小成") {
				skillProNums.Add (1f * level + 10);
			} else if (bigLevel == "入门") {
				skillProNums.Add (1f * level);
			}
			break;
		// 1.5 per level plus 15 per step. Level 30 (圆满) gives 90, with exp 96000.
		case 62:
			skillProKinds.Add (16);
			infor = "此乃铁齿门心法，提升反伤系数。\n\n";
			skillName = "《恶痰》卷三";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (1.5f * level + 60);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (1.5f * level + 45);
			} else if (bigLevel == "大成") {
				skillProNums.Add (1.5f * level + 30);
			} else if (bigLevel == "小成") {
				skillProNums.Add (1.5f * level + 15);
			} else if (bigLevel == "入门") {
				skillProNums.Add (1.5f * level);
			}
			break;
		// Kind 17 at 0.05 per level plus 0.5 per step. Level 20 (大成) gives 2, with exp 24000.
		case 63:
			skillProKinds.Add (17);
			infor = "此乃铁齿门心法，提升减伤系数。\n\n";
			skillName = "《厚颜》卷一";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.05f * level + 2);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.05f * level + 1.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.05f * level + 1);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.05f * level + 0.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.05f * level);
			}
			break;
		// 0.1 per level plus 1 per step. Level 39 gives 6.9, with exp 288000 and qxjN 9.
		case 64:
			skillProKinds.Add (17);
			infor = "此乃铁齿门心法，提升减伤系数。\n\n";
			skillName = "《厚颜》卷二";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level);
			}
			break;
		// 0.15 per level plus 1.5 per step. Level 5 gives 0.75, with exp 12000.
		case 65:
			skillProKinds.Add (17);
			infor = "此乃铁齿门心法，提升减伤系数。\n\n";
			skillName = "《厚颜》卷三";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 3);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 1.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level);
			}
			break;
		// Two kinds are added up front, 1 then 3. Each tier branch then adds two amounts in that
		// same order: a positive one for kind 1 and a negative one for kind 3. Level 20 (大成) gives
		// 4000 and -1800, with exp 20000.
		case 66:
			skillProKinds.Add (1);
			skillProKinds.Add (3);
			infor = "此乃铁齿门心法，提升生命值同时降低防御力。\n";
			skillName = "《无耻》卷一";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 5000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (100 * level + 4000);
				// The kind 3 amount is negative; level 40 gives -30 * 40 - 2400 = -3600.
				skillProNums.Add (-30 * level - 2400);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (100 * level + 3000);
				skillProNums.Add (-30 * level - 1800);
			} else if (bigLevel == "大成") {
				skillProNums.Add (100 * level + 2000);
				skillProNums.Add (-30 * level - 1200);
			} else if (bigLevel == "小成") {
				skillProNums.Add (100 * level + 1000);
				skillProNums.Add (-30 * level - 600);
			} else if (bigLevel == "入门") {
				skillProNums.Add (100 * level);
				skillProNums.Add (-30 * level);
			}
			break;
		// Level 32 (圆满) gives 150 * 32 + 4500 = 9300 and -60 * 32 - 3600 = -5520, with exp 56000.
		case 67:
			skillProKinds.Add (1);
			skillProKinds.Add (3);
			infor = "此乃铁齿门心法，提升生命值同时降低防御力。\n";
			skillName = "《无耻》卷二";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 7000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (150 * level + 6000);
				skillProNums.Add (-60 * level - 4800);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (150 * level + 4500);
				skillProNums.Add (-60 * level - 3600);
			} else if (bigLevel == "大成") {
				skillProNums.Add (150 * level + 3000);
				skillProNums.Add (-60 * level - 2400);
			} else if (bigLevel == "小成") {
				skillProNums.Add (150 * level + 1500);
				skillProNums.Add (-60 * level - 1200);
			} else if (bigLevel == "入门") {
				skillProNums.Add (150 * level);
				skillProNums.Add (-60 * level);
			}
			break;
		// Kind 3 offsets step by 2100 per tier, reaching -8400 at 飞仙. Level 40 gives 16000 and
		// -13200, with exp 0.
		case 68:
			skillProKinds.Add (1);
			skillProKinds.Add (3);
			infor = "此乃铁齿门心法，提升生命值同时降低防御力。\n";
			skillName = "《无耻》卷三";
			menpai = "铁齿门";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (200 * level + 8000);
				skillProNums.Add (-120 * level - 8400);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (200 * level + 6000);
				skillProNums.Add (-120 * level - 6300);
			} else if (bigLevel == "大成") {
				skillProNums.Add (200 * level + 4000);
				skillProNums.Add (-120 * level - 4200);
			} else if (bigLevel == "小成") {
				skillProNums.Add (200 * level + 2000);
				skillProNums.Add (-120 * level - 2100);
			} else if (bigLevel == "入门") {
				skillProNums.Add (200 * level);
				skillProNums.Add (-120 * level);
			}
			break;
		// Kind 20 at 0.3 per level plus 3 per step. Level 25 (大成) gives 13.5, with exp 24000.
		case 69:
			skillProKinds.Add (20);
			infor = "此乃沈家庄心法，增加历练获得系数。\n";
			skillName = "《破财》卷一";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.3f * level + 12);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.3f * level + 9);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.3f * level + 6);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.3f * level + 3);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.3f * level);
			}
			break;
		// Doubles id 69. Level 10 (小成) gives 12, with exp 18000.
		case 70:
			skillProKinds.Add (20);
			infor = "此乃沈家庄心法，增加历练获得系数。\n";
			skillName = "《破财》卷二";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.6f * level + 24);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.6f * level + 18);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.6f * level + 12);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.6f * level + 6);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.6f * level);
			}
			break;
		// Four times id 69. Level 39 gives 46.8 + 36 = 82.8, with exp 384000 and qxjN 12.
		case 71:
			skillProKinds.Add (20);
			infor = "此乃沈家庄心法，增加历练获得系数。\n";
			skillName = "《破财》卷三";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (1.2f * level + 48);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (1.2f * level + 36);
			} else if (bigLevel == "大成") {
				skillProNums.Add (1.2f * level + 24);
			} else if (bigLevel == "小成") {
				skillProNums.Add (1.2f * level + 12);
			} else if (bigLevel == "入门") {
				skillProNums.Add (1.2f * level);
			}
			break;
		// Kind 19 with the same numbers as id 69. Level 40 gives 24, with exp 0.
		case 72:
			skillProKinds.Add (19);
			infor = "此乃沈家庄心法，提升物品掉落系数。\n";
			skillName = "《洞悉》卷一";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.3f * level + 12);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.3f * level + 9);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.3f * level + 6);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.3f * level + 3);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.3f * level);
			}
			break;
		// Same as id 70, under kind 19. Level 30 (圆满) gives 36, with exp 72000.
		case 73:
			skillProKinds.Add (19);
			infor = "此乃沈家庄心法，提升物品掉落系数。\n";
			skillName = "《洞悉》卷二";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.6f * level + 24);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.6f * level + 18);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.6f * level + 12);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.6f * level + 6);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.6f * level);
			}
			break;
		// Same as id 71, under kind 19. Level 8 gives 9.6, with exp 12000.
		case 74:
			skillProKinds.Add (19);
			infor = "此乃沈家庄心法，提升物品掉落系数。\n";
			skillName = "《洞悉》卷三";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (1.2f * level + 48);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (1.2f * level + 36);
			} else if (bigLevel == "大成") {
				skillProNums.Add (1.2f * level + 24);
			} else if (bigLevel == "小成") {
				skillProNums.Add (1.2f * level + 12);
			} else if (bigLevel == "入门") {
				skillProNums.Add (1.2f * level);
			}
			break;
		// Kind 18, again using id 69's formula. Level 19 (小成) gives 8.7, with exp 12000.
		case 75:
			skillProKinds.Add (18);
			infor = "此乃沈家庄心法，提升金钱获得系数。\n";
			skillName = "《心计》卷一";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.3f * level + 12);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.3f * level + 9);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.3f * level + 6);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.3f * level + 3);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.3f * level);
			}
			break;
		// Matches id 70 under kind 18. Level 39 gives 23.4 + 18 = 41.4, with exp 288000 and qxjN
		// 9.
		case 76:
			skillProKinds.Add (18);
			infor = "此乃沈家庄心法，提升金钱获得系数。\n";
			skillName = "《心计》卷二";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.6f * level + 24);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.6f * level + 18);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.6f * level + 12);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.6f * level + 6);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.6f * level);
			}
			break;
		// Matches id 71 under kind 18. Level 20 (大成) gives 24 + 24 = 48, with exp 48000.
		case 77:
			skillProKinds.Add (18);
			infor = "此乃沈家庄心法，提升金钱获得系数。\n";
			skillName = "《心计》卷三";
			menpai = "沈家庄";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (1.2f * level + 48);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (1.2f * level + 36);
			} else if (bigLevel == "大成") {
				skillProNums.Add (1.2f * level + 24);
			} else if (bigLevel == "小成") {
				skillProNums.Add (1.2f * level + 12);
			} else if (bigLevel == "入门") {
				skillProNums.Add (1.2f * level);
			}
			break;
		// Kind 22 at 0.1 per level plus 1 per step. Level 14 (小成) gives 2.4, with exp 12000.
		case 78:
			skillProKinds.Add (22);
			infor = "此乃药王谷心法，增加击退抗性。\n";
			skillName = "《强身健体操》卷一";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level);
			}
			break;
		// Doubles id 78. Level 40 gives 16, with exp 0.
		case 79:
			skillProKinds.Add (22);
			infor = "此乃药王谷心法，增加击退抗性。\n";
			skillName = "《强身健体操》卷二";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.2f * level + 8);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.2f * level + 6);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.2f * level + 4);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.2f * level + 2);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.2f * level);
			}
			break;
		// 0.4 per level plus 4 per step. Level 33 (圆满) gives 25.2, with exp 96000.
		case 80:
			skillProKinds.Add (22);
			infor = "此乃药王谷心法，增加击退抗性。\n";
			skillName = "《强身健体操》卷三";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.4f * level + 16);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.4f * level + 12);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.4f * level + 8);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.4f * level + 4);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.4f * level);
			}
			break;
		// Kind 23 at 0.15 per level plus 1.5 per step. Level 26 (大成) gives 6.9, with exp 24000.
		case 81:
			skillProKinds.Add (23);
			infor = "此乃药王谷心法，增加毒抗性。\n";
			skillName = "《毒药病理学》卷一";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 3);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 1.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level);
			}
			break;
		// 0.3 per level plus 3 per step. Level 39 gives 20.7, with exp 288000 and qxjN 9.
		case 82:
			skillProKinds.Add (23);
			infor = "此乃药王谷心法，增加毒抗性。\n";
			skillName = "《毒药病理学》卷二";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.3f * level + 12);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.3f * level + 9);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.3f * level + 6);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.3f * level + 3);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.3f * level);
			}
			break;
		// 0.6 per level plus 6 per step. Level 1 gives 0.6, with exp 12000.
		case 83:
			skillProKinds.Add (23);
			infor = "此乃药王谷心法，增加毒抗性。\n";
			skillName = "《毒药病理学》卷三";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.6f * level + 24);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.6f * level + 18);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.6f * level + 12);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.6f * level + 6);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.6f * level);
			}
			break;
		// Kind 24 with the same amounts as id 81. Level 11 (小成) gives 3.15, with exp 12000.
		case 84:
			skillProKinds.Add (24);
			infor = "此乃药王谷心法，增加反弹抗性。\n";
			skillName = "《反噬学》卷一";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.15f * level + 6);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.15f * level + 4.5f);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.15f * level + 3);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.15f * level + 1.5f);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.15f * level);
			}
			break;
		// Same as id 82, under kind 24. Level 40 gives 24, with exp 0.
		case 85:
			skillProKinds.Add (24);
			infor = "此乃药王谷心法，增加反弹抗性。\n";
			skillName = "《反噬学》卷二";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.3f * level + 12);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.3f * level + 9);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.3f * level + 6);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.3f * level + 3);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.3f * level);
			}
			break;
		// Same as id 83, under kind 24. Level 29 (大成) gives 29.4, with exp 48000.
		case 86:
			skillProKinds.Add (24);
			infor = "此乃药王谷心法，增加反弹抗性。\n";
			skillName = "《反噬学》卷三";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.6f * level + 24);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.6f * level + 18);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.6f * level + 12);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.6f * level + 6);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.6f * level);
			}
			break;
		// Kind 25 at 0.1 per level plus 1 per step. Level 35 (圆满) gives 6.5, with exp 48000.
		case 87:
			skillProKinds.Add (25);
			infor = "此乃药王谷心法，增加禁疗概率。\n";
			skillName = "《丹药的作用机理》卷一";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 6000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.1f * level + 4);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.1f * level + 3);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.1f * level + 2);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.1f * level + 1);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.1f * level);
			}
			break;
		// 0.2 per level plus 2 per step. Level 9 gives 1.8, with exp 9000.
		case 88:
			skillProKinds.Add (25);
			infor = "此乃药王谷心法，增加禁疗概率。\n";
			skillName = "《丹药的作用机理》卷二";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 9000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.2f * level + 8);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.2f * level + 6);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.2f * level + 4);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.2f * level + 2);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.2f * level);
			}
			break;
		// Highest handled id: 0.4 per level plus 4 per step. Level 39 gives 27.6, with exp 384000
		// and qxjN 12.
		case 89:
			skillProKinds.Add (25);
			infor = "此乃药王谷心法，增加禁疗概率。\n";
			skillName = "《丹药的作用机理》卷三";
			menpai = "药王谷";
			isAtkSkill = false;
			n = 12000;
			if (level == 40) {
				exp = 0;
			} else if (level == 39) {
				exp = n * 32;
				qxjN = n / 1000;
			} else if (level > 29) {
				exp = n * 8;
			} else if (level > 19) {
				exp = n * 4;
			} else if (level > 9) {
				exp = n * 2;
			} else {
				exp = n;
			}
			if (bigLevel == "飞仙") {
				skillProNums.Add (0.4f * level + 16);
			} else if (bigLevel == "圆满") {
				skillProNums.Add (0.4f * level + 12);
			} else if (bigLevel == "大成") {
				skillProNums.Add (0.4f * level + 8);
			} else if (bigLevel == "小成") {
				skillProNums.Add (0.4f * level + 4);
			} else if (bigLevel == "入门") {
				skillProNums.Add (0.4f * level);
			}
			break;

		// Any id outside 0 to 89 lands here after bigLevel was updated and the lists recreated.
		// The skill ends with no bonus pairs, while name, menpai, infor, the flags and the
		// experience fields keep their previous values.
		default:
			break;
		}
	}
}
