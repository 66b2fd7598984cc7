/*
 * Handles the end of each fight and the player's level progression, for both the normal fight
 * panel and the elite ("Jy") panel. Win and Lose clear status effects and update whichever panels
 * are active through the isFighting and isFightJy flags, then schedule the next enemy wave with
 * Invoke. Win also banks drops and experience and may call LevelUp when autoLevelUp is set.
 * JyFight starts an elite run for whichever elite mode flags are set, and each elite win uses one
 * of that mode's attempts. ShowFightinfo adds one turn-stamped line to the top of each active log
 * and trims older lines, and RefreshPlayerHp redraws the HP bar.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class FightingManager : MonoBehaviour
{
    #region 历练升级 + 胜利后执行
    /// <summary>
    /// Checks the skill requirements for the current level, then spends experience to raise the
    /// level by one. Only the case for the current level can set levelUpReady, so it must
    /// start false on every call.
    /// </summary>
    public void LevelUp()
    {
        levelUpReady = false;

        #region 验证是否满足当前等级的升级条件
        // Each case counts the skills in cunSkills that reach a threshold for the current level.
        // Levels with no case leave levelUpReady false.
        switch (playerData.level)
        {
            // Level 0 has no skill requirement.
            case 0:
                levelUpReady = true;
                break;
            // Level 1 needs at least one skill at level 10 or higher, since the test is level > 9.
            case 1:
                int jyNum1 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level>9)
                    {
                        jyNum1++;
                    }
                }
                if (jyNum1 > 0)
                {
                    levelUpReady = true;
                }
                break;
            // Level 2 needs at least three skills at level 10 or higher (count > 2).
            case 2:
                int jyNum2 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level > 9)
                    {
                        jyNum2++;
                    }
                }
                if (jyNum2 > 2)
                {
                    levelUpReady = true;
                }
                break;
            // Level 3 needs at least two skills at level 20 or higher.
            case 3:
                int jyNum3 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level > 19)
                    {
                        jyNum3++;
                    }
                }
                if (jyNum3 > 1)
                {
                    levelUpReady = true;
                }
                break;
            // Level 4 needs at least two skills at level 30 or higher.
            case 4:
                int jyNum4 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level > 29)
                    {
                        jyNum4++;
                    }
                }
                if (jyNum4 > 1)
                {
                    levelUpReady = true;
                }
                break;
            // From level 5 on, only skills at exactly level 40 count. Level 5 needs two of them.
            case 5:
                int jyNum5 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                    {
                        jyNum5++;
                    }
                }
                if (jyNum5 > 1)
                {
                    levelUpReady = true;
                }
                break;
            // Level 6 needs five skills at exactly level 40.
            case 6:
                int jyNum6 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                    {
                        jyNum6++;
                    }
                }
                if (jyNum6 > 4)
                {
                    levelUpReady = true;
                }
                break;
            // Level 7 needs ten skills at exactly level 40.
            case 7:
                int jyNum7 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                    {
                        jyNum7++;
                    }
                }
                if (jyNum7 > 9)
                {
                    levelUpReady = true;
                }
                break;
            // Level 8 needs fifteen skills at exactly level 40.
            case 8:
                int jyNum8 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                    {
                        jyNum8++;
                    }
                }
                if (jyNum8 > 14)
                {
                    levelUpReady = true;
                }
                break;
            // Level 9 has nothing to check, so levelUpReady stays false and the call ends in the
            // level-full message.
            case 9:
                break;
        }

        #endregion
        // Both tests must pass, and the experience test is strict. With exp equal to levelUpExp,
        // no level is gained.
        if (playerData.exp > levelUpExp && levelUpReady)
        {
            playerData.level += 1;
            // Carries the experience above the threshold into the next level. For example, exp
            // 9000 and levelUpExp 8000 give 1000.
            playerData.exp = playerData.exp - levelUpExp;       // 赋值历练值
            // The threshold is rebuilt from the new level as 2000 multiplied by 4 once per level.
            // New level 1 gives 8000, level 2 gives 32000, and level 3 gives 128000.
            levelUpExp = 2000;

            for (int i = 0; i < playerData.level; i++)
            {
                levelUpExp = levelUpExp * 4;
            }

            // 当前技能使用次数
            playerData.useSkillNum = 3 * playerData.level;
            // 等级称谓
            bigLevelName = GetBigLevelName(playerData.level);

            // Only the panels that are active get the banner. Its three lines are each put in
            // front of the log, so they read top to bottom. The log is not trimmed here; only
            // ShowFightinfo trims it.
            if (isFighting)
            {
                fightingInfor.text = "<color=yellow>----------------------------</color>" + "\n" + fightingInfor.text;
                fightingInfor.text = "<color=yellow>--【恭喜】【等级提升一级】--</color>" + "\n" + fightingInfor.text;
                fightingInfor.text = "<color=yellow>----------------------------</color>" + "\n" + fightingInfor.text;
                // Child 3 is the experience bar and its child 4 is the "exp/threshold" label. The
                // slider shows exp as a fraction of the new threshold.
                playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
                playertext.transform.GetChild(3).GetComponent<Slider>().value = playerData.exp * 1f / levelUpExp;
                // Child 6 shows the player name with the title for the new level.
                playertext.transform.GetChild(6).GetComponent<Text>().text = playerData.pname + "【" + bigLevelName + "】";
            }
            if (isFightJy)
            {
                fightingInforJy.text = "<color=yellow>----------------------------</color>" + "\n" + fightingInforJy.text;
                fightingInforJy.text = "<color=yellow>--【恭喜】【等级提升一级】--</color>" + "\n" + fightingInforJy.text;
                fightingInforJy.text = "<color=yellow>----------------------------</color>" + "\n" + fightingInforJy.text;
                playertextJy.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
                playertextJy.transform.GetChild(3).GetComponent<Slider>().value = playerData.exp * 1f / levelUpExp;
                playertextJy.transform.GetChild(6).GetComponent<Text>().text = playerData.pname + "【" + bigLevelName + "】";
            }

            // 刷新技能栏
            ShowSkills();

            // 刷新属性信息
            AllPros();
            // Skills, stats and the level display are refreshed only after level, exp and
            // threshold have all been updated.
            UpLevelShow();

            // Returning early keeps the failure message below from showing after a successful
            // level-up.
            return;
        }
        // Execution reaches here if either test fails. At level 9 the level-full text is shown. At
        // other levels one generic message covers both too little experience and unmet skill
        // counts.
        if (playerData.level==9)
        {
            cannotUpMessage.transform.GetChild(0).GetComponent<Text>().text = "等级已满，无法继续提升！";
            cannotUpMessage.SetActive(true);
        }
        else
        {
            cannotUpMessage.transform.GetChild(0).GetComponent<Text>().text = "不满足上述提升条件！";
            cannotUpMessage.SetActive(true);
        }
    }

    /// <summary>
    /// Ends a won fight: clears status effects, banks drops and experience, logs the result, uses
    /// up an elite attempt when in an elite mode, and schedules the next wave.
    /// </summary>
    public void Win()   // 战斗胜利
    {
        playerTime = 0;

        #region 异常状态初始化
        // The flags and icons are cleared on both panels, because either one may be showing them.
        playerData.posionN = 0;             // 结束战斗，剧毒标志位归零..
        playerData.posionL = 0;             // 结束战斗，敌方吸血后的回血节点值归零..
        playerData.posionT = 0;             // 结束战斗，无法恢复时间值归零..
        playertext.transform.GetChild(4).gameObject.SetActive(false);       // 剧毒动态图
        playertextJy.transform.GetChild(4).gameObject.SetActive(false);     // 剧毒动态图
        playerData.isNoRecover = false;
        playertext.transform.GetChild(5).gameObject.SetActive(false);       // 无法恢复动态图
        playertextJy.transform.GetChild(5).gameObject.SetActive(false);     // 无法恢复动态图
        #endregion

        #region 战斗胜利掉落
        // The list is built as "_【A】X1_【B】X1_", so the underscores separate the items on one line.
        string dropText = "_";
        if (isDropItems.Count > 0)
        {
            for (int i = 0; i < isDropItems.Count; i++)
            {
                dropText += "【" + isDropItems[i].itemName + "】X1_";
                // Each drop goes into the bag once, which is why the text always says X1.
                AddItemToBag(isDropItems[i]);
            }

            if (isFighting)
            {
                fightingInfor.text = "<color=yellow>获得以下战利品：\n" + dropText + "</color>" + "\n" + fightingInfor.text;
            }
            if (isFightJy)
            {
                fightingInforJy.text = "<color=yellow>获得以下战利品：\n" + dropText + "</color>" + "\n" + fightingInforJy.text;
            }

            // Clearing the list stops the same drops from being awarded again after the next win.
            isDropItems.Clear();
        }
        #endregion

        // ProNums[20] is read as a percent bonus. With a value of 25, expUp is 1.25.
        float expUp = 1 + (playerData.ProNums[20] / 100f);
        // The cast drops the fraction. With enemysExp 333 and expUp 1.25, the product 416.25 gives
        // 416 experience.
        int gotExp = (int)(enemysExp * expUp);

        playerData.exp += gotExp;
        if (isFighting)
        {
            fightingInfor.text = "<color=red>--------敌人已经全部死亡--------</color>" + "\n" + fightingInfor.text;
            fightingInfor.text = "<color=red>------------战斗胜利------------</color>" + "\n" + fightingInfor.text;
            fightingInfor.text = "<color=red>【" + playerData.pname + "】获得[" + gotExp.ToString() + "点]历练值</color>" + "\n" + fightingInfor.text;
            playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
            playertext.transform.GetChild(3).GetComponent<Slider>().value = playerData.exp * 1f / levelUpExp;
            // Unity calls RefreshEnemy by name after one second, so the win messages stay on
            // screen before the next wave appears.
            Invoke("RefreshEnemy", 1);
        }
        if (isFightJy)
        {
            fightingInforJy.text = "<color=red>--------敌人已经全部死亡--------</color>" + "\n" + fightingInforJy.text;
            fightingInforJy.text = "<color=red>------------战斗胜利------------</color>" + "\n" + fightingInforJy.text;
            fightingInforJy.text = "<color=red>【" + playerData.pname + "】获得[" + gotExp.ToString() + "点]历练值</color>" + "\n" + fightingInforJy.text;
            playertextJy.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
            playertextJy.transform.GetChild(3).GetComponent<Slider>().value = playerData.exp * 1f / levelUpExp;
            // Each elite mode (wxzt, jbg, mrx) has its own attempt counter out of 20, and they all
            // share the elite panel.
            if (isWxzt)
            {
                // The counter drops before it is tested, so the win that uses the last attempt
                // ends the run.
                playerData.wxztN--;
                wuxingzhitas.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.wxztN + "/20";
                if (notStop)
                {
                    if (playerData.wxztN > 0)
                    {
                        // When notStop is set and attempts remain, the next elite wave spawns
                        // after one second.
                        Invoke("RefreshJyEnemy", 1);
                    }
                    else
                    {
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                        smallMessage.SetActive(true);
                        // This block runs only while isFightJy is true, so the toggle switches it
                        // off and ends the elite loop.
                        isFightJy = !isFightJy;
                    }
                }
                else
                {
                    // With notStop off, the run stops after every single elite win.
                    isFightJy = !isFightJy;
                }
            }
            // Same pattern as above, using the jbgN counter and its label.
            if (isJbg)
            {
                playerData.jbgN--;
                jubaoges.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.jbgN + "/20";
                if (notStop)
                {
                    if (playerData.jbgN > 0)
                    {
                        Invoke("RefreshJyEnemy", 1);
                    }
                    else
                    {
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                        smallMessage.SetActive(true);
                        isFightJy = !isFightJy;
                    }
                }
                else
                {
                    isFightJy = !isFightJy;
                }
            }
            // Same pattern as above, using the mrxN counter and its label.
            if (isMrx)
            {
                playerData.mrxN--;
                murenxiangs.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.mrxN + "/20";
                if (notStop)
                {
                    if (playerData.mrxN > 0)
                    {
                        Invoke("RefreshJyEnemy", 1);
                    }
                    else
                    {
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                        smallMessage.SetActive(true);
                        isFightJy = !isFightJy;
                    }
                }
                else
                {
                    isFightJy = !isFightJy;
                }
            }
        }
        // The level display is refreshed after the experience is added, so it shows the new total.
        UpLevelShow();
        // All three sect-skill panels show the current experience, so each one is updated here.
        menpaiSkills_1.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp;
        menpaiSkills_2.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp;
        menpaiSkills_3.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp;

        // 自动升级
        if (autoLevelUp)
        {
            // Running last means the experience just gained counts. Because LevelUp raises the
            // level by at most one, one win gives at most one level.
            LevelUp();
        }
    }

    /// <summary>
    /// Ends a lost fight. No experience is given and no elite attempt is used, and the HP display
    /// is set to zero before enemies respawn.
    /// </summary>
    public void Lose()  // 战斗失败
    {
        playerTime = 0;

        #region 异常状态初始化
        playerData.posionN = 0;             // 结束战斗，剧毒标志位归零..
        playerData.posionL = 0;             // 结束战斗，敌方吸血后的回血节点值归零..
        playerData.posionT = 0;             // 结束战斗，无法恢复时间值归零..
        playertext.transform.GetChild(4).gameObject.SetActive(false);       // 剧毒动态图
        playertextJy.transform.GetChild(4).gameObject.SetActive(false);     // 剧毒动态图
        playerData.isNoRecover = false;
        playertext.transform.GetChild(5).gameObject.SetActive(false);       // 无法恢复动态图
        playertextJy.transform.GetChild(5).gameObject.SetActive(false);     // 无法恢复动态图
        #endregion

        #region 战斗输了 血量条重置
        if (isFighting)
        {
            // Child 0 is the HP slider and child 2 is a second bar, and both are set to zero.
            // ProNums[1] is the maximum shown next to the zero HP.
            playertext.transform.GetChild(0).GetComponent<Slider>().value = 0;
            playertext.transform.GetChild(1).GetComponent<Text>().text = "0 /" + playerData.ProNums[1].ToString();
            playertext.transform.GetChild(2).GetComponent<Slider>().value = 0;
            fightingInfor.text = "<color=red>----【" + playerData.pname + "】已经死亡----</color>" + "\n" + fightingInfor.text;
            fightingInfor.text = "<color=red>------------战斗结束------------</color>" + "\n" + fightingInfor.text;
            fightingInfor.text = "<color=red>------------即将复活------------</color>" + "\n" + fightingInfor.text;
        }
        if (isFightJy)
        {
            playertextJy.transform.GetChild(0).GetComponent<Slider>().value = 0;
            playertextJy.transform.GetChild(1).GetComponent<Text>().text = "0 /" + playerData.ProNums[1].ToString();
            playertextJy.transform.GetChild(2).GetComponent<Slider>().value = 0;
            fightingInforJy.text = "<color=red>----【" + playerData.pname + "】已经死亡----</color>" + "\n" + fightingInforJy.text;
            fightingInforJy.text = "<color=red>------------战斗结束------------</color>" + "\n" + fightingInforJy.text;
            fightingInforJy.text = "<color=red>------------即将复活------------</color>" + "\n" + fightingInforJy.text;
        }
        #endregion

        #region 清空信息记录
        // Drops gathered during the lost fight are thrown away, so they do not appear in the next
        // win.
        isDropItems.Clear();                // 清空掉落物品
        #endregion

        #region 战斗结束 玩家重置 敌人重置
        // Only the first eNumNow entries of enemys are destroyed.
        for (int i = 0; i < eNumNow; i++)
        {
            Destroy(enemys[i]);
        }

        if (enemyPanel.transform.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so childCount does not change during
            // the loop and the index loop reaches every child.
            for (int i = 0; i < enemyPanel.transform.childCount; i++)
            {
                Destroy(enemyPanel.transform.GetChild(i).gameObject);
            }
        }
        if (enemyJyPanel.transform.childCount > 0)
        {
            for (int i = 0; i < enemyJyPanel.transform.childCount; i++)
            {
                Destroy(enemyJyPanel.transform.GetChild(i).gameObject);
            }
        }
        #endregion

        if (isFighting)
        {
            Invoke("RefreshEnemy", 1);
        }
        // Attempts are not used up on a loss, so the run retries while the counter for the active
        // mode is above zero. At zero it only shows the message.
        if (isFightJy)
        {
            if (notStop)
            {
                if (isWxzt)
                {
                    if (playerData.wxztN > 0)
                    {
                        Invoke("RefreshJyEnemy", 1);
                    }
                    else
                    {
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                        smallMessage.SetActive(true);
                    }
                }
                if (isJbg)
                {
                    if (playerData.jbgN > 0)
                    {
                        Invoke("RefreshJyEnemy", 1);
                    }
                    else
                    {
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                        smallMessage.SetActive(true);
                    }
                }
                if (isMrx)
                {
                    if (playerData.mrxN > 0)
                    {
                        Invoke("RefreshJyEnemy", 1);
                    }
                    else
                    {
                        smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                        smallMessage.SetActive(true);
                    }
                }
            }
            else
            {
                // With notStop off, the elite loop ends after a loss.
                isFightJy = !isFightJy;
            }
        }
    }
    #endregion

    #region 精英战斗
    /// <summary>
    /// Opens the elite panel and spawns the first wave for each elite mode flag that is set,
    /// provided that mode has attempts left. Otherwise it shows the out-of-attempts message.
    /// </summary>
    public void JyFight()
    {
        if (isWxzt)
        {
            if (playerData.wxztN > 0)
            {
                JyFightPanel.SetActive(true);
                // RefreshJyEnemy runs before isFightJy is set to true.
                RefreshJyEnemy();
                isFightJy = true;
            }
            else
            {
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                smallMessage.SetActive(true);
            }
        }
        if (isJbg)
        {
            if (playerData.jbgN > 0)
            {
                JyFightPanel.SetActive(true);
                RefreshJyEnemy();
                isFightJy = true;
            }
            else
            {
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                smallMessage.SetActive(true);
            }
        }
        if (isMrx)
        {
            if (playerData.mrxN > 0)
            {
                JyFightPanel.SetActive(true);
                RefreshJyEnemy();
                isFightJy = true;
            }
            else
            {
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "精英挑战次数不足！明天再来吧";
                smallMessage.SetActive(true);
            }
        }
    }
    #endregion


    #region 战斗信息
    /// <summary>
    /// Puts s, stamped with 【fightTurn】, at the top of each active log, after cutting the old text
    /// down to its newest lines.
    /// </summary>
    public void ShowFightinfo(string s)     // 战斗信息
    {
        int i = 0;
        string tempS;
        if (isFighting)
        {
            tempS = fightingInfor.text;
            if (tempS != "")
            {
                // 保留最新的 100条内容
                for (int j = 0; j < 100; j++)
                {
                    if (i == -1)
                    {
                        break;
                    }
                    // The search starts at i + 1, so after 100 passes i points at the 100th
                    // newline. Substring then keeps those 100 lines, and the new entry makes the
                    // log 101 lines.
                    i = tempS.IndexOf('\n', i + 1);
                }
                // A value of -1 means fewer than 100 newlines were found, so the old text is kept
                // whole.
                if (i != -1)
                {
                    tempS = tempS.Substring(0, i + 1);
                }
            }
            // Each new line, prefixed with 【fightTurn】, goes in front, so the newest entry is first.
            fightingInfor.text = "【" + (fightTurn).ToString() + "】" + s + "\n" + tempS;
        }
        if (isFightJy)
        {
            tempS = fightingInforJy.text;
            // i still holds the result from the normal-panel pass, so it must be reset before
            // scanning the elite log.
            i = 0;
            if (tempS != "")
            {
                // 保留最新的 100条内容
                for (int j = 0; j < 100; j++)
                {
                    if (i == -1)
                    {
                        break;
                    }
                    i = tempS.IndexOf('\n', i + 1);
                }
                if (i != -1)
                {
                    tempS = tempS.Substring(0, i + 1);
                }
            }
            fightingInforJy.text = "【" + (fightTurn).ToString() + "】" + s + "\n" + tempS;
        }
    }
    #endregion

    #region 更新hp值
    /// <summary>
    /// Redraws the HP slider and the "hp /max" label on each active panel, using ProNums[1] as the
    /// maximum.
    /// </summary>
    public void RefreshPlayerHp()
    {
        if (isFighting)
        {
            playertext.transform.GetChild(0).GetComponent<Slider>().value = playerData.hp / playerData.ProNums[1];
            playertext.transform.GetChild(1).GetComponent<Text>().text = playerData.hp.ToString() + " /" + playerData.ProNums[1].ToString();
        }
        if (isFightJy)
        {
            playertextJy.transform.GetChild(0).GetComponent<Slider>().value = playerData.hp / playerData.ProNums[1];
            playertextJy.transform.GetChild(1).GetComponent<Text>().text = playerData.hp.ToString() + " /" + playerData.ProNums[1].ToString();
        }
    }
    #endregion
}
