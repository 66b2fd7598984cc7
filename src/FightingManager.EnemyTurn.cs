/*
 * Advances each enemy's timers by one fixed timestep and carries out the attack of any enemy whose
 * timer has filled. For each enemy in turn, it ticks poison, counts down the recovery block,
 * applies regeneration and fills the attack timer. A full timer triggers an attack on the hero, on
 * the puppet kuileiOn when it has joined, or on both. enemyDatas and enemys are parallel lists
 * matched by index, and eNumNow is their shared count, so every removal updates all three and
 * steps i back. A hero death calls Lose and stops the loop, and the death of the last enemy calls
 * Win.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class FightingManager : MonoBehaviour
{
    #region 战斗中的操作
    /// <summary>
    /// 敌方战斗回合：敌人中毒、禁止回复、持续恢复结算，以及敌方对玩家主角和傀儡的攻击结算
    /// </summary>
    public void EnemyFighting()
    {
        // Nothing runs once the enemies are gone or the hero is dead, so a finished battle freezes
        // every enemy timer.
        if (eNumNow > 0 && playerData.hp > 0)
        {
            // st is a single reusable buffer for every combat-log line built here; each message
            // goes to ShowFightinfo right after it is assembled.
            string st;
            // The bound is eNumNow rather than enemyDatas.Count, so it must equal the list length,
            // and every removal below decrements it together with both lists. Example: with three
            // enemies, removing index 1 leaves eNumNow at 2 and i at 0, so the loop's i++ handles
            // the enemy that moved from index 2 into index 1.
            for (int i = 0; i < eNumNow; i++)
            {
                #region 敌人中毒
                // posionN counts the poison ticks still owed, and posionT is the countdown to the
                // next tick; the countdown only runs while ticks remain.
                if (enemyDatas[i].posionN > 0)
                {
                    enemyDatas[i].posionT -= Time.fixedDeltaTime;
                    if (enemyDatas[i].posionT <= 0)
                    {
                        // Tick damage is multiplied by the stack level posionL and reduced by the
                        // enemy's noPosion percentage. Example with noPosion 0: pDamage 10 at
                        // level 2 deals floor(10 * 2 * 1) = 20. Mathf.Floor drops any fraction
                        // from the tick.
                        float damage = Mathf.Floor(enemyDatas[i].pDamage * enemyDatas[i].posionL * (1 - enemyDatas[i].noPosion / 100));
                        st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  触发【中毒】失去生命：" + damage.ToString();
                        ShowFightinfo(st);
                        // Only a strictly positive remainder keeps the enemy alive; a tick that
                        // lands exactly on 0 takes the kill branch.
                        if (enemyDatas[i].hp - damage > 0)
                        {
                            enemyDatas[i].hp -= damage;
                            // Child 0 of an enemy object is its hp slider, filled with the
                            // hp/hpMax fraction, and child 1 is the hp text; every enemy hp change
                            // in this method rewrites both.
                            enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                            enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();

                            // Each tick the enemy survives uses up one charge. When the last
                            // charge is spent, the stack level is cleared and the poison icon,
                            // child 3, is hidden, so the level does not outlive the poison.
                            enemyDatas[i].posionN--;
                            if (enemyDatas[i].posionN == 0)
                            {
                                enemyDatas[i].posionL = 0;
                                enemys[i].transform.GetChild(3).gameObject.SetActive(false);
                            }
                            else
                            {
                                // The next tick is scheduled length / 60 away; for example, length
                                // 120 gives 2 seconds. Regeneration below uses the same interval.
                                enemyDatas[i].posionT = length / 60;
                            }
                        }
                        else
                        {
                            // hp is pinned to 0 instead of being left negative, so the bar and
                            // text show empty for the dying enemy.
                            enemyDatas[i].hp = 0;
                            enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                            enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();

                            st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  <color=red>被毒死了！</color>";
                            ShowFightinfo(st);
                            // DropSomething receives the record before RemoveAt takes it out of
                            // the list.
                            DropSomething(enemyDatas[i]);
                            enemyDatas.RemoveAt(i);
                            // Destroy must run before enemys.RemoveAt, because enemys[i] has to
                            // still point at the dead enemy's object. In the reverse order it
                            // would point at the next enemy's object.
                            Destroy(enemys[i]);
                            enemys.RemoveAt(i);
                            // Stepping i back makes the loop's i++ return to this index, which now
                            // holds the following enemy.
                            i--;
                            eNumNow--;
                            // When the last enemy dies, isWin is set and Win is called. The loop
                            // then ends because eNumNow is 0.
                            if (eNumNow == 0)
                            {
                                isWin = true;
                                Win();
                            }
                            // continue skips the remaining steps for this slot. Those steps would
                            // otherwise act on a different enemy, or on index -1 when the first
                            // enemy was removed.
                            continue;
                        }
                    }
                }
                #endregion

                #region 禁止回复倒计时
                // noRecoverT counts down on every call, whether or not a block is active, so it
                // keeps falling below 0 while idle. Blocking needs both a positive noRecoverT and
                // isNoRecover set to true, as the puppet branch sets them; only the flag stops
                // healing here. Child 4 is the block icon, and it is re-shown on each call while
                // time remains.
                enemyDatas[i].noRecoverT -= Time.fixedDeltaTime;
                if (enemyDatas[i].noRecoverT <= 0)
                {
                    enemyDatas[i].isNoRecover = false;
                    enemys[i].transform.GetChild(4).gameObject.SetActive(false);
                }
                else
                {
                    enemys[i].transform.GetChild(4).gameObject.SetActive(true);
                }
                #endregion

                #region 持续恢复倒计时触发
                // Regeneration pauses while recovery is blocked. The timer keeps its progress
                // during the pause and resumes when the block lifts.
                if (enemyDatas[i].recover > 0 && enemyDatas[i].hp > 0 && enemyDatas[i].isNoRecover == false)
                {
                    // recoverT counts up and fires at length / 60, the same interval as poison
                    // ticks. Healing is capped at hpMax: for example, hp 95, hpMax 100 and recover
                    // 10 end at 100.
                    enemyDatas[i].recoverT += Time.fixedDeltaTime;
                    if (enemyDatas[i].recoverT >= length / 60)
                    {
                        float recover = enemyDatas[i].recover;
                        if (enemyDatas[i].hp + recover > enemyDatas[i].hpMax)
                        {
                            enemyDatas[i].hp = enemyDatas[i].hpMax;
                        }
                        else
                        {
                            enemyDatas[i].hp += recover;
                        }
                        st = "<color=green>" + enemyDatas[i].ename + "</color>" + "触发【恢复】获得生命：" + "<color=green>" + recover.ToString() + "</color>";
                        ShowFightinfo(st);
                        enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                        enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();

                        // Resetting to 0, instead of subtracting the interval, drops any
                        // overshoot, so each heal waits a full interval counted from the tick that
                        // fired.
                        enemyDatas[i].recoverT = 0;
                    }
                }
                #endregion

                // eTime fills by one timestep per call, and child 2, the attack-timer slider,
                // shows eTime / eAtkTime. Example: with eAtkTime 2, an eTime of 0.5 shows a
                // quarter-full bar.
                enemyDatas[i].eTime += Time.fixedDeltaTime;
                enemys[i].transform.GetChild(2).GetComponent<Slider>().value = enemyDatas[i].eTime / enemyDatas[i].eAtkTime;

                #region 敌方回合开始

                // Reaching eAtkTime starts this enemy's attack. The timer is zeroed in the hit and
                // miss outcomes below rather than here; an enemy killed by reflection is removed
                // instead of being reset.
                if (enemyDatas[i].eTime >= enemyDatas[i].eAtkTime)
                {
                    #region 如果傀儡加入战斗

                    // With the puppet joined, one enemy attack can strike the hero, the puppet or
                    // both. The choice depends on hitRange, on playerData.isOn[onIndex] and on the
                    // puppet's hp.
                    if (kuileiJoinFight == true)
                    {
                        // This count, taken before the hero attack, shows whether reflection
                        // removed the attacker. If it did, i has moved and enemyDatas[i] no longer
                        // refers to the attacker, so the puppet attack below has to be skipped.
                        int enemyCount = enemyDatas.Count;
                        // The hero is targeted when hitRange is above 1, when isOn[onIndex] is 2,
                        // or when the puppet's hp is 0 or below. Example: hitRange 1, isOn 1 and a
                        // living puppet skip the hero and strike only the puppet.
                        if (enemyDatas[i].hitRange > 1 || playerData.isOn[onIndex] == 2 || kuileiOn.hp <= 0)
                        {
                            // EAtk is called before isHit, isWs, isCrt and isBeatBack are read
                            // here. The puppet attack below rolls the same flags inline against
                            // the puppet's own stats.
                            EAtk(playerData, enemyDatas[i]);
                            #region 攻击命中
                            if (enemyDatas[i].isHit == true)
                            {
                                #region 中毒结算
                                // Random.Range(0, 100) with int arguments returns 0 to 99, so
                                // "rate > roll" succeeds rate percent of the time. pdRate 30 wins
                                // on rolls 0 to 29, any value of 100 or more always wins, and 0 or
                                // less never does. Only enemies with damageOfPosion above 0 can
                                // poison.
                                if (enemyDatas[i].damageOfPosion > 0 && enemyDatas[i].pdRate > UnityEngine.Random.Range(0, 100))
                                {
                                    // The countdown starts only for a fresh poisoning at level 0;
                                    // restacking keeps the countdown already running. Charges are
                                    // still refilled to 3, and the tick damage is replaced by this
                                    // enemy's damageOfPosion.
                                    if (playerData.posionL == 0)
                                    {
                                        playerData.posionT = length / 60;
                                    }
                                    playerData.posionN = 3;
                                    playerData.pDamage = enemyDatas[i].damageOfPosion;
                                    // Each poisoning raises the level by one, up to 3. A fourth
                                    // poisoning refreshes the charges and damage but stays at
                                    // level 3.
                                    if (playerData.posionL < 3)
                                    {
                                        playerData.posionL += 1;
                                    }

                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  击中了  " + "<color=blue>" + playerData.pname + "</color>" + "，并使目标中毒。";
                                    ShowFightinfo(st);

                                    //左侧属性栏显示毒
                                    if (isFighting == true)
                                    {
                                        // Child 4 of the hero panel is the poison marker, coloured
                                        // by level: 1 green, 2 yellow, 3 red. isFighting and
                                        // isFightJy each gate one of the two hero panels, so both
                                        // panels are updated when both flags are set.
                                        if (playerData.posionL == 1)
                                        {
                                            playertext.transform.GetChild(4).GetComponent<Text>().color = Color.green;
                                        }
                                        if (playerData.posionL == 2)
                                        {
                                            playertext.transform.GetChild(4).GetComponent<Text>().color = Color.yellow;
                                        }
                                        if (playerData.posionL == 3)
                                        {
                                            playertext.transform.GetChild(4).GetComponent<Text>().color = Color.red;
                                        }
                                        playertext.transform.GetChild(4).gameObject.SetActive(true);
                                    }
                                    //角色属性栏显示毒
                                    if (isFightJy == true)
                                    {
                                        if (playerData.posionL == 1)
                                        {
                                            playertextJy.transform.GetChild(4).GetComponent<Text>().color = Color.green;
                                        }
                                        if (playerData.posionL == 2)
                                        {
                                            playertextJy.transform.GetChild(4).GetComponent<Text>().color = Color.yellow;
                                        }
                                        if (playerData.posionL == 3)
                                        {
                                            playertextJy.transform.GetChild(4).GetComponent<Text>().color = Color.red;
                                        }
                                        playertextJy.transform.GetChild(4).gameObject.SetActive(true);
                                    }
                                }
                                #endregion

                                #region 击退结算

                                // Knockback pushes the hero's own action timer back by length /
                                // 200; for example, length 120 costs 0.6 seconds. Nothing here
                                // stops playerTime from going below 0.
                                if (enemyDatas[i].isBeatBack == true)
                                {
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  击退了  " + "<color=blue>" + playerData.pname + "</color>";
                                    ShowFightinfo(st);
                                    playerTime -= length / 200;
                                }

                                #endregion

                                #region 伤害结算，并刷新玩家HP
                                //敌方以暴击且无视防御的方式攻击
                                if (enemyDatas[i].isWs == true)
                                {
                                    // Damage is built in two stages. backAtk combines atk with the
                                    // crit multiplier crtUp, the bonus damageUp and the defence
                                    // ProNums[3]. Defence d cuts damage by d / (1000 + d), and
                                    // ignoring defence halves d. With float stats, atk 100 against
                                    // d 1000 gives 100 * 0.5 = 50 normally, while ignoring defence
                                    // gives floor(100 * 2/3) = 66.
                                    if (enemyDatas[i].isCrt == true)
                                    {
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * enemyDatas[i].crtUp * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / 2 / (1000 + playerData.ProNums[3] / 2)));
                                        // atkTrue then applies the hero's ProNums[17] percentage
                                        // reduction; with float stats, backAtk 50 and ProNums[17]
                                        // 20 give 40. Only atkTrue is taken from hp. backAtk is
                                        // kept for reflection, and atkTrue is kept for lifesteal.
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                        playerData.hp -= enemyDatas[i].atkTrue;
                                        // Crit numbers are printed at rich-text size 45, and
                                        // non-crit numbers at size 38.
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=45><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【暴击】【无视防御】</color>伤害";
                                        ShowFightinfo(st);
                                    }
                                    else
                                    {
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / 2 / (1000 + playerData.ProNums[3] / 2)));
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                        playerData.hp -= enemyDatas[i].atkTrue;
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=38><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【无视防御】</color>伤害";
                                        ShowFightinfo(st);
                                    }
                                }
                                //敌方没有无视防御的方式攻击
                                else
                                {
                                    if (enemyDatas[i].isCrt == true)
                                    {
                                        // Without ignore-defence the full ProNums[3] is used. A
                                        // crit multiplies by crtUp, so with float stats crtUp 1.5
                                        // turns the 50 above into 75.
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * enemyDatas[i].crtUp * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / (1000 + playerData.ProNums[3])));
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                        playerData.hp -= enemyDatas[i].atkTrue;
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=45><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【暴击】</color>伤害";
                                        ShowFightinfo(st);
                                    }
                                    else
                                    {
                                        // A plain hit uses only atk, damageUp and the full
                                        // defence, with no crit multiplier.
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / (1000 + playerData.ProNums[3])));
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                        playerData.hp -= enemyDatas[i].atkTrue;
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=38><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的伤害";
                                        ShowFightinfo(st);
                                    }
                                }
                                //伤害计算完毕后，对玩家血量进行刷新
                                if (playerData.hp > 0)
                                {
                                    // Only a surviving hero goes through RefreshPlayerHp. A lethal
                                    // hit takes the branch below, which writes 0 instead of an hp
                                    // that may now be negative.
                                    RefreshPlayerHp();
                                }
                                else
                                {
                                    if (isFighting == true)
                                    {
                                        playertext.transform.GetChild(0).GetComponent<Slider>().value = 0;
                                        // The text shows ProNums[1] after the slash, in the place
                                        // an enemy's text shows hpMax.
                                        playertext.transform.GetChild(1).GetComponent<Text>().text = "0 /" + playerData.ProNums[1].ToString();
                                    }
                                    if (isFightJy == true)
                                    {
                                        playertextJy.transform.GetChild(0).GetComponent<Slider>().value = 0;
                                        playertextJy.transform.GetChild(1).GetComponent<Text>().text = "0 /" + playerData.ProNums[1].ToString();
                                    }
                                    // Lose is called in the middle of the turn. Lifesteal below
                                    // still runs for this enemy, reflection is skipped because it
                                    // needs hero hp above 0, and the loop stops after this enemy.
                                    Lose();
                                }
                                #endregion

                                #region 吸血结算
                                // Lifesteal needs the enemy alive and unblocked. It heals getHp
                                // percent of atkTrue, the damage actually dealt: atkTrue 40 with
                                // getHp 25 heals 10, capped at hpMax.
                                if (enemyDatas[i].getHp > 0 && enemyDatas[i].hp > 0 && enemyDatas[i].isNoRecover == false)
                                {
                                    float getHpTrue = Mathf.Floor(enemyDatas[i].atkTrue * enemyDatas[i].getHp / 100);
                                    //超过上限就等于上限
                                    if (enemyDatas[i].hp + getHpTrue > enemyDatas[i].hpMax)
                                    {
                                        enemyDatas[i].hp = enemyDatas[i].hpMax;
                                    }
                                    else
                                    {
                                        enemyDatas[i].hp += getHpTrue;
                                    }
                                    enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                                    enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  触发【吸血】获得生命回复：" + getHpTrue.ToString();
                                    ShowFightinfo(st);
                                }
                                #endregion

                                #region 反弹结算
                                //如果有反弹属性
                                if (playerData.ProNums[16] > 0 && playerData.hp > 0)
                                {
                                    //实际反弹伤害
                                    float fantanTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - enemyDatas[i].noFanTan / 100) * (playerData.ProNums[16] / 100));
                                    // Reflection starts from backAtk, the damage before the hero's
                                    // ProNums[17] reduction, scales it by the hero's ProNums[16]
                                    // percentage and reduces it by the enemy's noFanTan
                                    // percentage. With float stats, backAtk 50, noFanTan 0 and
                                    // ProNums[16] 20 reflect 10. hp is clamped to 0 here, so the
                                    // death test below can use exact equality.
                                    if (enemyDatas[i].hp - fantanTrue <= 0)
                                    {
                                        enemyDatas[i].hp = 0;
                                    }
                                    else
                                    {
                                        enemyDatas[i].hp -= fantanTrue;
                                    }
                                    enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                                    enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  触发【反弹】失去生命：" + fantanTrue.ToString();
                                    ShowFightinfo(st);

                                    // A reflection kill removes the enemy the same way a poison
                                    // kill does, keeping both lists and eNumNow aligned. The
                                    // attack timer is only zeroed when the enemy survives.
                                    if (enemyDatas[i].hp == 0)
                                    {
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  <color=red>被反弹伤害杀死了！</color>";
                                        ShowFightinfo(st);
                                        DropSomething(enemyDatas[i]);
                                        enemyDatas.RemoveAt(i);
                                        Destroy(enemys[i]);
                                        enemys.RemoveAt(i);
                                        // After this i--, the code below must not index
                                        // enemyDatas[i]. The puppet check relies on the count
                                        // comparison failing before it reaches that index.
                                        i--;
                                        eNumNow--;
                                        if (eNumNow == 0)
                                        {
                                            isWin = true;
                                            Win();
                                        }
                                    }
                                    else
                                    {
                                        enemyDatas[i].eTime = 0;
                                    }
                                }
                                else
                                {
                                    // Without reflection the attack is finished, so the timer
                                    // restarts from 0.
                                    enemyDatas[i].eTime = 0;
                                }
                                #endregion
                            }
                            #endregion
                            #region 攻击missing
                            else
                            {
                                // A miss also restarts the timer and leaves the hero unchanged.
                                enemyDatas[i].eTime = 0;
                                st = "<color=green>" + enemyDatas[i].ename + "</color>  攻击  <color=blue>" + playerData.pname + "</color> ，但是目标闪避了";
                                ShowFightinfo(st);
                            }
                            #endregion
                        }

                        // The puppet is struck only if the attacker is still in the list, hitRange
                        // is above 1 or isOn[onIndex] is 1, and the puppet's hp is above 0. The
                        // count test comes first, so a removed attacker never reaches
                        // enemyDatas[i], which could be index -1. With hitRange above 1 and both
                        // targets alive, the enemy hits the hero and then the puppet in one turn.
                        if (enemyDatas.Count == enemyCount && (enemyDatas[i].hitRange > 1 || playerData.isOn[onIndex] == 1) && kuileiOn.hp > 0)
                        {
                            // The flags live on the enemy record and still hold the hero attack's
                            // outcome, so they are cleared before rerolling against the puppet.
                            enemyDatas[i].isHit = false;
                            enemyDatas[i].isWs = false;
                            enemyDatas[i].isCrt = false;
                            enemyDatas[i].isBeatBack = false;
                            #region 几率计算
                            //命中几率计算
                            if (enemyDatas[i].hitRate - kuileiOn.evasionRate > UnityEngine.Random.Range(0, 100))
                            {
                                // The hit chance is hitRate minus the puppet's evasionRate, in
                                // percent; 90 against 30 hits on rolls 0 to 59. The crit and
                                // knockback chances subtract res and noHitBack in the same way.
                                enemyDatas[i].isHit = true;
                            }
                            //无视防御几率计算
                            if (enemyDatas[i].wsRate > UnityEngine.Random.Range(0, 100))
                            {
                                enemyDatas[i].isWs = true;
                            }
                            //暴击几率计算
                            if (enemyDatas[i].crt - kuileiOn.res > UnityEngine.Random.Range(0, 100))
                            {
                                enemyDatas[i].isCrt = true;
                            }
                            //击退几率计算      （击退几率-击退抵御几率）%几率发动击退
                            if (enemyDatas[i].beatBackRate - kuileiOn.noHitBack > UnityEngine.Random.Range(0, 100))
                            {
                                enemyDatas[i].isBeatBack = true;
                            }
                            //目标禁止回复特效计算 3秒
                            if (enemyDatas[i].noRecoverRate > UnityEngine.Random.Range(0, 100))
                            {
                                // The recovery block is rolled before the hit test, so it takes
                                // effect on the puppet even when the attack misses. It sets both
                                // the countdown and the flag.
                                kuileiOn.noRecoverT = 3;
                                kuileiOn.isNoRecover = true;
                            }
                            #endregion

                            #region 攻击命中
                            if (enemyDatas[i].isHit == true)
                            {
                                #region 中毒结算
                                if (enemyDatas[i].damageOfPosion > 0 && enemyDatas[i].pdRate > UnityEngine.Random.Range(0, 100))
                                {
                                    // Puppet poisoning follows the hero's rules: the countdown
                                    // starts only from level 0, charges refill to 3, the damage is
                                    // replaced, and the level caps at 3.
                                    if (kuileiOn.posionL == 0)
                                    {
                                        kuileiOn.posionT = length / 60;
                                    }
                                    kuileiOn.posionN = 3;
                                    kuileiOn.pDamage = enemyDatas[i].damageOfPosion;
                                    if (kuileiOn.posionL < 3)
                                    {
                                        kuileiOn.posionL++;
                                    }

                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  击中了  " + "<color=blue>" + kuileiOn.ename + "</color>" + "，并使目标中毒。";
                                    ShowFightinfo(st);

                                    //左侧属性栏显示毒
                                    if (isFighting == true)
                                    {
                                        if (kuileiOn.posionL == 1)
                                        {
                                            // The puppet's poison marker is child 3 of its panels,
                                            // using the same level colours as the hero's.
                                            kuileitext.transform.GetChild(3).GetComponent<Text>().color = Color.green;
                                        }
                                        if (kuileiOn.posionL == 2)
                                        {
                                            kuileitext.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                                        }
                                        if (kuileiOn.posionL == 3)
                                        {
                                            kuileitext.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                                        }
                                        kuileitext.transform.GetChild(3).gameObject.SetActive(true);
                                    }
                                    //角色属性栏显示毒
                                    if (isFightJy == true)
                                    {
                                        if (kuileiOn.posionL == 1)
                                        {
                                            kuileitextJy.transform.GetChild(3).GetComponent<Text>().color = Color.green;
                                        }
                                        if (kuileiOn.posionL == 2)
                                        {
                                            kuileitextJy.transform.GetChild(3).GetComponent<Text>().color = Color.yellow;
                                        }
                                        if (kuileiOn.posionL == 3)
                                        {
                                            kuileitextJy.transform.GetChild(3).GetComponent<Text>().color = Color.red;
                                        }
                                        kuileitextJy.transform.GetChild(3).gameObject.SetActive(true);
                                    }
                                }
                                #endregion

                                #region 击退结算
                                if (enemyDatas[i].isBeatBack == true)
                                {
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  击退了  " + "<color=blue>" + kuileiOn.ename + "</color>";
                                    ShowFightinfo(st);
                                    // Knockback on the puppet pushes back its own eTime by length
                                    // / 200.
                                    kuileiOn.eTime -= length / 200;
                                }
                                #endregion

                                #region 伤害结算，并刷新傀儡血量
                                //敌方以暴击且无视防御的方式攻击
                                if (enemyDatas[i].isWs == true)
                                {
                                    if (enemyDatas[i].isCrt == true)
                                    {
                                        // These are the same four formulas as for the hero, with
                                        // the puppet's def in place of ProNums[3] and its
                                        // jianshang percentage in place of ProNums[17].
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * enemyDatas[i].crtUp * (1 + enemyDatas[i].damageUp) * (1 - kuileiOn.def / 2 / (1000 + kuileiOn.def / 2)));
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - kuileiOn.jianshang / 100));
                                        kuileiOn.hp -= enemyDatas[i].atkTrue;
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + kuileiOn.ename + "</color> " + "造成" + "<size=45><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【暴击】【无视防御】</color>伤害";
                                        ShowFightinfo(st);
                                    }
                                    else
                                    {
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * (1 + enemyDatas[i].damageUp) * (1 - kuileiOn.def / 2 / (1000 + kuileiOn.def / 2)));
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - kuileiOn.jianshang / 100));
                                        kuileiOn.hp -= enemyDatas[i].atkTrue;
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + kuileiOn.ename + "</color> " + "造成" + "<size=38><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【无视防御】</color>伤害";
                                        ShowFightinfo(st);
                                    }
                                }
                                //敌方没有无视防御的方式攻击
                                else
                                {
                                    if (enemyDatas[i].isCrt == true)
                                    {
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * enemyDatas[i].crtUp * (1 + enemyDatas[i].damageUp) * (1 - kuileiOn.def / (1000 + kuileiOn.def)));
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - kuileiOn.jianshang / 100));
                                        kuileiOn.hp -= enemyDatas[i].atkTrue;
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + kuileiOn.ename + "</color> " + "造成" + "<size=45><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【暴击】</color>伤害";
                                        ShowFightinfo(st);
                                    }
                                    else
                                    {
                                        enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * (1 + enemyDatas[i].damageUp) * (1 - kuileiOn.def / (1000 + kuileiOn.def)));
                                        enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - kuileiOn.jianshang / 100));
                                        kuileiOn.hp -= enemyDatas[i].atkTrue;
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + kuileiOn.ename + "</color> " + "造成" + "<size=38><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的伤害";
                                        ShowFightinfo(st);
                                    }
                                }
                                //伤害计算完毕后，对傀儡血量进行刷新
                                if (kuileiOn.hp > 0)
                                {
                                    // A surviving puppet goes through RefreshKuileiHp.
                                    RefreshKuileiHp();
                                }
                                else
                                {
                                    if (isFighting == true)
                                    {
                                        // A puppet at 0 hp or below only has its bars zeroed; Lose
                                        // is not called. Later enemy attacks fall through to the
                                        // hero, because the puppet's hp is no longer above 0.
                                        kuileitext.transform.GetChild(0).GetComponent<Slider>().value = 0;
                                        kuileitext.transform.GetChild(1).GetComponent<Text>().text = "0 /" + kuileiOn.hpMax;
                                    }
                                    if (isFightJy == true)
                                    {
                                        kuileitextJy.transform.GetChild(0).GetComponent<Slider>().value = 0;
                                        kuileitextJy.transform.GetChild(1).GetComponent<Text>().text = "0 /" + kuileiOn.hpMax;
                                    }
                                }
                                #endregion

                                #region 吸血结算
                                // Lifesteal again uses the atkTrue just dealt to the puppet, so an
                                // enemy that strikes both targets can heal twice in one turn.
                                if (enemyDatas[i].getHp > 0 && enemyDatas[i].hp > 0 && enemyDatas[i].isNoRecover == false)
                                {
                                    float getHpTrue = Mathf.Floor(enemyDatas[i].atkTrue * enemyDatas[i].getHp / 100);
                                    //超过上限就等于上限
                                    if (enemyDatas[i].hp + getHpTrue > enemyDatas[i].hpMax)
                                    {
                                        enemyDatas[i].hp = enemyDatas[i].hpMax;
                                    }
                                    else
                                    {
                                        enemyDatas[i].hp += getHpTrue;
                                    }
                                    enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                                    enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  触发【吸血】获得生命回复：" + getHpTrue.ToString();
                                    ShowFightinfo(st);
                                }
                                #endregion

                                #region 反弹结算
                                //如果有反弹属性
                                if (kuileiOn.fanTan > 0 && kuileiOn.hp > 0)
                                {
                                    //实际反弹伤害
                                    float fantanTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - enemyDatas[i].noFanTan / 100) * (kuileiOn.fanTan / 100));
                                    // Reflection here uses the puppet's fanTan percentage instead
                                    // of ProNums[16]; the clamp and the death test are the same as
                                    // for the hero.
                                    if (enemyDatas[i].hp - fantanTrue <= 0)
                                    {
                                        enemyDatas[i].hp = 0;
                                    }
                                    else
                                    {
                                        enemyDatas[i].hp -= fantanTrue;
                                    }
                                    enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                                    enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  触发【反弹】失去生命：" + fantanTrue.ToString();
                                    ShowFightinfo(st);

                                    // This removal happens after the puppet attack, so nothing
                                    // later in the turn reads enemyDatas[i].
                                    if (enemyDatas[i].hp == 0)
                                    {
                                        st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  <color=red>被反弹伤害杀死了！</color>";
                                        ShowFightinfo(st);
                                        DropSomething(enemyDatas[i]);
                                        enemyDatas.RemoveAt(i);
                                        Destroy(enemys[i]);
                                        enemys.RemoveAt(i);
                                        i--;
                                        eNumNow--;
                                        if (eNumNow == 0)
                                        {
                                            isWin = true;
                                            Win();
                                        }
                                    }
                                    else
                                    {
                                        enemyDatas[i].eTime = 0;
                                    }
                                }
                                else
                                {
                                    // Without reflection the timer restarts; it may already have
                                    // been zeroed by the hero attack in the same turn.
                                    enemyDatas[i].eTime = 0;
                                }
                                #endregion
                            }
                            #endregion
                            #region 攻击missing
                            else
                            {
                                // A puppet dodge restarts the timer as a hero dodge does.
                                enemyDatas[i].eTime = 0;
                                st = "<color=green>" + enemyDatas[i].ename + "</color>  攻击  <color=blue>" + kuileiOn.ename + "</color> ，但是目标闪避了";
                                ShowFightinfo(st);
                            }
                            #endregion
                        }
                        #endregion
                    }

                    #region 如果傀儡没加入战斗
                    else
                    {
                        // Without the puppet, every attack goes to the hero in the same order as
                        // above: EAtk rolls, then poison, knockback, damage, lifesteal and
                        // reflection.
                        EAtk(playerData, enemyDatas[i]);

                        #region 攻击命中
                        if (enemyDatas[i].isHit == true)
                        {
                            #region 判定中毒
                            if (enemyDatas[i].damageOfPosion > 0 && enemyDatas[i].pdRate > UnityEngine.Random.Range(0, 100))
                            {
                                if (playerData.posionL == 0)
                                {
                                    // As in the puppet branch, only a fresh poisoning at level 0
                                    // starts the countdown; restacking refills charges to 3 and
                                    // replaces pDamage.
                                    playerData.posionT = length / 60;
                                }
                                playerData.posionN = 3;
                                playerData.pDamage = enemyDatas[i].damageOfPosion;
                                if (playerData.posionL < 3)
                                {
                                    playerData.posionL += 1;
                                }
                                st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  击中了  " + "<color=blue>" + playerData.pname + "</color>" + "，并使目标中毒。";
                                ShowFightinfo(st);

                                //左侧属性栏显示毒
                                if (isFighting == true)
                                {
                                    // The colours follow the stack level, and both hero panels are
                                    // updated when both flags are set.
                                    if (playerData.posionL == 1)
                                    {
                                        playertext.transform.GetChild(4).GetComponent<Text>().color = Color.green;
                                    }
                                    if (playerData.posionL == 2)
                                    {
                                        playertext.transform.GetChild(4).GetComponent<Text>().color = Color.yellow;
                                    }
                                    if (playerData.posionL == 3)
                                    {
                                        playertext.transform.GetChild(4).GetComponent<Text>().color = Color.red;
                                    }
                                    playertext.transform.GetChild(4).gameObject.SetActive(true);
                                }
                                //角色属性栏显示毒
                                if (isFightJy == true)
                                {
                                    if (playerData.posionL == 1)
                                    {
                                        playertextJy.transform.GetChild(4).GetComponent<Text>().color = Color.green;
                                    }
                                    if (playerData.posionL == 2)
                                    {
                                        playertextJy.transform.GetChild(4).GetComponent<Text>().color = Color.yellow;
                                    }
                                    if (playerData.posionL == 3)
                                    {
                                        playertextJy.transform.GetChild(4).GetComponent<Text>().color = Color.red;
                                    }
                                    playertextJy.transform.GetChild(4).gameObject.SetActive(true);
                                }
                            }
                            #endregion

                            #region 判定击退

                            if (enemyDatas[i].isBeatBack == true)
                            {
                                st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  击退了  " + "<color=blue>" + playerData.pname + "</color>";
                                ShowFightinfo(st);
                                // Knockback reduces playerTime by length / 200 with no lower bound
                                // here.
                                playerTime -= length / 200;
                            }

                            #endregion

                            #region 伤害结算，并刷新玩家HP
                            //敌方以暴击且无视防御的方式攻击
                            if (enemyDatas[i].isWs == true)
                            {
                                if (enemyDatas[i].isCrt == true)
                                {
                                    // This branch repeats the hero damage maths, so a change to
                                    // any of the four formulas must be made in both hero copies
                                    // and mirrored in the puppet's.
                                    enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * enemyDatas[i].crtUp * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / 2 / (1000 + playerData.ProNums[3] / 2)));
                                    enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                    playerData.hp -= enemyDatas[i].atkTrue;
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=45><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【暴击】【无视防御】</color>伤害";
                                    ShowFightinfo(st);
                                }
                                else
                                {
                                    enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / 2 / (1000 + playerData.ProNums[3] / 2)));
                                    enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                    playerData.hp -= enemyDatas[i].atkTrue;
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=38><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【无视防御】</color>伤害";
                                    ShowFightinfo(st);
                                }
                            }
                            //敌方没有无视防御的方式攻击
                            else
                            {
                                if (enemyDatas[i].isCrt == true)
                                {
                                    enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * enemyDatas[i].crtUp * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / (1000 + playerData.ProNums[3])));
                                    enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                    playerData.hp -= enemyDatas[i].atkTrue;
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=45><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的<color=red>【暴击】</color>伤害";
                                    ShowFightinfo(st);
                                }
                                else
                                {
                                    enemyDatas[i].backAtk = Mathf.Floor(enemyDatas[i].atk * (1 + enemyDatas[i].damageUp) * (1 - playerData.ProNums[3] / (1000 + playerData.ProNums[3])));
                                    enemyDatas[i].atkTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - playerData.ProNums[17] / 100));
                                    playerData.hp -= enemyDatas[i].atkTrue;
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>  对  <color=blue>" + playerData.pname + "</color> " + "造成" + "<size=38><color=red>" + enemyDatas[i].atkTrue.ToString() + "</color></size>" + "点生命" + "的伤害";
                                    ShowFightinfo(st);
                                }
                            }
                            //伤害计算完毕后，对玩家血量进行刷新
                            if (playerData.hp > 0)
                            {
                                // Only a surviving hero is redrawn through RefreshPlayerHp.
                                RefreshPlayerHp();
                            }
                            else
                            {
                                // At 0 hp or below, the hero's bars are zeroed and the battle is
                                // lost. The enemy loop stops below once hp is 0 or below.
                                if (isFighting == true)
                                {
                                    playertext.transform.GetChild(0).GetComponent<Slider>().value = 0;
                                    playertext.transform.GetChild(1).GetComponent<Text>().text = "0 /" + playerData.ProNums[1].ToString();
                                }
                                if (isFightJy == true)
                                {
                                    playertextJy.transform.GetChild(0).GetComponent<Slider>().value = 0;
                                    playertextJy.transform.GetChild(1).GetComponent<Text>().text = "0 /" + playerData.ProNums[1].ToString();
                                }
                                Lose();
                            }
                            #endregion

                            #region 吸血结算
                            if (enemyDatas[i].getHp > 0 && enemyDatas[i].hp > 0 && enemyDatas[i].isNoRecover == false)
                            {
                                // getHpTrue is floored, so a small hit may heal 0: atkTrue 3 at
                                // getHp 25 gives floor(0.75) = 0, and the log still prints 0.
                                float getHpTrue = Mathf.Floor(enemyDatas[i].atkTrue * enemyDatas[i].getHp / 100);
                                //超过上限就等于上限
                                if (enemyDatas[i].hp + getHpTrue > enemyDatas[i].hpMax)
                                {
                                    enemyDatas[i].hp = enemyDatas[i].hpMax;
                                }
                                else
                                {
                                    enemyDatas[i].hp += getHpTrue;
                                }
                                enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                                enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
                                st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  触发【吸血】获得生命回复：" + getHpTrue.ToString();
                                ShowFightinfo(st);
                            }
                            #endregion

                            #region 反弹结算
                            //如果有反弹属性
                            if (playerData.ProNums[16] > 0 && playerData.hp > 0)
                            {
                                //实际反弹伤害
                                float fantanTrue = Mathf.Floor(enemyDatas[i].backAtk * (1 - enemyDatas[i].noFanTan / 100) * (playerData.ProNums[16] / 100));
                                // A reflection kill here ends the enemy's turn through removal.
                                if (enemyDatas[i].hp - fantanTrue <= 0)
                                {
                                    enemyDatas[i].hp = 0;
                                }
                                else
                                {
                                    enemyDatas[i].hp -= fantanTrue;
                                }
                                enemys[i].transform.GetChild(0).GetComponent<Slider>().value = enemyDatas[i].hp / enemyDatas[i].hpMax;
                                enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
                                st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  触发【反弹】失去生命：" + fantanTrue.ToString();
                                ShowFightinfo(st);

                                if (enemyDatas[i].hp == 0)
                                {
                                    st = "<color=green>" + enemyDatas[i].ename + "</color>" + "  <color=red>被反弹伤害杀死了！</color>";
                                    ShowFightinfo(st);
                                    DropSomething(enemyDatas[i]);
                                    enemyDatas.RemoveAt(i);
                                    Destroy(enemys[i]);
                                    enemys.RemoveAt(i);
                                    i--;
                                    eNumNow--;
                                    if (eNumNow == 0)
                                    {
                                        isWin = true;
                                        Win();
                                    }
                                }
                                else
                                {
                                    enemyDatas[i].eTime = 0;
                                }
                            }
                            else
                            {
                                // The timer is zeroed only on this no-reflection path or on
                                // survival above.
                                enemyDatas[i].eTime = 0;
                            }
                            #endregion
                        }
                        #endregion
                        #region 攻击missing
                        else
                        {
                            // A dodge restarts the timer and logs the miss; the hero's hp is
                            // unchanged.
                            enemyDatas[i].eTime = 0;
                            st = "<color=green>" + enemyDatas[i].ename + "</color>  攻击  <color=blue>" + playerData.pname + "</color> ，但是目标闪避了";
                            ShowFightinfo(st);
                        }
                        #endregion
                    }

                    #endregion

                    // fightTurn counts every enemy attack turn, including misses.
                    fightTurn++;
                }

                #endregion

                // Once the hero's hp is 0 or below, no later enemy acts this tick.
                if (playerData.hp <= 0)
                {
                    break;
                }
            }
        }
    }
    #endregion
}
