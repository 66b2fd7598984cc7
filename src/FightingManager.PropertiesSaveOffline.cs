/*
 * Builds the player-facing numbers for the skills, level-up, property and equipment panels, and
 * handles saving, quitting and offline rewards. AllPros is the hub: it rebuilds base stats from
 * level and menpai through GetJcPros, then merges three 26-slot lists (skills, base, equips) into
 * playerData.ProNums. The slot order comes from PlayerJcPro, and every list, item kind, cap and
 * display row is read by that same index. Quit stamps a leave time before SaveGame, and OutGameGet
 * later turns the elapsed seconds into exp, money and items, then zeroes the stamp.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class FightingManager : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the skill list under pSkillsShow from cunSkills, filtered by the skillsChose
    /// dropdown, then refreshes the counters and binds each row's button.
    /// </summary>
    public void ShowSkills()
    {
        // Destroy is deferred until the end of the frame, so childCount stays fixed while this
        // loop runs and every existing row is reached.
        if(pSkillsShow.transform.childCount > 0)
        {
            for(int zz = 0; zz < pSkillsShow.transform.childCount; zz++)
            {
                Destroy(pSkillsShow.transform.GetChild(zz).gameObject);
            }
        }
        
        if(cunSkills.Count > 0)
        {
            // The filter values exclude one another, so a skill is shown at most once. 0 and 12
            // show everything, 1 shows used skills, 2 shows unused skills, and 3 to 11 each match
            // one exact menpai string.
            for (int i = 0; i < cunSkills.Count; i++)
            {
                if(skillsChose.value == 0 || skillsChose.value == 12)
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 1 && cunSkills[i].isUse)
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 2 && !cunSkills[i].isUse)
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 3 && cunSkills[i].menpai == "莫愁神匠门")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 4 && cunSkills[i].menpai == "盖帮")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 5 && cunSkills[i].menpai == "吾当")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 6 && cunSkills[i].menpai == "邵林")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 7 && cunSkills[i].menpai == "塘门")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 8 && cunSkills[i].menpai == "柳家堡")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 9 && cunSkills[i].menpai == "铁齿门")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 10 && cunSkills[i].menpai == "沈家庄")
                {
                    ShowTheSkill(i);
                }
                if (skillsChose.value == 11 && cunSkills[i].menpai == "药王谷")
                {
                    ShowTheSkill(i);
                }
            }
        }
        int useNum = GetIsUseSkillNum();
        // Walks four parents up from the list container and then down to fixed child indices, so
        // changing the panel hierarchy breaks these three lines.
        pSkillsShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = "修炼数量：" + cunSkills.Count.ToString();
        // Shows the count from GetIsUseSkillNum against playerData.useSkillNum as the allowed
        // maximum.
        pSkillsShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text = "使用数量：" + useNum.ToString() + "/" + playerData.useSkillNum.ToString();
        pSkillsShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(2).GetComponent<Text>().text = bigLevelName;

        // Every row's fifth child (index 4) is expected to hold a Button; UseThisSkill is attached
        // as an extra listener on each pass.
        for(int i = 0; i < pSkillsShow.transform.childCount; i++)
        {
            pSkillsShow.transform.GetChild(i).GetChild(4).GetComponent<Button>().onClick.AddListener(UseThisSkill);
        }
    }
    /// <summary>
    /// Pushes the current forging exp, exp and money into the learn-skill panels, each reached
    /// through the same fixed parent and child path.
    /// </summary>
    public void ShowAllExpNumInLearnSkill()
    {
        showDzExp.text = "打造经验值：" + playerData.dzExp.ToString();
        showDzExp1.text = "打造经验值：" + playerData.dzExp.ToString();

        menpaiSkills_1.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        menpaiSkills_2.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        menpaiSkills_3.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        menpaiSkills_4.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        menpaiSkills_5.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        menpaiSkills_6.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        // Only the menpaiSkills_6 panel also shows money, in its child at index 6.
        menpaiSkills_6.transform.parent.parent.parent.parent.GetChild(6).GetChild(0).GetComponent<Text>().text = "当前铜钱：" + playerData.money.ToString();
        menpaiSkills_7.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
        menpaiSkills_8.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();
    }
    /// <summary>
    /// Fills the level-up panel with the current stats, a preview of the next level's stats and the
    /// requirement text for the current level.
    /// </summary>
    public void UpLevelShow()
    {
        upLevelShow.transform.GetChild(1).GetComponent<Text>().text = bigLevelName;
        // The usable-skill figure shown here is level * 3, computed only for display; the cap used
        // elsewhere is playerData.useSkillNum.
        upLevelShow.transform.GetChild(2).GetComponent<Text>().text = "当前侠客境界属性：\n【攻击力】+" + playerData.atk.ToString() + "\n【防御力】+" + playerData.def.ToString() + "\n【生命值】+" + playerData.hpMax.ToString() + "\n【速   度】 +"+ playerData.speed.ToString() + "\n【暴击率】+" + playerData.crt.ToString() + "\n\n【能使用技能】" + (playerData.level * 3).ToString() + "个";


        // The preview comes from running GetJcPros on a separate PlayerData with level + 1, so
        // playerData itself is untouched. That call also rewrites the equipment panel text from
        // the object it is given.
        playerDataNextLevel.level = playerData.level + 1;
        GetJcPros(playerDataNextLevel);

        upLevelShow.transform.GetChild(4).GetComponent<Text>().text = GetBigLevelName(playerDataNextLevel.level);
        upLevelShow.transform.GetChild(5).GetComponent<Text>().text = "下级侠客境界属性：\n【攻击力】+" + playerDataNextLevel.atk.ToString() + "\n【防御力】+" + playerDataNextLevel.def.ToString() + "\n【生命值】+" + playerDataNextLevel.hpMax.ToString() + "\n【速   度】+"+ playerDataNextLevel.speed.ToString() + "\n【暴击率】+" + playerDataNextLevel.crt.ToString() + "\n\n【能使用技能】" + (playerDataNextLevel.level * 3).ToString() + "个";

        string s = "";
        // Levels 1 and 2 count skills above level 9, level 3 counts those above 19, level 4 those
        // above 29, and levels 5 to 9 those at exactly 40. Any other level leaves s empty. The
        // counts are only displayed here and nothing is checked against them.
        switch(playerData.level)
        {
            case 0:
                s = "【历练】" + levelUpExp.ToString() + "\n当前历练：" + playerData.exp.ToString() + "\n除了历练无其他要求。";
                break;
            case 1:
                int num11 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level > 9)
                        num11++;
                }
                s = "【历练：" + levelUpExp.ToString() + "】\n当前历练：" + playerData.exp.ToString() + "\n\n【1个技能达到小成境界】\n已经达到小成境界技能数量："+num11.ToString();
                break;
            case 2:
                int num22 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level > 9)
                        num22++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【3个技能达到小成境界】\n已经达到小成境界的技能数量："+num22.ToString();
                break;
            case 3:
                int num33 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level > 19)
                        num33++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【2个技能达到大成境界】\n已经达到大成境界的技能数量："+num33.ToString();
                break;
            case 4:
                int num44 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level > 29)
                        num44++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【2个技能达到圆满境界】\n已经达到圆满境界的技能数量："+num44.ToString();
                break;
            case 5:
                int num55 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                        num55++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【2个技能达到飞仙境界】\n已经达到飞仙境界的技能数量："+num55.ToString();
                break;
            case 6:
                int num66 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                        num66++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【5个技能达到飞仙境界】\n已经达到飞仙境界的技能数量："+num66.ToString();
                break;
            case 7:
                int num77 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                        num77++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【10个技能达到飞仙境界】\n已经达到飞仙境界的技能数量："+num77.ToString();
                break;
            case 8:
                int num88 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                        num88++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【15个技能达到飞仙境界】\n已经达到飞仙境界的技能数量："+num88.ToString();
                break;
            case 9:
                int num99 = 0;
                for (int i = 0; i < cunSkills.Count; i++)
                {
                    if (cunSkills[i].level == 40)
                        num99++;
                }
                s = "【历练：" + levelUpExp.ToString() +"】\n当前历练：" + playerData.exp.ToString() + "\n\n【20个技能达到飞仙境界】\n已经达到飞仙境界的技能数量："+num99.ToString();
                break;
        }
        upLevelShow.transform.GetChild(7).GetComponent<Text>().text = s;
    }
    /// <summary>
    /// Resets the given PlayerData's base stats from scratch. The parameter shadows the playerData
    /// field, so only the passed object changes, but the equipment panel text is still written.
    /// </summary>
    public void GetJcPros(PlayerData playerData)
    {
        // One exact pname gets a larger fixed starting set; every other name gets the default one
        // below.
        if(playerData.pname == "我不是吉艾姆")
        {
            playerData.atk = 100;
            playerData.hpMax = 300;
            playerData.def = 300;
            playerData.speed = 50;
            playerData.hitRate = 120;
            playerData.crt = 50;

            playerData.evasionRate = 30;
            playerData.damageOfPosion = 0;
            playerData.beatBackRate = 0;
            playerData.damageUp = 0;
            playerData.crtUp = 2;
            playerData.wsRate = 0;
            playerData.noPosion = 0;
            playerData.jianshang = 0;
            playerData.noHitBack = 0;
            playerData.res = 0;
            playerData.getHp = 0;
        }
        else
        {
            playerData.atk = 10;
            playerData.hpMax = 40;
            playerData.def = 10;
            playerData.speed = 20;
            playerData.hitRate = 100;
            playerData.crt = 5;

            playerData.evasionRate = 10;
            playerData.damageOfPosion = 0;
            playerData.beatBackRate = 0;
            playerData.damageUp = 0;
            playerData.crtUp = 2;
            playerData.wsRate = 0;
            playerData.noPosion = 0;
            playerData.jianshang = 0;
            playerData.noHitBack = 0;
            playerData.res = 0;
            playerData.getHp = 0;
        }
        // Each level doubles hpMax, def and atk. It adds i to speed and i/2 to crt. i/2 is integer
        // division. Example at level 3: atk 10→80, speed +0+1+2 = +3,
        // crt +0+0+1 = +1.
        for (int i = 0; i < playerData.level; i++)
        {
            playerData.hpMax *= 2;
            playerData.def *= 2;
            playerData.atk *= 2;
            playerData.speed += i;
            playerData.crt += i / 2;
        }
        // Menpai bonuses are applied after the level doubling. For this menpai at level 3: evasion
        // +9, jianshang 6, atk 80 becomes -80, and poison damage is 20*3*3 = 180.
        if (playerData.menpai == "塘   门")
        {
            playerData.evasionRate += playerData.level * 3;
            playerData.noPosion = 50;
            playerData.jianshang = playerData.level * 2;
            // The negative atk is handled later in AllPros, where a total at or below zero is
            // replaced by level * 10.
            playerData.atk = -playerData.atk;
            playerData.damageOfPosion = 20 * playerData.level * playerData.level;

            equipsShow.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = "暴雨梨花";
            equipsShow.transform.parent.GetChild(5).GetChild(0).GetComponent<Text>().text = "<size=50><color=yellow>【暴雨梨花】</color></size> \n\n塘门擅长用毒，宝物属性如下：\n毒伤害： +" + playerData.damageOfPosion.ToString()
                + "\n闪避率： +" + (playerData.level * 3).ToString() + "\n减伤系数： +" + playerData.jianshang.ToString() + "\n毒抗： +" + playerData.noPosion.ToString()
                + "\n经脉逆行导致本体攻击力逆反！";
        }
        if (playerData.menpai == "盖   帮")
        {
            playerData.beatBackRate = playerData.level + 1;
            // At level 2, beatBackRate is 3, damageUp is 0.2*3 = 0.6 and noHitBack is 6.
            playerData.damageUp = 0.2f * (playerData.level + 1);
            playerData.noHitBack = playerData.level * 3;

            equipsShow.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = "碧玉杖";
            equipsShow.transform.parent.GetChild(5).GetChild(0).GetComponent<Text>().text = "<size=50><color=yellow>【碧玉杖】</color></size> \n\n盖帮擅长用罡气逼退敌人\n宝物属性如下：\n击退概率： +" + playerData.beatBackRate.ToString() + "\n伤害增幅： +" + playerData.damageUp.ToString()
                 + "\n击退抵抗： +" + playerData.noHitBack.ToString();

        }
        if (playerData.menpai == "吾   当")
        {
            // crtUp keeps the base 2 and adds 0.15 per (level + 1), so level 1 gives 2.3. The
            // panel shows only the added 0.3.
            playerData.crtUp = 2 + 0.15f * (playerData.level + 1);
            playerData.res = playerData.level * 3;

            equipsShow.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = "归墟拂尘";
            equipsShow.transform.parent.GetChild(5).GetChild(0).GetComponent<Text>().text = "<size=50><color=yellow>【归墟拂尘】</color></size> \n\n吾当武学威力无比\n宝物属性如下：\n暴击倍率： +" + (0.15f * (playerData.level + 1)).ToString() + "\n抗爆： +" + playerData.res.ToString()
                 ;
        }
        if (playerData.menpai == "绍   林" )
        {
            // At level 0, wsRate is 1.5 and getHp is 0; each further level adds 1.5 and 1.
            playerData.wsRate = 1.5f * (playerData.level + 1);
            playerData.getHp = playerData.level;

            equipsShow.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = "兽骨木鱼";
            equipsShow.transform.parent.GetChild(5).GetChild(0).GetComponent<Text>().text = "<size=50><color=yellow>【兽骨木鱼】</color></size> \n\n邵林擅长透过事物表象看到其本质\n宝物属性如下：\n无视防御概率： +" + playerData.wsRate.ToString() + "\n吸血： +" + playerData.getHp.ToString()
                ;
        }
        // Only the exact string "无" resets the panel text. A menpai matching none of these
        // branches leaves the panel as it was.
        if(playerData.menpai == "无")
        {
            equipsShow.transform.GetChild(6).GetChild(0).GetComponent<Text>().text = "无";
            equipsShow.transform.parent.GetChild(5).GetChild(0).GetComponent<Text>().text = "<size=43><color=green>加入门派才能获得门派宝物。\n赶紧找个心仪的门派加入吧！\n\n【离开门派，宝物自动收回】</color></size>"
            ;
        }
    }//获取基本属性
    /// <summary>
    /// Snapshots base stats into proNumsOfPlayerJc in a fixed order: speed 0, hpMax 1, atk 2, def
    /// 3, … hitRange 8, … jianshang 17, priceUp 18, dropUp 19, expUp 20, … noPosion 23, noFanTan
    /// 24, noRecoverRate 25. Every other 26-slot list uses these same indices.
    /// </summary>
    public void PlayerJcPro()
    {
        // Cleared first so repeated calls keep exactly 26 entries instead of appending.
        proNumsOfPlayerJc.Clear();

        proNumsOfPlayerJc.Add(playerData.speed);
        proNumsOfPlayerJc.Add(playerData.hpMax);
        proNumsOfPlayerJc.Add(playerData.atk);
        proNumsOfPlayerJc.Add(playerData.def);
        proNumsOfPlayerJc.Add(playerData.hitRate);
        proNumsOfPlayerJc.Add(playerData.crt);
        proNumsOfPlayerJc.Add(playerData.evasionRate);
        proNumsOfPlayerJc.Add(playerData.res);
        proNumsOfPlayerJc.Add(playerData.hitRange);
        proNumsOfPlayerJc.Add(playerData.damageUp);
        proNumsOfPlayerJc.Add(playerData.beatBackRate);
        proNumsOfPlayerJc.Add(playerData.wsRate);
        proNumsOfPlayerJc.Add(playerData.damageOfPosion);
        proNumsOfPlayerJc.Add(playerData.getHp);
        proNumsOfPlayerJc.Add(playerData.recover);
        proNumsOfPlayerJc.Add(playerData.crtUp);
        proNumsOfPlayerJc.Add(playerData.fanTan);
        proNumsOfPlayerJc.Add(playerData.jianshang);
        proNumsOfPlayerJc.Add(playerData.priceUp);
        proNumsOfPlayerJc.Add(playerData.dropUp);
        proNumsOfPlayerJc.Add(playerData.expUp);
        proNumsOfPlayerJc.Add(playerData.hitBackTime);
        proNumsOfPlayerJc.Add(playerData.noHitBack);
        proNumsOfPlayerJc.Add(playerData.noPosion);
        proNumsOfPlayerJc.Add(playerData.noFanTan);
        proNumsOfPlayerJc.Add(playerData.noRecoverRate);
    }//初始化基本属性
    /// <summary>
    /// Sums property bonuses from every used skill into 26 slots by kind index, and sets pdRate
    /// from the first used attack skill.
    /// </summary>
    public void ProUpBySkills()
    {
        proNumsOfSkills.Clear();
        // Pre-filled with zeros so the switch below can add by index. Kinds outside 0 to 25 match
        // no case and are dropped.
        for (int i = 0; i < 26; i++)
        {
            proNumsOfSkills.Add(0);
        }

        for (int i = 0; i < cunSkills.Count; i++)
        {
            if (cunSkills[i].isUse)
            {
                // skillProKinds and skillProNums are parallel lists, so entry j of one pairs with
                // entry j of the other.
                for (int j = 0; j < cunSkills[i].skillProKinds.Count; j++)
                {
                    switch (cunSkills[i].skillProKinds[j])
                    {
                        case 0:
                            proNumsOfSkills[0] += cunSkills[i].skillProNums[j];
                            break;
                        case 1:
                            proNumsOfSkills[1] += cunSkills[i].skillProNums[j];
                            break;
                        case 2:
                            proNumsOfSkills[2] += cunSkills[i].skillProNums[j];
                            break;
                        case 3:
                            proNumsOfSkills[3] += cunSkills[i].skillProNums[j];
                            break;
                        case 4:
                            proNumsOfSkills[4] += cunSkills[i].skillProNums[j];
                            break;
                        case 5:
                            proNumsOfSkills[5] += cunSkills[i].skillProNums[j];
                            break;
                        case 6:
                            proNumsOfSkills[6] += cunSkills[i].skillProNums[j];
                            break;
                        case 7:
                            proNumsOfSkills[7] += cunSkills[i].skillProNums[j];
                            break;
                        case 8:
                            proNumsOfSkills[8] += cunSkills[i].skillProNums[j];
                            break;
                        case 9:
                            proNumsOfSkills[9] += cunSkills[i].skillProNums[j];
                            break;
                        case 10:
                            proNumsOfSkills[10] += cunSkills[i].skillProNums[j];
                            break;
                        case 11:
                            proNumsOfSkills[11] += cunSkills[i].skillProNums[j];
                            break;
                        case 12:
                            proNumsOfSkills[12] += cunSkills[i].skillProNums[j];
                            break;
                        case 13:
                            proNumsOfSkills[13] += cunSkills[i].skillProNums[j];
                            break;
                        case 14:
                            proNumsOfSkills[14] += cunSkills[i].skillProNums[j];
                            break;
                        case 15:
                            proNumsOfSkills[15] += cunSkills[i].skillProNums[j];
                            break;
                        case 16:
                            proNumsOfSkills[16] += cunSkills[i].skillProNums[j];
                            break;
                        case 17:
                            proNumsOfSkills[17] += cunSkills[i].skillProNums[j];
                            break;
                        case 18:
                            proNumsOfSkills[18] += cunSkills[i].skillProNums[j];
                            break;
                        case 19:
                            proNumsOfSkills[19] += cunSkills[i].skillProNums[j];
                            break;
                        case 20:
                            proNumsOfSkills[20] += cunSkills[i].skillProNums[j];
                            break;
                        case 21:
                            proNumsOfSkills[21] += cunSkills[i].skillProNums[j];
                            break;
                        case 22:
                            proNumsOfSkills[22] += cunSkills[i].skillProNums[j];
                            break;
                        case 23:
                            proNumsOfSkills[23] += cunSkills[i].skillProNums[j];
                            break;
                        case 24:
                            proNumsOfSkills[24] += cunSkills[i].skillProNums[j];
                            break;
                        case 25:
                            proNumsOfSkills[25] += cunSkills[i].skillProNums[j];
                            break;
                    }
                }
            }
        }

        int id = 0;
        // Only the first skill in cunSkills that is both an attack skill and used counts; with
        // none, id stays 0 and the else branch applies.
        for (int i = 0; i < cunSkills.Count; i++)
        {
            if (cunSkills[i].isAtkSkill)
            {
                if (cunSkills[i].isUse)
                {
                    id = cunSkills[i].id;
                    break;
                }
            }
        }
        // Ids 36 to 38 raise pdRate to 90 and set isTmAtkSkill; any other id gives 30.
        if (id > 35 && id < 39)
        {
            playerData.pdRate = 90;
            isTmAtkSkill = true;
        }
        else
        {
            playerData.pdRate = 30;
            isTmAtkSkill = false;
        }
    }
    //获取所穿装备的属性加成，数值与装备栏显示的相同
    public void GetProOfEquips()
    {
        // Rebuilt as 26 zeros each time, so the index written below must lie between 0 and 25.
        proNumsOfEquips.Clear();
        for (int i = 0; i < 26; i++)
        {
            proNumsOfEquips.Add(0);
        }
        for (int i = 0; i < playerData.equips.Length; i++)
        {
            if (playerData.equips[i] != null)
            {
                // Each equip's value is scaled by 1 plus the enhancement bonus plus 0.25 per
                // grade, then floored. Example: itemProNum 100, equipsQh 7 (0.75) and grade 2
                // (0.5) give floor(100 * 2.25) = 225. equips, equipsQh and equipsGrade are read as
                // parallel arrays by slot.
                proNumsOfEquips[playerData.equips[i].itemProKind] += Mathf.Floor(playerData.equips[i].itemProNum * (1 + GetQhUp(playerData.equipsQh[i]) + playerData.equipsGrade[i] * 0.25f));
            }
        }
    }
    //五行属性加持，尚无五行对应的属性表，不加任何属性
    public void WuxingPro()
    {
        // Clearing both lists leaves the wuxing loop in AllPros with nothing to add.
        wuxingProKinds.Clear();
        wuxingProNums.Clear();
    }
    /// <summary>
    /// Maps an enhancement level to a multiplier bonus. Levels 1 to 6 give 0.1 each, 7 gives 0.75,
    /// 8 gives 0.9, 9 gives 1.1 and 10 gives 1.5. Zero, negative and above-10 levels give 0.
    /// </summary>
    public float GetQhUp(int level)
    {
        float v = 0;
        if(level <= 0)
        {
            v = 0;
        }
        else if(level < 7)
        {
            v = level * 0.1f;
        }
        else if(level == 7)
        {
            v = 0.75f;
        }
        else if(level == 8)
        {
            v = 0.9f;
        }
        else if(level == 9)
        {
            v = 1.1f;
        }
        else if(level == 10)
        {
            v = 1.5f;
        }
        return v;
    }
    public void AllPros()
    {
        // Cleared before rebuilding, since the loop below appends one entry per index.
        playerData.ProNums.Clear();

        // ProUpBySkills, PlayerJcPro (after GetJcPros) and GetProOfEquips fill the three lists
        // that the loop below reads at the same indices.
        ProUpBySkills();

        // Runs before PlayerJcPro so the snapshot reflects current level and menpai rather than
        // values left over from an earlier call.
        GetJcPros(playerData);

        PlayerJcPro();

        GetProOfEquips();

        WuxingPro();
        
        for (int i = 0; i < 26; i++)
        {
            playerData.ProNums.Add(0);

            // hitRange (index 8) is not summed: a nonzero skill value replaces the base, and equip
            // values are ignored for this slot.
            if (i == 8 )
            {
                if (proNumsOfSkills[i] == 0)
                    playerData.ProNums[i] = proNumsOfPlayerJc[i];
                else
                    playerData.ProNums[i] = proNumsOfSkills[i];
            }
            else
            {
                playerData.ProNums[i] = proNumsOfSkills[i] + proNumsOfPlayerJc[i] + proNumsOfEquips[i];

                // Every other total is clamped at 0. For the negated atk above, -80 with no
                // bonuses becomes 0 here and then level * 10 below.
                if (playerData.ProNums[i] < 0)
                {
                    playerData.ProNums[i] = 0;
                }
            }
        }

        // Wuxing bonuses are added after the zero clamp, so they could push a slot negative. They
        // are also added before the caps below.
        for(int i = 0;i < wuxingProKinds.Count; i++)
        {
            playerData.ProNums[wuxingProKinds[i]] += wuxingProNums[i];
        }//五行属性加持

        // atk has a floor of level * 10 whenever the merged value is 0 or less; at level 0 it
        // stays 0.
        if (playerData.ProNums[2] <= 0)
        {
            playerData.ProNums[2] = playerData.level * 10;
        }

        // jianshang (index 17) is capped at 90, and noPosion and noFanTan (23 and 24) at 95.
        if(playerData.ProNums[17] > 90)
        {
            playerData.ProNums[17] = 90;
        }
        if(playerData.ProNums[23] > 95)
        {
            playerData.ProNums[23] = 95;
        }
        if(playerData.ProNums[24] > 95)
        {
            playerData.ProNums[24] = 95;
        }
    }
    /// <summary>
    /// Maps levels 0 to 9 to their rank names; any other level returns an empty string.
    /// </summary>
    public string GetBigLevelName(int level)
    {
        string s = "";
        switch (level)
        {
            case 0:
                s = "江湖小白";
                break;
            case 1:
                s = "米侠";
                break;
            case 2:
                s = "少侠";
                break;
            case 3:
                s = "大侠";
                break;
            case 4:
                s = "豪侠";
                break;
            case 5:
                s = "宗师";
                break;
            case 6:
                s = "大宗师";
                break;
            case 7:
                s = "武尊";
                break;
            case 8:
                s = "武圣";
                break;
            case 9:
                s = "武皇";
                break;
        }

        return s;
    }
    /// <summary>
    /// Recomputes everything through AllPros before drawing, so the lists read below are current.
    /// </summary>
    public void ShowProperty()
    {
        AllPros();
        panelProperty.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = bigLevelName;
        panelProperty.transform.GetChild(1).GetChild(1).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
        for (int i = 0; i < 26; i++)
        {
            // Rows start at child index 2, after the rank and exp rows. Each row shows the merged
            // total plus the base, skill and equip parts. For hitRange, or any clamped slot, the
            // parts do not add up to the total.
            panelProperty.transform.GetChild(i + 2).GetChild(1).GetComponent<Text>().text = playerData.ProNums[i].ToString() + "    (人：" + proNumsOfPlayerJc[i] + ",技："+proNumsOfSkills[i]+",装："+proNumsOfEquips[i]+")";
        }
    }
    /// <summary>
    /// Scans getinTimes for any entry larger than the one after it. [5, 9, 7] trips at 9 &gt; 7; an
    /// empty or single-entry list never trips. A hit opens showOutGet with a fixed message and
    /// increments changeTimeNum.
    /// </summary>
    public void Zuobi()
    {
        bool zuobi = false;
        if(playerData.getinTimes.Count > 1)
        {
            for (int i = 0; i < playerData.getinTimes.Count - 1; i++)
            {
                if (playerData.getinTimes[i] > playerData.getinTimes[i+1])
                {
                    zuobi = true;
                    break;
                }
            }
        }
        if (zuobi)
        {
            showOutGet.SetActive(true);
            showOutGet.transform.GetChild(0).GetComponent<Text>().text = "===检测到作弊行为===" + "\n\n\n【永夜即将来临】" + "\n【Dark Forever】";
            playerData.changeTimeNum += 1;
        }
    }
    /// <summary>
    /// Compares the canNotPlay input field against a fixed string. A match clears getinTimes,
    /// zeroes changeTimeNum and hides the panel; anything else shows the panel's third child.
    /// </summary>
    public void Iamsorry()
    {
        if (canNotPlay.transform.GetChild(1).GetComponent<InputField>().text == "110119120jiujiuwoba")
        {
            playerData.getinTimes.Clear();
            playerData.changeTimeNum = 0;
            canNotPlay.SetActive(false);
        }
        else
        {
            canNotPlay.transform.GetChild(2).gameObject.SetActive(true);
        }
    }

    void Quit()
    {
        // .NET ticks minus the ticks at 1970-01-01, divided by 10^7, give Unix seconds. The stamp
        // is set before SaveGame so it is stored with the save.
        playerData.leaveTimeSecond = (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
        SaveGame();
        // Loads the scene at build index 1 after the save has been written.
        SceneManager.LoadScene(1);
    }
    public void SaveGame()
    {
        SaveManager saveManager = new SaveManager();
        // Skills are mirrored into three parallel lists (skill, level, used flag). When cunSkills
        // is empty the previously stored lists are left as they were rather than cleared.
        if (cunSkills.Count > 0)
        {
            playerData.skills.Clear();
            playerData.skillLevels.Clear();
            playerData.skillUse.Clear();
            for (int i = 0; i < cunSkills.Count; i++)
            {
                playerData.skills.Add(cunSkills[i]);
                playerData.skillLevels.Add(cunSkills[i].level);
                playerData.skillUse.Add(cunSkills[i].isUse);
            }
        }
        saveManager.SaveGame(playerData);
    }
    /// <summary>
    /// Turns the seconds since the stored leave time into exp, money and items. It reads ProNums,
    /// so AllPros must have filled it first.
    /// </summary>
    public void OutGameGet()
    {
        long nowTime = (System.DateTime.Now.ToUniversalTime().Ticks - 621355968000000000L) / 10000000;
        // A zero stamp, as after a previous run of this method, makes the interval 0, so nothing
        // is earned twice.
        if (playerData.leaveTimeSecond == 0)
        {
            playerData.leaveTimeSecond = nowTime;
        }
        long jiange = nowTime - playerData.leaveTimeSecond;

        // A negative interval means the clock is earlier than the stored stamp. It gets the same
        // message and changeTimeNum increment as Zuobi, and no rewards.
        if (jiange < 0)
        {
            showOutGet.SetActive(true);
            showOutGet.transform.GetChild(0).GetComponent<Text>().text = "===检测到作弊行为===" + "\n\n\n【永夜即将来临】" + "\n【Dark Forever】";
            playerData.changeTimeNum += 1;
        }
        else
        {
            // Indices 20, 18 and 19 are expUp, priceUp and dropUp in the PlayerJcPro order, used
            // as percentage boosts.
            float exprate = 1 + playerData.ProNums[20] / 100;
            float moneyrate = 1 + playerData.ProNums[18] / 100;
            float wprate = 1 + playerData.ProNums[19] / 100;

            // The breakdown uses the full interval: 90061 seconds gives 1 day, 1 hour, 1 minute
            // and 1 second.
            int day1 = (int)Mathf.Floor(jiange / 86400);
            int hour1 = (int)Mathf.Floor(jiange % 86400 / 3600);
            int mi1 = (int)Mathf.Floor(jiange % 86400 % 3600 / 60);
            int s1 = (int)Mathf.Floor(jiange % 86400 % 3600 % 60);

            // The cap of 36000 seconds (10 hours) is applied after the breakdown, so the displayed
            // time can exceed what is paid out.
            if (jiange > 36000)
            {
                jiange = 36000;
            }

            // At level 0 with all rates at 1, a capped interval gives exp 5*1*36000 = 180000,
            // money 36000 and 36000/300 = 120 items.
            int exp = (int)(5 * (playerData.level + 1) * jiange * exprate);
            int money = (int)((playerData.level + 1) * jiange * moneyrate);
            int wp = (int)Mathf.Floor(wprate * jiange / 300);

            showOutGet.SetActive(true);
            showOutGet.transform.GetChild(0).GetComponent<Text>().text =
                "==您已经离线："+day1+"天"+hour1+"小时"+mi1+"分钟"+s1+"秒=="+ "\n【离线收益最长时间为10个小时】" + "\n【每5分钟出一件装备或者材料】" + "\n\n";
            showOutGet.transform.GetChild(0).GetComponent<Text>().text += "获得历练：" + exp + "\n获得铜钱：" + money
                + "\n获得道具数量：" + wp+ "\n【装备和材料去背包查看】";
            playerData.money += money;

            playerData.exp += exp;
            // Item creation is handed to LeaveTimeGetEquips with the computed count.
            LeaveTimeGetEquips(wp);

            moneyShow.text = playerData.money.ToString();
            playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
            // The exp bar is set to exp divided by levelUpExp in float. With levelUpExp at 0 this
            // divides by zero.
            playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
        }

        playerData.leaveTimeSecond = 0;//防止作弊，强制等下次存档读取到离线收益
    }
}
