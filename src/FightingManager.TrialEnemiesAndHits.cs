/*
 * Sets up and resolves the fights in the special zones. RefreshJyEnemy clears the last fight's UI
 * rows and player status, then refreshes the player panel. It then picks a drop table and builds
 * three enemies for the zone chosen by isWxzt, isJbg or isMrx and the sub-type tN; their stats
 * grow geometrically with the level index cN. PAtk and EAtk only roll per-attack flags (hit, crit,
 * combo, reflect, no-recover) by comparing Random.Range(0, 100) with rate differences; they
 * compute no damage. DropSomething rolls each drop slot of an enemy and adds the winners to
 * isDropItems, and the two toggles flip autoLevelUp and notStop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class FightingManager : MonoBehaviour
{
    /// <summary>
    /// 刷新敌人，玩家单人回合题难度动态增加
    /// </summary>
    public void RefreshJyEnemy()
    {
        ///重置并删除场上
        #region
        //删除血条对应的Text
        if (enemyJyPanel.transform.childCount > 0)
        {
            // Destroy only removes objects at the end of the frame, so childCount stays the same
            // during the loop and GetChild(i) reaches every child. The enemy rows made at the end
            // of this method are parented under enemyJyPanel, so this loop is what clears the
            // previous fight's rows.
            for (int i = 0; i < enemyJyPanel.transform.childCount; i++)
            {
                Destroy(enemyJyPanel.transform.GetChild(i).gameObject);
            }
        }
        if (enemyPanel.transform.childCount > 0)
        {
            for (int i = 0; i < enemyPanel.transform.childCount; i++)
            {
                Destroy(enemyPanel.transform.GetChild(i).gameObject);
            }
        }
        //重置判定
        isWin = false;
        // Clearing isNoRecover goes together with hiding child 5 on both player panels, the
        // indicator that EAtk turns on, so the flag and the icon stay in step.
        playerData.isNoRecover = false;

        //玩家禁疗显示第二个
        playertext.transform.GetChild(5).gameObject.SetActive(false);
        playertextJy.transform.GetChild(5).gameObject.SetActive(false);
        //根除中毒debuff
        playerData.posionN = 0; playerData.posionL = 0;playerData.posionT = 0;
        // Child 4 on both panels is hidden together with the poison counters being zeroed, so no
        // poison indicator survives into the new fight.
        playertext.transform.GetChild(4).gameObject.SetActive(false);
        playertextJy.transform.GetChild(4).gameObject.SetActive(false);
        //等级操作，计算
        KuileiToFight();//升级升阶
        // hp is set after KuileiToFight, so it takes ProNums[1] as that call leaves it; the health
        // slider below is therefore set straight to 1 (full) and the text shows hp/ProNums[1] as
        // equal values.
        playerData.hp = playerData.ProNums[1];

        // 更新文字
        // 获取玩家文本信息number3---经验文本
        playertextJy.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp.ToString() + "/" + levelUpExp.ToString();
        // 获取玩家文本信息number3---经验进度条
        playertextJy.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
        // 获取玩家文本信息number6---玩家区间文本
        playertextJy.transform.GetChild(6).GetComponent<Text>().text = playerData.pname+ "【" + bigLevelName + "】";
        // 获取玩家文本信息number0---血量条更新
        playertextJy.transform.GetChild(0).GetComponent<Slider>().value = 1f;
        // 获取玩家文本信息number1---血量文本
        playertextJy.transform.GetChild(1).GetComponent<Text>().text = playerData.hp.ToString() + "/" + playerData.ProNums[1].ToString();
        // 获取玩家文本信息number2---怒气更新
        playertextJy.transform.GetChild(2).GetComponent<Slider>().value = 0f;


        #endregion
        ///重置参数
        fightTurn = 1;//计数器
        // enemysExp starts at zero because the spawn loop at the end adds each new enemy's exp
        // onto it, giving the total experience of the fight.
        enemysExp = 0;
                //战斗参数设置
        #region
        // 战斗信息更新
        fightingInforJy.text = "<color=blue>============战斗即将开始============</color>";
        #endregion



        //敌人数据
        enemyDatas.Clear();//敌人数据列表
        ///场上敌人数
        enemys.Clear();//敌人Text列表
        // Every special zone always fields three enemies. enemyNamePrefixes is indexed by j below, so it
        // needs at least eNum entries.
        eNum = 3;
        // eNumNow starts equal to eNum, so at the start of a fight the count of enemies still
        // standing matches the count spawned.
        eNumNow = eNum;
        ///敌人盘数据
        List<EnemyData> enemysData = new List<EnemyData>();

        #region 特殊区敌人蜀山组
        ///特殊区
        if (isWxzt)
        {
            // Each level cN from 0 to 8 takes six consecutive items starting at 7*cN and repeats
            // the sixth as the seventh entry. For example, cN = 2 gives items 14 to 19 with 19
            // twice. A cN outside 0 to 8 matches no case and leaves dropItems as it was.
            switch (cN)
            {
                case 0:
                    dropItems = new Item[] {
                    allItems.items[0],allItems.items[1],allItems.items[2],allItems.items[3],
                    allItems.items[4],allItems.items[5],allItems.items[5]
                    }; break;
                case 1:
                    dropItems = new Item[] {
                    allItems.items[7],allItems.items[8],allItems.items[9],allItems.items[10],
                    allItems.items[11],allItems.items[12],allItems.items[12]
                    }; break;
                case 2:
                    dropItems = new Item[] {
                    allItems.items[14],allItems.items[15],allItems.items[16],allItems.items[17],
                    allItems.items[18],allItems.items[19],allItems.items[19]
                    }; break;
                case 3:
                    dropItems = new Item[] {
                    allItems.items[21],allItems.items[22],allItems.items[23],allItems.items[24],
                    allItems.items[25],allItems.items[26],allItems.items[26]
                    }; break;
                case 4:
                    dropItems = new Item[] {
                    allItems.items[28],allItems.items[29],allItems.items[30],allItems.items[31],
                    allItems.items[32],allItems.items[33],allItems.items[33]
                    }; break;
                case 5:
                    dropItems = new Item[] {
                    allItems.items[35],allItems.items[36],allItems.items[37],allItems.items[38],
                    allItems.items[39],allItems.items[40],allItems.items[40]
                    }; break;
                case 6:
                    dropItems = new Item[] {
                    allItems.items[42],allItems.items[43],allItems.items[44],allItems.items[45],
                    allItems.items[46],allItems.items[47],allItems.items[47]
                    }; break;
                case 7:
                    dropItems = new Item[] {
                    allItems.items[49],allItems.items[50],allItems.items[51],allItems.items[52],
                    allItems.items[53],allItems.items[54],allItems.items[54]
                    }; break;
                case 8:
                    dropItems = new Item[] {
                    allItems.items[56],allItems.items[57],allItems.items[58],allItems.items[59],
                    allItems.items[60],allItems.items[61],allItems.items[61]
                    }; break;
            }
            //五行妖塔1
            if (tN == 0)
            {
                // All eNum enemies get identical stats; only the name prefix taken from
                // enemyNamePrefixes[j] differs between them.
                for (int j = 0; j < eNum; j++)
                {
                    EnemyData enemy1 = new EnemyData();
                    enemy1.eTime = 0;
                    float hpUp = 2.7f, atkUp = 2.5f, defUp = 2.3f;
                    enemy1.hp = 35; enemy1.atk = 23; enemy1.def = 12;//血攻防基础值
                    // Each stat is multiplied by its growth factor once per level. For example, at
                    // cN = 2: hp 35*2.7*2.7 = 255.15, atk 23*2.5*2.5 = 143.75 and def 12*2.3*2.3 =
                    // 63.48, which the floor below turns into 255, 143 and 63. At cN = 0 the loop
                    // doesn't run and the base values stand.
                    for (int i = 0; i < cN; i++)
                    {
                        enemy1.hp *= hpUp; enemy1.atk *= atkUp; enemy1.def *= defUp;

                    }
                    // Flooring only after the loop keeps the fractions from every multiplication
                    // instead of truncating at each level.
                    enemy1.hp = Mathf.Floor(enemy1.hp); enemy1.atk = Mathf.Floor(enemy1.atk); enemy1.def = Mathf.Floor(enemy1.def);


                    // hpMax is taken from the floored hp, so the enemy starts at full health and
                    // the row's slider value of 1 matches.
                    enemy1.hpMax = enemy1.hp;
                    enemy1.speed = 25 + cN * 6; enemy1.crt = 30 + cN * 5; enemy1.exp = 100 + cN * 50;
                    // eAtkTime is length divided by speed, so a faster enemy attacks at shorter
                    // intervals. At cN = 0 speed is 25, and at cN = 8 it is 73, which makes the
                    // interval about a third as long.
                    enemy1.eAtkTime = length / enemy1.speed;
                    enemy1.crtUp = 2.5f + 0.5f * (cN);
                    enemy1.evasionRate = 15 + cN;//闪避率加成
                    enemy1.hitRate = 110 + cN * 4;//命中率加成
                    enemy1.getHp = 10 + cN * 6;
                    enemy1.noHitBack = 10 + cN * 4;
                    enemy1.ename = "金之守卫Lv" + (cN + 1) + "【" + (enemyNamePrefixes[j]) + "】";
                    enemy1.hitRange = 2;
                    enemy1.noRecoverRate = cN;
                    enemy1.GetDrops(dropItems);
                    // The seven rates line up with the seven entries of dropItems. Only the first
                    // five are lowered by 4 per level, for example to 68 at cN = 8. The last two
                    // stay at 100, which DropSomething reads against a roll of 0 to 999 in these
                    // zones, a 10% chance before the player's bonus.
                    enemy1.dropRates = new float[] { 100, 100, 100, 100, 100, 100, 100 };
                    for (int i = 0; i < 5; i++)
                    {
                        enemy1.dropRates[i] = 100 - cN * 4;
                    }
                    enemysData.Add(enemy1);
                }
            }
            //五行妖塔2
            if (tN == 1)
            {
                for (int j = 0; j < eNum; j++)
                {
                    EnemyData enemy1 = new EnemyData();
                    enemy1.eTime = 0;
                    float hpUp = 2.7f, atkUp = 2.5f, defUp = 2.3f;
                    // Unlike the first guardian, poison damage and recover also start non-zero and
                    // grow by hpUp each level. For example, recover 3 becomes 3*2.7 = 8.1 and
                    // floors to 8 at cN = 1.
                    enemy1.hp = 45; enemy1.atk = 18; enemy1.def = 15; enemy1.damageOfPosion = 2; enemy1.recover = 3;
                    enemy1.pdRate = 80;
                    for (int i = 0; i < cN; i++)
                    {
                        enemy1.hp *= hpUp; enemy1.atk *= atkUp; enemy1.def *= defUp; enemy1.damageOfPosion *= hpUp; enemy1.recover *= hpUp;

                    }
                    enemy1.hp = Mathf.Floor(enemy1.hp); enemy1.atk = Mathf.Floor(enemy1.atk); enemy1.def = Mathf.Floor(enemy1.def);
                    enemy1.damageOfPosion = Mathf.Floor(enemy1.damageOfPosion); enemy1.recover = Mathf.Floor(enemy1.recover);

                    enemy1.hpMax = enemy1.hp;
                    enemy1.speed = 25 + cN * 5; enemy1.crt = 30 + cN * 2; enemy1.exp = 100 + cN * 50;
                    enemy1.eAtkTime = length / enemy1.speed;
                    enemy1.crtUp = 2.2f + 0.2f * (cN);
                    enemy1.evasionRate = 15 + cN;//闪避率加成
                    enemy1.hitRate = 110 + cN;//命中率加成
                    enemy1.noHitBack = 10 + cN;
                    enemy1.noPosion = 90;
                    enemy1.noFanTan = 30;
                    enemy1.ename = "木之守卫Lv" + (cN + 1) + "【" + (enemyNamePrefixes[j]) + "】";
                    enemy1.hitRange = 1;
                    // Mathf.Floor(cN / 2) gives 0 at cN = 0 and 1, so at those levels EAtk's
                    // no-recover roll (Random.Range(0, 100) < 0) never succeeds. At cN = 3 the
                    // rate is 1.
                    enemy1.noRecoverRate = Mathf.Floor(cN / 2);
                    enemy1.GetDrops(dropItems);
                    enemy1.dropRates = new float[] { 100, 100, 100, 100, 100, 100, 100 };
                    for (int i = 0; i < 5; i++)
                    {
                        enemy1.dropRates[i] = 100 - cN * 4;
                    }
                    enemysData.Add(enemy1);
                }
            }
            //五行妖塔3
            if (tN == 2)
            {
                for (int j = 0; j < eNum; j++)
                {
                    EnemyData enemy1 = new EnemyData();
                    enemy1.eTime = 0;
                    float hpUp = 2.7f, atkUp = 2.5f, defUp = 2.3f;
                    // Poison damage and recover start at 0, so the growth loop leaves them 0 and
                    // only hp, atk and def actually scale.
                    enemy1.hp = 52; enemy1.atk = 10; enemy1.def = 10; enemy1.damageOfPosion = 0; enemy1.recover = 0;
                    for (int i = 0; i < cN; i++)
                    {
                        enemy1.hp *= hpUp; enemy1.atk *= atkUp; enemy1.def *= defUp; enemy1.damageOfPosion *= hpUp; enemy1.recover *= hpUp;

                    }
                    enemy1.hp = Mathf.Floor(enemy1.hp); enemy1.atk = Mathf.Floor(enemy1.atk); enemy1.def = Mathf.Floor(enemy1.def);
                    enemy1.damageOfPosion = Mathf.Floor(enemy1.damageOfPosion); enemy1.recover = Mathf.Floor(enemy1.recover);

                    enemy1.hpMax = enemy1.hp;
                    enemy1.speed = 25 + cN * 5; enemy1.crt = 30 + cN * 2; enemy1.exp = 100 + cN * 50;
                    enemy1.eAtkTime = length / enemy1.speed;
                    enemy1.crtUp = 2.2f + 0.2f * (cN);
                    enemy1.evasionRate = 15 + cN;//闪避率加成
                    enemy1.hitRate = 110 + cN;//命中率加成
                    // This guardian's damage bonus, reflect-attack chance and fanTan grow linearly
                    // with cN + 1 rather than geometrically. For example, at cN = 4 damageUp is
                    // 1.0, beatBackRate is 40 and fanTan is 100.
                    enemy1.damageUp = 0.2f * (cN + 1);
                    enemy1.beatBackRate = 8 * (cN + 1);
                    enemy1.hitBackTime = 2f;
                    enemy1.fanTan = 20 * (cN + 1);
                    enemy1.noHitBack = 10 + cN;
                    enemy1.noPosion = 20;
                    // noFanTan 99 is the highest value given to any guardian in this method.
                    enemy1.noFanTan = 99;
                    enemy1.ename = "水之守卫Lv" + (cN + 1) + "【" + (enemyNamePrefixes[j]) + "】";
                    enemy1.hitRange = 2;
                    enemy1.GetDrops(dropItems);
                    enemy1.dropRates = new float[] { 100, 100, 100, 100, 100, 100, 100 };
                    for (int i = 0; i < 5; i++)
                    {
                        enemy1.dropRates[i] = 100 - cN * 4;
                    }
                    enemysData.Add(enemy1);
                }
            }
            //五行妖塔4
            if (tN == 3)
            {
                for (int j = 0; j < eNum; j++)
                {
                    EnemyData enemy1 = new EnemyData();
                    enemy1.eTime = 0;
                    float hpUp = 2.7f, atkUp = 2.5f, defUp = 2.3f;
                    enemy1.hp = 35; enemy1.atk = 15; enemy1.def = 15; enemy1.damageOfPosion = 0; enemy1.recover = 0;
                    for (int i = 0; i < cN; i++)
                    {
                        enemy1.hp *= hpUp; enemy1.atk *= atkUp; enemy1.def *= defUp; enemy1.damageOfPosion *= hpUp; enemy1.recover *= hpUp;

                    }
                    enemy1.hp = Mathf.Floor(enemy1.hp); enemy1.atk = Mathf.Floor(enemy1.atk); enemy1.def = Mathf.Floor(enemy1.def);
                    enemy1.damageOfPosion = Mathf.Floor(enemy1.damageOfPosion); enemy1.recover = Mathf.Floor(enemy1.recover);

                    enemy1.hpMax = enemy1.hp;
                    // The fire guardian's speed grows by 12 per level against 5 or 6 for the others, so
                    // it attacks much more often: at cN = 8 its speed is 136 versus 65 or 73.
                    enemy1.speed = 40 + cN * 12; enemy1.crt = 30 + cN * 2; enemy1.exp = 100 + cN * 50;
                    enemy1.eAtkTime = length / enemy1.speed;
                    enemy1.crtUp = 2.2f + 0.2f * (cN);
                    // Evasion grows by 7 per level, against 1 for the other guardians, and it is
                    // subtracted from the player's hit chance in PAtk. At cN = 8 it is 76, so a
                    // player hit rate of 110 leaves a 34% chance to hit.
                    enemy1.evasionRate = 20 + cN * 7;//闪避率加成
                    enemy1.hitRate = 110 + cN;//命中率加成
                    // These are set to 0 explicitly rather than left to whatever default EnemyData
                    // gives them.
                    enemy1.damageUp = 0f;
                    enemy1.beatBackRate = 0f;
                    enemy1.fanTan = 0f;
                    enemy1.res = 10 + cN * 5;
                    enemy1.noHitBack = 10 + cN;
                    enemy1.noPosion = 80;
                    enemy1.noFanTan = 90;
                    enemy1.ename = "火之守卫Lv" + (cN + 1) + "【" + (enemyNamePrefixes[j]) + "】";
                    enemy1.hitRange = 1;
                    enemy1.noRecoverRate = Mathf.Floor(cN / 2);
                    enemy1.GetDrops(dropItems);
                    enemy1.dropRates = new float[] { 100, 100, 100, 100, 100, 100, 100 };
                    for (int i = 0; i < 5; i++)
                    {
                        enemy1.dropRates[i] = 100 - cN * 4;
                    }
                    enemysData.Add(enemy1);
                }
            }
            //五行妖塔5
            if (tN == 4)
            {
                for (int j = 0; j < eNum; j++)
                {
                    EnemyData enemy1 = new EnemyData();
                    enemy1.eTime = 0;
                    float hpUp = 2.7f, atkUp = 2.5f, defUp = 2.3f;
                    // A base defence of 28, the highest among these guardians, is multiplied by
                    // 2.3 per level like the others. At cN = 1 that gives 64.4, floored to 64.
                    enemy1.hp = 40; enemy1.atk = 17; enemy1.def = 28; enemy1.damageOfPosion = 0; enemy1.recover = 0;
                    for (int i = 0; i < cN; i++)
                    {
                        enemy1.hp *= hpUp; enemy1.atk *= atkUp; enemy1.def *= defUp; enemy1.damageOfPosion *= hpUp; enemy1.recover *= hpUp;

                    }
                    enemy1.hp = Mathf.Floor(enemy1.hp); enemy1.atk = Mathf.Floor(enemy1.atk); enemy1.def = Mathf.Floor(enemy1.def);
                    enemy1.damageOfPosion = Mathf.Floor(enemy1.damageOfPosion); enemy1.recover = Mathf.Floor(enemy1.recover);

                    enemy1.hpMax = enemy1.hp;
                    enemy1.speed = 25 + cN * 5; enemy1.crt = 30 + cN * 2; enemy1.exp = 100 + cN * 50;
                    enemy1.eAtkTime = length / enemy1.speed;
                    enemy1.crtUp = 2.2f + 0.2f * (cN);
                    enemy1.evasionRate = 15 + cN;//闪避率加成
                    enemy1.hitRate = 110 + cN;//命中率加成
                    enemy1.damageUp = 0f;
                    enemy1.beatBackRate = 0f;
                    enemy1.fanTan = 0f;
                    // res lowers the player's crit chance in PAtk, and wsRate is this enemy's
                    // combo chance in EAtk, which no player stat reduces. For example, at cN = 2
                    // res is 18 and wsRate is 20.
                    enemy1.res = 6 * (cN + 1);
                    enemy1.wsRate = 10 + cN * 5;
                    enemy1.jianshang = 8 * (cN + 1);
                    enemy1.noHitBack = 10 + cN;
                    enemy1.noPosion = 10;
                    enemy1.noFanTan = 20;
                    enemy1.ename = "土之守卫Lv" + (cN + 1) + "【" + (enemyNamePrefixes[j]) + "】";
                    enemy1.hitRange = 1;
                    enemy1.GetDrops(dropItems);
                    enemy1.dropRates = new float[] { 100, 100, 100, 100, 100, 100, 100 };
                    for (int i = 0; i < 5; i++)
                    {
                        enemy1.dropRates[i] = 100 - cN * 4;
                    }
                    enemysData.Add(enemy1);
                }
            }
        }
        #endregion
        #region  特殊区敌人聚宝阁组
        ///特殊区
        if (isJbg)
        {
            switch (cN)
            {
                // Every level's table ends in items[70], which dropRates[6] below gives its own,
                // much lower rate. The other six slots hold one repeated item, except at cN = 2, 5
                // and 8, where four distinct items lead the table.
                case 0:
                    dropItems = new Item[] {
                    allItems.items[5],allItems.items[5],allItems.items[5],allItems.items[5],//地
                    allItems.items[5],allItems.items[5],allItems.items[70]
                    }; break;
                case 1:
                    dropItems = new Item[] {
                    allItems.items[12],allItems.items[12],allItems.items[12],allItems.items[12],//天
                    allItems.items[12],allItems.items[12],allItems.items[70]
                    }; break;
                case 2:
                    dropItems = new Item[] {
                    allItems.items[71],allItems.items[72],allItems.items[73],allItems.items[74],//玄
                    allItems.items[19],allItems.items[19],allItems.items[70]
                    }; break;
                case 3:
                    dropItems = new Item[] {
                    allItems.items[26],allItems.items[26],allItems.items[26],allItems.items[26],
                    allItems.items[26],allItems.items[26],allItems.items[70]
                    }; break;
                case 4:
                    dropItems = new Item[] {
                    allItems.items[33],allItems.items[33],allItems.items[33],allItems.items[33],
                    allItems.items[33],allItems.items[33],allItems.items[70]
                    }; break;
                case 5:
                    dropItems = new Item[] {
                    allItems.items[75],allItems.items[76],allItems.items[77],allItems.items[78],
                    allItems.items[40],allItems.items[40],allItems.items[70]
                    }; break;
                case 6:
                    dropItems = new Item[] {
                    allItems.items[47],allItems.items[47],allItems.items[47],allItems.items[47],
                    allItems.items[47],allItems.items[47],allItems.items[70]
                    }; break;
                case 7:
                    dropItems = new Item[] {
                    allItems.items[54],allItems.items[54],allItems.items[54],allItems.items[54],
                    allItems.items[54],allItems.items[54],allItems.items[70]
                    }; break;
                case 8:
                    dropItems = new Item[] {
                    allItems.items[79],allItems.items[80],allItems.items[81],allItems.items[82],
                    allItems.items[61],allItems.items[61],allItems.items[70]
                    }; break;
            }
            //聚宝阁
            if (tN == 0)
            {
                for (int j = 0; j < eNum; j++)
                {
                    EnemyData enemy1 = new EnemyData();
                    enemy1.eTime = 0;
                    float hpUp = 2.7f, atkUp = 2.5f, defUp = 2.3f;
                    enemy1.hp = 40; enemy1.atk = 18; enemy1.def = 15; enemy1.recover = 2;
                    for (int i = 0; i < cN; i++)
                    {
                        enemy1.hp *= hpUp; enemy1.atk *= atkUp; enemy1.def *= defUp;
                        // recover scales by defUp (2.3) rather than hpUp. For example, 2 becomes
                        // 4.6 at cN = 1 and floors to 4.
                        enemy1.recover *= defUp;
                    }
                    enemy1.hp = Mathf.Floor(enemy1.hp); enemy1.atk = Mathf.Floor(enemy1.atk); enemy1.def = Mathf.Floor(enemy1.def);
                    enemy1.recover = Mathf.Floor(enemy1.recover);

                    enemy1.hpMax = enemy1.hp;
                    // This zone's experience is five times that of the first guardian at every
                    // level: 500 + 250*cN against 100 + 50*cN.
                    enemy1.speed = 25 + cN * 5; enemy1.crt = 30 + cN * 2; enemy1.exp = 500 + cN * 250;
                    enemy1.eAtkTime = length / enemy1.speed;
                    enemy1.crtUp = 2.3f + 0.3f * (cN);
                    enemy1.evasionRate = 20 + cN;//闪避率加成
                    enemy1.hitRate = 120 + cN;//命中率加成
                    enemy1.noHitBack = 10 + cN;
                    enemy1.noPosion = 20;
                    enemy1.noFanTan = 20;
                    enemy1.ename = "聚宝阁守卫Lv" + (cN + 1) + "【" + (enemyNamePrefixes[j]) + "】";
                    enemy1.hitRange = 2;
                    enemy1.noRecoverRate = Mathf.Floor(cN / 2);
                    enemy1.GetDrops(dropItems);
                    // The first six slots are at 150, a 15% chance each against the 0 to 999 roll.
                    // Slot 6, the items[70] entry, is set to 20 + cN, for example 23 (2.3%) at cN
                    // = 3.
                    enemy1.dropRates = new float[] { 150, 150, 150, 150, 150, 150, 20 };
                    enemy1.dropRates[6] = 20 + cN;

                    enemysData.Add(enemy1);
                }
            }
        }
        #endregion
        #region  特殊区敌人木人巷组
        ///特殊区
        if (isMrx)
        {
            switch (cN)
            {
                // Every slot of each level's table holds the same item, so any successful roll
                // gives that one item.
                case 0:
                    dropItems = new Item[] {
                    allItems.items[5],allItems.items[5],allItems.items[5],allItems.items[5],//地
                    allItems.items[5],allItems.items[5],allItems.items[5]
                    }; break;
                case 1:
                    dropItems = new Item[] {
                    allItems.items[12],allItems.items[12],allItems.items[12],allItems.items[12],//天
                    allItems.items[12],allItems.items[12],allItems.items[12]
                    }; break;
                case 2:
                    dropItems = new Item[] {
                    allItems.items[19],allItems.items[19],allItems.items[19],allItems.items[19],//玄
                    allItems.items[19],allItems.items[19],allItems.items[19]
                    }; break;
                case 3:
                    dropItems = new Item[] {
                    allItems.items[26],allItems.items[26],allItems.items[26],allItems.items[26],
                    allItems.items[26],allItems.items[26],allItems.items[26]
                    }; break;
                case 4:
                    dropItems = new Item[] {
                    allItems.items[33],allItems.items[33],allItems.items[33],allItems.items[33],
                    allItems.items[33],allItems.items[33],allItems.items[33]
                    }; break;
                case 5:
                    dropItems = new Item[] {
                    allItems.items[40],allItems.items[40],allItems.items[40],allItems.items[40],
                    allItems.items[40],allItems.items[40],allItems.items[40]
                    }; break;
                case 6:
                    dropItems = new Item[] {
                    allItems.items[47],allItems.items[47],allItems.items[47],allItems.items[47],
                    allItems.items[47],allItems.items[47],allItems.items[47]
                    }; break;
                case 7:
                    dropItems = new Item[] {
                    allItems.items[54],allItems.items[54],allItems.items[54],allItems.items[54],
                    allItems.items[54],allItems.items[54],allItems.items[54],
                    }; break;
                case 8:
                    dropItems = new Item[] {
                    allItems.items[61],allItems.items[61],allItems.items[61],allItems.items[61],
                    allItems.items[61],allItems.items[61],allItems.items[61]
                    }; break;
            }
            //木人巷
            if (tN == 0)
            {
                for (int j = 0; j < eNum; j++)
                {
                    EnemyData enemy1 = new EnemyData();
                    enemy1.eTime = 0;
                    float hpUp = 2.7f, atkUp = 2.5f, defUp = 2.3f;
                    enemy1.hp = 45; enemy1.atk = 16; enemy1.def = 16; enemy1.recover = 2;
                    for (int i = 0; i < cN; i++)
                    {
                        enemy1.hp *= hpUp; enemy1.atk *= atkUp; enemy1.def *= defUp;
                        enemy1.recover *= defUp;
                    }
                    enemy1.hp = Mathf.Floor(enemy1.hp); enemy1.atk = Mathf.Floor(enemy1.atk); enemy1.def = Mathf.Floor(enemy1.def);
                    enemy1.recover = Mathf.Floor(enemy1.recover);

                    enemy1.hpMax = enemy1.hp;
                    // This zone gives the largest experience, 2000 + 1000*cN, for example 5000 per
                    // enemy at cN = 3, all of which goes into enemysExp.
                    enemy1.speed = 25 + cN * 7; enemy1.crt = 30 + cN * 2; enemy1.exp = 2000 + cN * 1000;
                    enemy1.eAtkTime = length / enemy1.speed;
                    enemy1.crtUp = 2.2f + 0.2f * (cN);
                    enemy1.evasionRate = 15 + cN;//闪避率加成
                    enemy1.hitRate = 110 + cN;//命中率加成
                    enemy1.noHitBack = 10 + cN;
                    enemy1.noPosion = 10;
                    enemy1.noFanTan = 30;
                    enemy1.ename = "木人巷守卫Lv" + (cN + 1) + "【" + (enemyNamePrefixes[j]) + "】";
                    enemy1.hitRange = 2;
                    enemy1.noRecoverRate = Mathf.Floor(cN / 2);
                    enemy1.GetDrops(dropItems);
                    // All seven slots stay at 100 (10% each), with no change by level.
                    enemy1.dropRates = new float[] { 100, 100, 100, 100, 100, 100, 100 };

                    enemysData.Add(enemy1);
                }
            }
        }
        #endregion
        //生成战斗信息
        for (int i = 0; i < eNum; i++)
        {
            // The loop reads enemysData[i] for i below eNum. It relies on the zone flag and tN
            // having filled enemysData with at least eNum entries above.
            enemys.Add(GameObject.Instantiate(enemytext));
            enemyDatas.Add(enemysData[i]);
            enemyDatas[i].ename = enemysData[i].ename;
            // 设置为敌人父体物体（新增，用于页面紧凑）
            enemys[i].transform.SetParent(enemyJyPanel.transform);
            //获取EnemyText信息number0---更新血量条
            enemys[i].transform.GetChild(0).GetComponent<Slider>().value = 1f;
            //获取EnemyText信息number1---更新血量文本
            enemys[i].transform.GetChild(1).GetComponent<Text>().text = enemyDatas[i].hp.ToString() + "/" + enemyDatas[i].hpMax.ToString();
            //获取EnemyText信息number2---更新怒气
            enemys[i].transform.GetChild(2).GetComponent<Slider>().value = 0;
            //获取EnemyText信息number5---更新名字
            enemys[i].transform.GetChild(5).GetComponent<Text>().text = enemyDatas[i].ename;
            // Summed over the three enemies, for example 3 * (100 + 50*2) = 600 for a first
            // guardian fight at cN = 2.
            enemysExp += enemyDatas[i].exp;
        }
    }
    /// <summary>
    /// 掉落装备判断
    /// </summary>
    /// <param name="enemyData"></param>
    public void DropSomething(EnemyData enemyData)
    {
        // dropUp multiplies every slot's rate, so the player's ProNums[19] raises each drop chance
        // in proportion.
        float dropUp = 1 + playerData.ProNums[19] / 100;//掉概率
        // The special zones and maps below 27 roll from 0 to 999, while other maps roll from 0 to
        // 9999. The same rate is therefore ten times rarer there: 100 means 10% in the first case
        // and 1% in the second.
        if (mapNum < 27 || isWxzt || isMrx || isJbg)
        {
            for (int i = 0; i < enemyData.dropRates.Length; i++)
                if (Random.Range(0, 1000) < enemyData.dropRates[i] * dropUp)
                {
                    // Slot i of drops pairs with slot i of dropRates, and each slot is rolled on
                    // its own, so one enemy can add several items. isDropItems only grows here and
                    // is never cleared by this method.
                    isDropItems.Add(enemyData.drops[i]);
                }
        }
        else
            for (int i = 0; i < enemyData.dropRates.Length; i++)
                if (Random.Range(0, 10000) < enemyData.dropRates[i] * dropUp)
                {
                    isDropItems.Add(enemyData.drops[i]);
                }

    }
    /// <summary>
    /// 玩家攻击函数，决定敌人能否被击中、暴击、连击，套用防闪额
    /// </summary>
    /// <param name="playerData"></param>
    /// <param name="enemyData"></param>
    public void PAtk(PlayerData playerData, EnemyData enemyData)
    {
        // The hit chance is the player's ProNums[4] minus the enemy's evasion. For example, 110 -
        // 17 = 93 succeeds for rolls 0 to 92, a 93% chance. A result of 100 or more always hits,
        // and 0 or less never does.
        float rateOfStrike = playerData.ProNums[4] - enemyData.evasionRate;//命中率
        // All three flags are reset before rolling so no result carries over from the previous
        // attack. Each flag is rolled independently, so isCrt or isWs can be true even when isHit
        // is false; the caller decides how they combine.
        playerData.isHit = false; playerData.isCrt = false; playerData.isWs = false;
        //被击中
        if (Random.Range(0, 100) < rateOfStrike)
        {
            playerData.isHit = true;
        }
        //是否暴击
        if (Random.Range(0, 100) < playerData.ProNums[5] - enemyData.res)
        {
            // The crit chance is the player's ProNums[5] minus the enemy's res. Against the earth
            // guardian at cN = 4 (res 30), a crit stat of 50 leaves a 20% chance.
            playerData.isCrt = true;
        }
        //是否连击
        if (Random.Range(0, 100) < playerData.ProNums[11])
        {
            // No enemy stat reduces the player's combo chance; it is ProNums[11] alone.
            playerData.isWs = true;
        }
        // ProNums[25] is the chance to stop the enemy healing for three seconds.
        if (Random.Range(0, 100) < playerData.ProNums[25])
        {
            // This sets the timer and flag on the EnemyData passed in, so only the enemy being
            // attacked is affected.
            enemyData.noRecoverT = 3;
            enemyData.isNoRecover = true;
        }

    }
    /// <summary>
    /// 敌人攻击函数，决定玩家能否被击中、暴击、连击、反伤、禁疗，套用防闪减免
    /// </summary>
    /// <param name="playerData"></param>
    /// <param name="enemyData"></param>
    /// <returns></returns>
    public void EAtk(PlayerData playerData, EnemyData enemyData)
    {
        // This mirrors PAtk with the roles swapped. The enemy's hitRate is lowered by the player's
        // ProNums[6]. For example, 114 - 40 = 74 gives a 74% chance to land.
        float rateOfStrike = enemyData.hitRate - playerData.ProNums[6];//命中率
        // The four flags are reset before each roll so a previous attack's result does not leak
        // into this one. The player's isNoRecover is not reset here; it is cleared only by
        // RefreshJyEnemy.
        enemyData.isHit = false; enemyData.isCrt = false; enemyData.isWs = false; enemyData.isBeatBack = false;
        //被击中
        if (Random.Range(0, 100) < rateOfStrike)
        {
            enemyData.isHit = true;
        }
        //是否暴击
        if (Random.Range(0, 100) < enemyData.crt - playerData.ProNums[7])
        {
            // The enemy's crit chance is crt minus the player's ProNums[7]. For example, 46 - 20 =
            // 26%.
            enemyData.isCrt = true;
        }
        //是否连击
        if (Random.Range(0, 100) < enemyData.wsRate)
        {
            enemyData.isWs = true;
        }
        //是否反伤
        if (Random.Range(0, 100) < enemyData.beatBackRate - playerData.ProNums[22])
        {
            // The reflect chance is beatBackRate minus the player's ProNums[22]. Guardians whose
            // beatBackRate is 0 never succeed unless ProNums[22] is negative.
            enemyData.isBeatBack = true;
        }
        //是否禁疗
        if (Random.Range(0, 100) < enemyData.noRecoverRate)
        {
            // The player's no-recover timer is the manager field pNoRecoverT, not a PlayerData
            // field. It also shows child 5 on both player panels, the same indicator
            // RefreshJyEnemy hides at the start of the next fight.
            pNoRecoverT = 3f;
            playerData.isNoRecover = true;
            playertext.transform.GetChild(5).gameObject.SetActive(true);
            playertextJy.transform.GetChild(5).gameObject.SetActive(true);
        }

    }
    /// <summary>
    /// 设置自动升级升阶（新功能）
    /// </summary>
    public void SetAutoLevelUp()
    {
        // Each call flips the flag, so two calls put it back where it was.
        autoLevelUp = !autoLevelUp;
    }
    /// <summary>
    /// 单人开启连续战斗
    /// </summary>
    public void AutoFightJy()
    {
        // Each call flips notStop, so the same control both starts and stops continuous fighting.
        notStop = !notStop;
    }

}
