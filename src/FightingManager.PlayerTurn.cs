/*
 * Runs the player's side of a real-time fight and advances by Time.fixedDeltaTime on each call, so
 * it expects one call per fixed step. Each call first applies timed effects on the player: poison
 * ticks, the no-recovery countdown and periodic healing. It then fills an attack gauge. When the
 * gauge is full, the player strikes one random enemy, a leading group of enemies, or every enemy,
 * and each hit applies poison, knockback, damage, death handling, lifesteal and reflected damage.
 * Enemy state lives in two parallel lists, enemyDatas (data) and enemys (UI objects), which are
 * always removed from at the same index so they stay paired. Results go to the fight log through
 * ShowFightinfo and to whichever of the two panels, plain or Jy, is flagged active, and
 * RefreshKuileiHp mirrors the puppet's hp onto those same panels.
 */
using Excel;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class FightingManager : MonoBehaviour
{
    /// <summary>
    /// Drives one tick of the player's turn, and does nothing once the player's hp is 0 or eNumNow
    /// reaches 0, so a finished fight stops ticking here. Within a tick the order is poison, then
    /// the no-recovery timer, then regeneration, then the gauge, then the attack. A lethal poison
    /// tick returns before the gauge moves, so a dead player never attacks in that tick.
    /// </summary>
    public void PlayerFighting()
    {
        if(playerData.hp>0&&eNumNow>0)
        {
            //【中毒】debuff
            if (playerData.posionN > 0)
            {
                // posionT counts down in seconds of fixed time until the next tick. posionN is the
                // number of ticks still owed, and posionL is the stack level that scales each
                // tick.
                playerData.posionT -= Time.fixedDeltaTime;
                if (playerData.posionT <= 0)        //处理中毒debuff的每次触发
                {
                    // Damage per tick is pDamage times the stack level, reduced by ProNums[23] as
                    // a percentage resistance, then floored. Example: pDamage 10, posionL 3 and
                    // ProNums[23] 0 give floor(10 * 3 * 1) = 30.
                    float damage = Mathf.Floor(playerData.pDamage * playerData.posionL * (1 - playerData.ProNums[23] / 100));      //对应posionL的中毒  影响生命值
                    string str = "<color=blue>" + playerData.pname + "</color>" + "  触发【中毒】失去生命：" + damage.ToString();
                    // The tick is logged before hp changes, so it appears even when it kills the
                    // player.
                    ShowFightinfo(str);
                    // The comparison is strict, so a tick that would leave exactly 0 hp goes to
                    // the death branch, and hp is never 0 in the survive branch.
                    if (playerData.hp - damage > 0)
                    {
                        playerData.hp -= damage;
                        RefreshPlayerHp();
                        // Each tick uses up one charge. When the last one is spent, the stack
                        // level is cleared and the poison icon (child 4) is hidden on both panels;
                        // otherwise the timer is rearmed.
                        playerData.posionN--;
                        if (playerData.posionN == 0)
                        {
                            playerData.posionL = 0;
                            playertext.transform.GetChild(4).gameObject.SetActive(false);
                            playertextJy.transform.GetChild(4).gameObject.SetActive(false);
                        }
                        else
                        {
                            // Rearms the interval to length/60 seconds, the same spacing used when
                            // the player poisons an enemy for the first time.
                            playerData.posionT = length / 60;
                        }
                    }
                    else
                    {
                        // On a lethal tick, hp is clamped to 0 and all poison fields are zeroed,
                        // so no poison state is left behind.
                        playerData.hp = 0;
                        playerData.posionN = 0;
                        playerData.posionL = 0;
                        playerData.posionT = 0;
                        str = "<color=blue>" + playerData.pname + "</color>" + "  <color=red>被毒死了！</color>";
                        ShowFightinfo(str);
                        RefreshPlayerHp();
                        // Unlike the expiry path above, only one panel's poison icon is hidden
                        // here, chosen by isFighting.
                        if (isFighting)
                        {
                            playertext.transform.GetChild(4).gameObject.SetActive(false);
                        }
                        else
                        {
                            playertextJy.transform.GetChild(4).gameObject.SetActive(false);
                        }
                        // Returning right after Lose keeps the dead player from regenerating or
                        // attacking later in this same call.
                        Lose();
                        return;
                    }
                }
            }
            //【禁疗】debuff
            pNoRecoverT -= Time.fixedDeltaTime;
            // pNoRecoverT keeps falling every tick. At 0 or below, isNoRecover is cleared and the
            // icon (child 5) is hidden on both panels; while it is positive, the icon is shown.
            // This code only clears isNoRecover and never sets it.
            if (pNoRecoverT <= 0)     //禁止生命恢复 倒计时
            {
                playerData.isNoRecover = false;
                playertext.transform.GetChild(5).gameObject.SetActive(false);
                playertextJy.transform.GetChild(5).gameObject.SetActive(false);
            }
            else
            {
                playertext.transform.GetChild(5).gameObject.SetActive(true);
                playertextJy.transform.GetChild(5).gameObject.SetActive(true);
            }
            //记录生命回复（恢复属性）
            if (playerData.ProNums[14] > 0 && !playerData.isNoRecover)      //item【恢复】
            {
                // The regeneration timer only builds up while ProNums[14] is positive and
                // no-recovery is off, so it pauses during no-recovery instead of resetting.
                playerData.recoverT += Time.fixedDeltaTime;
                // Fires every length/60 seconds and heals the flat amount ProNums[14], with
                // ProNums[1] used as the hp ceiling.
                if (playerData.recoverT >= (length / 60))
                {
                    float recoverN = playerData.ProNums[14];
                    // Example: with hp 95, ProNums[14] 10 and ProNums[1] 100, the sum 105 is over
                    // the ceiling, so hp becomes 100.
                    if (playerData.hp + recoverN > playerData.ProNums[1])
                    {
                        playerData.hp = playerData.ProNums[1];
                    }
                    else
                    {
                        playerData.hp += recoverN;
                    }
                    // The logged amount is recoverN, the configured heal, not the gain after the
                    // ceiling.
                    string str = "<color=blue>" + playerData.pname + "</color>" + "触发【恢复】获得生命：<color=green>" + recoverN.ToString() + "</color>";
                    ShowFightinfo(str);
                    RefreshPlayerHp();
                    // The timer resets to 0 instead of subtracting the interval, so any overshoot
                    // from the last fixed step is dropped.
                    playerData.recoverT = 0;
                }
            }
            //计时开始
            playerTime += Time.fixedDeltaTime;
            //开始读条
            if (isFighting)
            {
                // The slider fill is playerTime * ProNums[0] / length, which reaches 1 just as
                // playerTime meets the attack threshold length / ProNums[0]. Example: with length
                // 60 and ProNums[0] 2, the player strikes after 30 seconds, and the slider shows
                // 0.5 at 15.
                playertext.transform.GetChild(2).GetComponent<Slider>().value = playerTime * playerData.ProNums[0] / (length);
            }
            // These are separate ifs, not else-if, so both panels update when both flags are set.
            if (isFightJy)
            {
                // Same fill formula as above, written to the Jy panel's slider.
                playertextJy.transform.GetChild(2).GetComponent<Slider>().value = playerTime * playerData.ProNums[0] / (length);
            }
            //战斗
            if (playerTime >= (length / (playerData.ProNums[0])))
            {
                //拥有亡命禁技  和敌人战斗集火伤害
                if (isTmAtkSkill)      //战斗技能
                {
                    // With this skill active, one target is picked at random. Random.Range with
                    // int arguments excludes the upper bound, so ran runs from 0 to Count - 1 and
                    // is a valid index whenever the list is not empty.
                    int ran = Random.Range(0, enemyDatas.Count);
                    //攻击集火目标  计算伤害
                    PAtk(playerData, enemyDatas[ran]);
                    // isHit, and isWs and isCrt below, are read from playerData right after
                    // PAtk(playerData, target). Everything in this block depends on the values
                    // playerData holds at that point for this target.
                    if (playerData.isHit)       //item【命中】判断目标是否闪避
                    {
                        // Poison has a pdRate percent chance. Random.Range(0, 100) gives 0 to 99,
                        // so pdRate 30 succeeds on 30 of the 100 values. ProNums[12] must be
                        // positive, and it becomes the target's per-stack tick damage.
                        if (playerData.ProNums[12] > 0 && playerData.pdRate > Random.Range(0, 100))     //【毒言】   使目标中毒，叠层伤害
                        {
                            // The tick timer is armed only on a fresh poison, so re-poisoning does
                            // not push back a tick already counting down. posionN is reset to 3
                            // ticks on every application.
                            if (enemyDatas[ran].posionL == 0)
                            {
                                enemyDatas[ran].posionT = length / 60;
                            }
                            enemyDatas[ran].posionN = 3;
                            enemyDatas[ran].pDamage = playerData.ProNums[12];
                            // Stacks rise by one per successful poison and stop at 3, which
                            // matches the three colours below.
                            if (enemyDatas[ran].posionL < 3)
                            {
                                enemyDatas[ran].posionL++;
                            }
                            string str = "<color=blue>" + playerData.pname + "</color>" + "击中了<color=green>" + enemyDatas[ran].ename + "</color>，并使目标中毒。";
                            ShowFightinfo(str);
                            // The poison label (child 3) shows the stack level by colour: green at
                            // 1, yellow at 2, red at 3.
                            if (enemyDatas[ran].posionL == 1)
                            {
                                enemys[ran].transform.GetChild(3).GetComponent<Text>().color = Color.green;
                            }
                            if (enemyDatas[ran].posionL == 2)
                            {
                                enemys[ran].transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                            }
                            if (enemyDatas[ran].posionL == 3)
                            {
                                enemys[ran].transform.GetChild(3).GetComponent<Text>().color = Color.red;
                            }
                            enemys[ran].transform.GetChild(3).gameObject.SetActive(true);
                        }
                        // Knockback has a chance of ProNums[10] minus the target's noHitBack, in
                        // percent. A difference of 0 or less never triggers. Example: 40 - 15
                        // succeeds on rolls 0 to 24, a 25 percent chance.
                        if (Random.Range(0, 100) < (playerData.ProNums[10] - (enemyDatas[ran].noHitBack)))   //item【击退】
                        {
                            //击退进攻打断
                            string bback = "<color=blue>" + playerData.pname + "</color>" + "击退了<color=green>" + enemyDatas[ran].ename + "</color>，其进攻被打断。";
                            ShowFightinfo(bback);
                            // Knockback works by lowering the enemy's eTime by hitBackTime, which
                            // delays its next attack.
                            enemyDatas[ran].eTime -= playerData.hitBackTime;
                        }
                        // This only shows the target's no-recovery icon (child 4) when its flag is
                        // already set; this code never sets that flag.
                        if (enemyDatas[ran].isNoRecover)      //item【禁疗】
                        {
                            enemys[ran].transform.GetChild(4).gameObject.SetActive(true);
                        }
                        // All four damage branches start from ProNums[2] scaled by 1 + ProNums[9].
                        // Ignoring defence halves the target's def before the def / (1000 + def)
                        // reduction, and a critical hit also multiplies by ProNums[15].
                        if (playerData.isWs)      //item【无视防御】
                        {
                            if (playerData.isCrt)     //item【暴击】
                            {
                                // backAtk is stored on playerData before the target's own
                                // reduction is applied, because reflected damage below is worked
                                // out from it.
                                playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * playerData.ProNums[15] * (1 - (enemyDatas[ran].def / 2f / (1000 + enemyDatas[ran].def / 2f))));
                                // atkTrue takes the target's jianshang off as a percentage. It is
                                // the amount actually removed from hp and the base for lifesteal.
                                playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[ran].jianshang / 100)));
                                enemyDatas[ran].hp -= playerData.atkTrue;
                                string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[ran].ename + "</color> 造成" + "<size=45><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【无视防御】【暴击】</color>伤害";
                                ShowFightinfo(str);
                            }
                            else       //普通攻击
                            {
                                // Example: ProNums[2] 100, ProNums[9] 1 and def 2000. Halving
                                // gives 1000, and 1000 / (1000 + 1000) = 0.5, so backAtk =
                                // floor(100 * 2 * 0.5) = 100.
                                playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * (1 - (enemyDatas[ran].def / 2f / (1000 + enemyDatas[ran].def / 2f))));
                                playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[ran].jianshang / 100)));
                                enemyDatas[ran].hp -= playerData.atkTrue;
                                string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[ran].ename + "</color> 造成" + "<size=38><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【无视防御】</color>伤害";
                                ShowFightinfo(str);
                            }
                        }
                        else
                        {
                            if (playerData.isCrt)      //item【暴击】
                            {
                                // Same formula with def used whole instead of halved, so a given
                                // defence reduces damage more here than in the ignore-defence
                                // branch.
                                playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * playerData.ProNums[15] * (1 - (enemyDatas[ran].def / (1000 + enemyDatas[ran].def))));
                                playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[ran].jianshang / 100)));
                                enemyDatas[ran].hp -= playerData.atkTrue;
                                string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[ran].ename + "</color> 造成" + "<size=45><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【暴击】</color>伤害";
                                ShowFightinfo(str);
                            }
                            else       //普通攻击
                            {
                                // The plain hit: full defence and no critical multiplier.
                                playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * (1 - (enemyDatas[ran].def / (1000 + enemyDatas[ran].def))));
                                playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[ran].jianshang / 100)));
                                enemyDatas[ran].hp -= playerData.atkTrue;
                                string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[ran].ename + "</color> 造成" + "<size=38><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的伤害";
                                ShowFightinfo(str);
                            }
                        }
                        // isEDie records whether this hit killed the target. A kill removes the
                        // target's entry from both lists, and the reflection check must not read
                        // that index afterwards.
                        bool isEDie = false;
                        //刷新一下该敌人信息
                        if (enemyDatas[ran].hp > 0)
                        {
                            // The bar shows the remaining fraction hp / hpMax, and the label shows
                            // hp and hpMax as text.
                            enemys[ran].transform.GetChild(0).GetComponent<Slider>().value = (enemyDatas[ran].hp / enemyDatas[ran].hpMax);
                            enemys[ran].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[ran].hp.ToString() + "/" + enemyDatas[ran].hpMax.ToString();
                        }
                        else
                        {
                            // On death the bar and text are zeroed before the object is destroyed
                            // below.
                            enemys[ran].transform.GetChild(0).GetComponent<Slider>().value = 0;
                            enemys[ran].transform.GetChild(1).GetComponent<Text>().text = "0 /" + enemyDatas[ran].hpMax.ToString();
                            //在战斗状态界面显示死亡信息
                            if (isFighting)
                            {
                                // Death notices are put at the front of the log text, so the
                                // newest one appears at the top.
                                fightingInfor.text = "<color=red>--------【" + enemyDatas[ran].ename + "】已经死亡--------</color>" + "\n" + fightingInfor.text;
                            }
                            if (isFightJy)
                            {
                                fightingInforJy.text = "<color=red>--------【" + enemyDatas[ran].ename + "】已经死亡--------</color>" + "\n" + fightingInforJy.text;
                            }
                            // The order here matters. DropSomething reads the enemy's data before
                            // it is removed, and Destroy runs while enemys[ran] still points at
                            // this enemy. Both lists are then removed at the same index so they
                            // stay paired.
                            eNumNow--;
                            //敌人死亡调用掉落函数
                            DropSomething(enemyDatas[ran]);
                            enemyDatas.RemoveAt(ran);
                            Destroy(enemys[ran]);
                            enemys.RemoveAt(ran);
                            isEDie = true;
                            // Once the count reaches 0, Win is called and isWin is set, so
                            // lifesteal below is skipped for this final hit.
                            if (eNumNow == 0)       //敌人全部死亡，战斗结束，玩家胜利
                            {
                                Win();
                                isWin=true;
                            }
                        }
                        //item【吸血】的恢复
                        if (!isWin && playerData.ProNums[13] > 0 && playerData.hp > 0 && !playerData.isNoRecover)
                        {
                            // Lifesteal heals ProNums[13] percent of atkTrue, floored and held to
                            // the ProNums[1] ceiling. It is skipped after victory, when the player
                            // is dead, or under no-recovery. Example: ProNums[13] 10 and atkTrue
                            // 150 heal 15.
                            float recoverN = Mathf.Floor(playerData.ProNums[13] * (playerData.atkTrue) / 100f);
                            if (playerData.hp + recoverN > playerData.ProNums[1])
                            {
                                playerData.hp = playerData.ProNums[1];
                            }
                            else
                            {
                                playerData.hp += recoverN;
                            }
                            string recoverstr = "<color=blue>" + playerData.pname + "</color>" + "触发【吸血】获得生命恢复：" + recoverN.ToString();
                            ShowFightinfo(recoverstr);
                            RefreshPlayerHp();
                        }
                        //item【反弹】伤害
                        if (!isEDie && enemyDatas[ran].fanTan > 0 && enemyDatas[ran].hp > 0)
                        {
                            // !isEDie is tested first so the check stops before enemyDatas[ran] is
                            // read, since after a kill that index holds another enemy or none.
                            // Reflected damage is fanTan percent of backAtk, reduced by the
                            // player's ProNums[24] percentage. Example: backAtk 200, ProNums[24] 0
                            // and fanTan 20 reflect 40.
                            float fanTAtk = Mathf.Floor(playerData.backAtk * (1 - (playerData.ProNums[24] / 100)) * enemyDatas[ran].fanTan / 100);
                            // hp is clamped at 0, and reaching exactly 0 is the death condition
                            // checked a few lines below.
                            if (playerData.hp - fanTAtk > 0)
                            {
                                playerData.hp -= fanTAtk;
                            }
                            else
                            {
                                playerData.hp = 0;
                            }
                            string str = "<color=blue>" + playerData.pname + "</color>" + "  触发【反弹】失去生命：" + fanTAtk.ToString();
                            ShowFightinfo(str);
                            RefreshPlayerHp();
                            if (playerData.hp == 0)
                            {
                                str = "<color=blue>" + playerData.pname + "</color>" + "  <color=red>被反弹伤害杀死！</color>";
                                ShowFightinfo(str);
                                // In this single-target branch, nothing but the end of the branch
                                // follows Lose, so the gauge reset below still runs.
                                Lose();
                            }
                        }
                    }
                    else
                    {
                        // On a miss, only a log line is written, and no poison, knockback or
                        // damage applies.
                        string str = "<color=blue>" + playerData.pname + "</color>" + "攻击<color=green>" + enemyDatas[ran].ename + "</color>，" + "但是目标躲开了";
                        ShowFightinfo(str);
                    }
                }
                else if (playerData.ProNums[8] <= eNumNow)      //item【群殴】  使（玩家群殴数值）个敌人掉生命值
                {
                    // Hits the first ProNums[8] enemies in list order, where i is the number of
                    // targets and j the index. A kill shifts later entries down, so both j and i
                    // are decremented. Example: i = 3 with enemies A, B, C, D. A is hit at 0, B
                    // dies at 1 (j becomes 0, i becomes 2), then j++ gives 1 where C now sits, 1 <
                    // 2 so C is hit, and the loop ends with three targets hit.
                    for (int i = (int)playerData.ProNums[8], j = 0; j < i; j++)
                    {
                        bool isEDie = false;
                        // Each target goes through the same steps as the single-target branch:
                        // poison, knockback, damage, death, lifesteal, then reflection.
                        PAtk(playerData, enemyDatas[j]);
                        if (playerData.isHit)       //item【命中】判断目标是否闪避
                        {
                            // Poison is rolled separately for each target, so a group hit can
                            // poison some targets and not others.
                            if (playerData.ProNums[12] > 0 && playerData.pdRate > Random.Range(0, 100))     //【毒言】   使目标中毒，叠层伤害
                            {
                                if (enemyDatas[j].posionL == 0)
                                {
                                    enemyDatas[j].posionT = length / 60;
                                }
                                enemyDatas[j].posionN = 3;
                                enemyDatas[j].pDamage = playerData.ProNums[12];
                                if (enemyDatas[j].posionL < 3)
                                {
                                    enemyDatas[j].posionL++;
                                }
                                string str = "<color=blue>" + playerData.pname + "</color>" + "击中了<color=green>" + enemyDatas[j].ename + "</color>，并使目标中毒。";
                                ShowFightinfo(str);
                                if (enemyDatas[j].posionL == 1)
                                {
                                    enemys[j].transform.GetChild(3).GetComponent<Text>().color = Color.green;
                                }
                                if (enemyDatas[j].posionL == 2)
                                {
                                    enemys[j].transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                                }
                                if (enemyDatas[j].posionL == 3)
                                {
                                    enemys[j].transform.GetChild(3).GetComponent<Text>().color = Color.red;
                                }
                                enemys[j].transform.GetChild(3).gameObject.SetActive(true);
                            }
                            // Knockback is also rolled per target against each enemy's own
                            // noHitBack.
                            if (Random.Range(0, 100) < (playerData.ProNums[10] - (enemyDatas[j].noHitBack)))     //item【击退】
                            {
                                //击退进攻打断
                                string bback = "<color=blue>" + playerData.pname + "</color>" + "击退了<color=green>" + enemyDatas[j].ename + "</color>，其进攻被打断。";
                                ShowFightinfo(bback);
                                enemyDatas[j].eTime -= playerData.hitBackTime;
                            }
                            if (enemyDatas[j].isNoRecover)      //item【禁疗】
                            {
                                enemys[j].transform.GetChild(4).gameObject.SetActive(true);
                            }
                            // backAtk and atkTrue are overwritten for each target, so lifesteal
                            // and reflection always use the current target's numbers.
                            if (playerData.isWs)      //item【无视防御】
                            {
                                if (playerData.isCrt)     //item【暴击】
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * playerData.ProNums[15] * (1 - (enemyDatas[j].def / 2f / (1000 + enemyDatas[j].def / 2f))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[j].jianshang / 100)));
                                    enemyDatas[j].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[j].ename + "</color> 造成" + "<size=45><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【无视防御】【暴击】</color>伤害";
                                    ShowFightinfo(str);
                                }
                                else       //普通攻击
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * (1 - (enemyDatas[j].def / 2f / (1000 + enemyDatas[j].def / 2f))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[j].jianshang / 100)));
                                    enemyDatas[j].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[j].ename + "</color> 造成" + "<size=38><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【无视防御】</color>伤害";
                                    ShowFightinfo(str);
                                }
                            }
                            else
                            {
                                if (playerData.isCrt)      //item【暴击】
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * playerData.ProNums[15] * (1 - (enemyDatas[j].def / (1000 + enemyDatas[j].def))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[j].jianshang / 100)));
                                    enemyDatas[j].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[j].ename + "</color> 造成" + "<size=45><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【暴击】</color>伤害";
                                    ShowFightinfo(str);
                                }
                                else       //普通攻击
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * (1 - (enemyDatas[j].def / (1000 + enemyDatas[j].def))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[j].jianshang / 100)));
                                    enemyDatas[j].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[j].ename + "</color> 造成" + "<size=38><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的伤害";
                                    ShowFightinfo(str);
                                }
                            }
                            //刷新一下该敌人信息
                            if (enemyDatas[j].hp > 0)
                            {
                                // Refreshes this target's bar and label at index j, before any
                                // removal.
                                enemys[j].transform.GetChild(0).GetComponent<Slider>().value = (enemyDatas[j].hp / enemyDatas[j].hpMax);
                                enemys[j].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[j].hp.ToString() + "/" + enemyDatas[j].hpMax.ToString();
                            }
                            else
                            {
                                enemys[j].transform.GetChild(0).GetComponent<Slider>().value = 0;
                                enemys[j].transform.GetChild(1).GetComponent<Text>().text = "0 /" + enemyDatas[j].hpMax.ToString();
                                //在战斗状态界面显示死亡信息
                                if (isFighting)
                                {
                                    fightingInfor.text = "<color=red>--------【" + enemyDatas[j].ename + "】已经死亡--------</color>" + "\n" + fightingInfor.text;
                                }
                                if (isFightJy)
                                {
                                    fightingInforJy.text = "<color=red>--------【" + enemyDatas[j].ename + "】已经死亡--------</color>" + "\n" + fightingInforJy.text;
                                }
                                eNumNow--;
                                //敌人死亡调用掉落函数
                                DropSomething(enemyDatas[j]);
                                // The removal order matches the single-target branch: drop, remove
                                // the data, destroy the object, remove it from enemys, all at
                                // index j.
                                enemyDatas.RemoveAt(j);
                                Destroy(enemys[j]);
                                enemys.RemoveAt(j);
                                // Both decrements are needed. Without them, the enemy shifted into
                                // slot j would be skipped and j could run past the shortened list.
                                j--;
                                i--;
                                isEDie = true;
                                if (eNumNow == 0)       //敌人全部死亡，战斗结束，玩家胜利
                                {
                                    Win();
                                    isWin = true;
                                }
                            }
                            //item【吸血】的恢复
                            if (!isWin && playerData.ProNums[13] > 0 && playerData.hp > 0 && !playerData.isNoRecover)
                            {
                                // Lifesteal is applied per target hit, so a group attack can heal
                                // several times in one strike.
                                float recoverN = Mathf.Floor(playerData.ProNums[13] * (playerData.atkTrue) / 100f);
                                if (playerData.hp + recoverN > playerData.ProNums[1])
                                {
                                    playerData.hp = playerData.ProNums[1];
                                }
                                else
                                {
                                    playerData.hp += recoverN;
                                }
                                string recoverstr = "<color=blue>" + playerData.pname + "</color>" + "触发【吸血】获得生命恢复：" + recoverN.ToString();
                                ShowFightinfo(recoverstr);
                                RefreshPlayerHp();
                            }
                            //item【反弹】伤害
                            if (!isEDie && enemyDatas[j].fanTan > 0 && enemyDatas[j].hp > 0)
                            {
                                // Reflection is also checked per target, and the !isEDie test
                                // keeps index j from being read after that target was removed.
                                float fanTAtk = Mathf.Floor(playerData.backAtk * (1 - (playerData.ProNums[24] / 100)) * enemyDatas[j].fanTan / 100);
                                if (playerData.hp - fanTAtk > 0)
                                {
                                    playerData.hp -= fanTAtk;
                                }
                                else
                                {
                                    playerData.hp = 0;
                                }
                                string str = "<color=blue>" + playerData.pname + "</color>" + "  触发【反弹】失去生命：" + fanTAtk.ToString();
                                ShowFightinfo(str);
                                RefreshPlayerHp();
                                if (playerData.hp == 0)
                                {
                                    str = "<color=blue>" + playerData.pname + "</color>" + "  <color=red>被反弹伤害杀死！</color>";
                                    ShowFightinfo(str);
                                    Lose();
                                    // break stops hitting further targets once reflection has
                                    // killed the player. The gauge reset below still runs.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Misses are per target and do not end the loop.
                            string str = "<color=blue>" + playerData.pname + "</color>" + "攻击<color=green>" + enemyDatas[j].ename + "</color>，" + "但是目标躲开了";
                            ShowFightinfo(str);
                        }

                    }
                }
                else      //item【群殴】  攻击全部敌人
                {
                    // The attack-all branch, used when ProNums[8] is more than the enemies left.
                    // The bound is eNumNow, which drops on each kill along with i. Example with 2
                    // enemies: A dies at 0, eNumNow becomes 1 and i goes back to 0, B now at 0 is
                    // hit, then i = 1 ends the loop.
                    for (int i = 0; i < eNumNow; i++)
                    {
                        bool isEDie = false;
                        PAtk(playerData, enemyDatas[i]);
                        if (playerData.isHit)       //item【命中】判断目标是否闪避
                        {
                            // Same poison rules as the other branches: pdRate percent chance,
                            // posionN reset to 3, stacks up to 3.
                            if (playerData.ProNums[12] > 0 && playerData.pdRate > Random.Range(0, 100))     //【毒言】   使目标中毒
                            {
                                if (enemyDatas[i].posionL == 0)
                                {
                                    enemyDatas[i].posionT = length / 60;
                                }
                                enemyDatas[i].posionN = 3;
                                enemyDatas[i].pDamage = playerData.ProNums[12];
                                if (enemyDatas[i].posionL < 3)
                                {
                                    enemyDatas[i].posionL++;
                                }
                                string str = "<color=blue>" + playerData.pname + "</color>" + "击中了<color=green>" + enemyDatas[i].ename + "</color>，并使目标中毒。";
                                ShowFightinfo(str);
                                if (enemyDatas[i].posionL == 1)
                                {
                                    enemys[i].transform.GetChild(3).GetComponent<Text>().color = Color.green;
                                }
                                if (enemyDatas[i].posionL == 2)
                                {
                                    enemys[i].transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                                }
                                if (enemyDatas[i].posionL == 3)
                                {
                                    enemys[i].transform.GetChild(3).GetComponent<Text>().color = Color.red;
                                }
                                enemys[i].transform.GetChild(3).gameObject.SetActive(true);
                            }
                            // Per-target knockback, checked against this enemy's noHitBack.
                            if (Random.Range(0, 100) < (playerData.ProNums[10] - (enemyDatas[i].noHitBack)))     //item【击退】
                            {
                                //击退进攻打断
                                string bback = "<color=blue>" + playerData.pname + "</color>" + "击退了<color=green>" + enemyDatas[i].ename + "</color>，其进攻被打断。";
                                ShowFightinfo(bback);
                                enemyDatas[i].eTime -= playerData.hitBackTime;
                            }
                            if (enemyDatas[i].isNoRecover)      //item【禁疗】
                            {
                                enemys[i].transform.GetChild(4).gameObject.SetActive(true);
                            }
                            // Same four-way damage choice as the other branches, worked out
                            // against enemyDatas[i].
                            if (playerData.isWs)      //item【无视防御】
                            {
                                if (playerData.isCrt)     //item【暴击】
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * playerData.ProNums[15] * (1 - (enemyDatas[i].def / 2f / (1000 + enemyDatas[i].def / 2f))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[i].jianshang / 100)));
                                    enemyDatas[i].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[i].ename + "</color> 造成" + "<size=45><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【无视防御】【暴击】</color>伤害";
                                    ShowFightinfo(str);
                                }
                                else       //普通攻击
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * (1 - (enemyDatas[i].def / 2f / (1000 + enemyDatas[i].def / 2f))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[i].jianshang / 100)));
                                    enemyDatas[i].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[i].ename + "</color> 造成" + "<size=38><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【无视防御】</color>伤害";
                                    ShowFightinfo(str);
                                }
                            }
                            else
                            {
                                if (playerData.isCrt)      //item【暴击】
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * playerData.ProNums[15] * (1 - (enemyDatas[i].def / (1000 + enemyDatas[i].def))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[i].jianshang / 100)));
                                    enemyDatas[i].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[i].ename + "</color> 造成" + "<size=45><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的<color=red>【暴击】</color>伤害";
                                    ShowFightinfo(str);
                                }
                                else       //普通攻击
                                {
                                    playerData.backAtk = Mathf.Floor(playerData.ProNums[2] * (1 + playerData.ProNums[9]) * (1 - (enemyDatas[i].def / (1000 + enemyDatas[i].def))));
                                    playerData.atkTrue = Mathf.Floor(playerData.backAtk * (1 - (enemyDatas[i].jianshang / 100)));
                                    enemyDatas[i].hp -= playerData.atkTrue;
                                    string str = "<color=blue>" + playerData.pname + "</color>" + "对<color=green>" + enemyDatas[i].ename + "</color> 造成" + "<size=38><color=red>" + playerData.atkTrue.ToString() + "</color></size>点生命的伤害";
                                    ShowFightinfo(str);
                                }
                            }
                            //刷新一下该敌人信息
                            if (enemyDatas[i].hp > 0)
                            {
                                // The bar fill is the target's remaining hp fraction.
                                enemys[i].transform.GetChild(0).GetComponent<Slider>().value = (enemyDatas[i].hp / enemyDatas[i].hpMax);
                                enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
                            }
                            else
                            {
                                enemys[i].transform.GetChild(0).GetComponent<Slider>().value = 0;
                                enemys[i].transform.GetChild(1).GetComponent<Text>().text = "0 /" + enemyDatas[i].hpMax.ToString();
                                //在战斗状态界面显示死亡信息
                                if (isFighting)
                                {
                                    fightingInfor.text = "<color=red>--------【" + enemyDatas[i].ename + "】已经死亡--------</color>" + "\n" + fightingInfor.text;
                                }
                                if (isFightJy)
                                {
                                    fightingInforJy.text = "<color=red>--------【" + enemyDatas[i].ename + "】已经死亡--------</color>" + "\n" + fightingInforJy.text;
                                }
                                eNumNow--;
                                //敌人死亡调用掉落函数
                                DropSomething(enemyDatas[i]);
                                // Data and object are removed at index i together, after
                                // DropSomething has read the data.
                                enemyDatas.RemoveAt(i);
                                Destroy(enemys[i]);
                                enemys.RemoveAt(i);
                                // This pairs with the eNumNow-- above, so the enemy now at slot i
                                // is hit next and the loop bound stays equal to the number left.
                                i--;
                                isEDie = true;
                                if (eNumNow == 0)       //敌人全部死亡，战斗结束，玩家胜利
                                {
                                    Win();
                                    isWin = true;
                                }
                            }
                            //item【吸血】的恢复
                            if (!isWin && playerData.ProNums[13] > 0 && playerData.hp > 0 && !playerData.isNoRecover)
                            {
                                // The heal is based on this target's atkTrue and held to the
                                // ProNums[1] ceiling.
                                float recoverN = Mathf.Floor(playerData.ProNums[13] * (playerData.atkTrue) / 100f);
                                if (playerData.hp + recoverN > playerData.ProNums[1])
                                {
                                    playerData.hp = playerData.ProNums[1];
                                }
                                else
                                {
                                    playerData.hp += recoverN;
                                }
                                string recoverstr = "<color=blue>" + playerData.pname + "</color>" + "触发【吸血】获得生命恢复：" + recoverN.ToString();
                                ShowFightinfo(recoverstr);
                                RefreshPlayerHp();
                            }
                            //item【反弹】伤害
                            if (!isEDie && enemyDatas[i].fanTan > 0 && enemyDatas[i].hp > 0)
                            {
                                // Reflection uses backAtk from this target's hit, before the
                                // target's jianshang reduction.
                                float fanTAtk = Mathf.Floor(playerData.backAtk * (1 - (playerData.ProNums[24] / 100)) * enemyDatas[i].fanTan / 100);
                                if (playerData.hp - fanTAtk > 0)
                                {
                                    playerData.hp -= fanTAtk;
                                }
                                else
                                {
                                    playerData.hp = 0;
                                }
                                string str = "<color=blue>" + playerData.pname + "</color>" + "  触发【反弹】失去生命：" + fanTAtk.ToString();
                                ShowFightinfo(str);
                                RefreshPlayerHp();
                                if (playerData.hp == 0)
                                {
                                    str = "<color=blue>" + playerData.pname + "</color>" + "  <color=red>被反弹伤害杀死！</color>";
                                    ShowFightinfo(str);
                                    Lose();
                                    // break ends the attack-all loop as soon as reflection kills
                                    // the player.
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A dodged target is only logged, and the loop moves on to the next
                            // enemy.
                            string str = "<color=blue>" + playerData.pname + "</color>" + "攻击<color=green>" + enemyDatas[i].ename + "</color>，" + "但是目标躲开了";
                            ShowFightinfo(str);
                        }
                        
                    }
                }
                // The gauge restarts only after a strike has fully resolved. fightTurn counts completed
                // attack rounds.
                playerTime = 0;
                fightTurn++;
            }
        }
    }
    //刷新出征界面的傀儡的血条显示
    public void RefreshKuileiHp()
    {


        // Writes kuileiOn's hp fraction hp / hpMax to the slider (child 0) and the text hp/hpMax
        // to the label (child 1) on each active panel. Separate ifs mean both panels update when
        // both flags are set.
        if (isFighting)
        {
            // The slider fill is the puppet's current hp divided by its hpMax.
            kuileitext.transform.GetChild(0).GetComponent<Slider>().value = kuileiOn.hp / kuileiOn.hpMax;
            kuileitext.transform.GetChild(1).GetComponent<Text>().text = kuileiOn.hp + "/" + kuileiOn.hpMax;
        }
        if (isFightJy)
        {
            // The Jy panel gets the same fill and label as the plain panel.
            kuileitextJy.transform.GetChild(0).GetComponent<Slider>().value = kuileiOn.hp / kuileiOn.hpMax;
            kuileitextJy.transform.GetChild(1).GetComponent<Text>().text = kuileiOn.hp + "/" + kuileiOn.hpMax;
        }
    }
}
