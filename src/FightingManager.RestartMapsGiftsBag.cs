/*
 * Handles the player-state side of the fight screen. ReStart reloads playerData from the save,
 * pads its gift flags, rebuilds the skill, property, level-progress and name displays, and calls
 * RefreshEnemy last. LeaveTimeGetEquips grants n random drops matched to the player's level, and
 * GetGift redeems typed codes. RefreshBag rebuilds the item, equipment and storage grids from
 * playerData. RefreshMapName, RefreshMapDrops and RefreshJyN handle the map choice, the drop-list
 * text and a day-change reset of three counters. Equipment lives in parallel lists (bagEquips with
 * bagEquipsGrade, bagEquipsWuxing and bagEquipsQh), and every path here that adds to bagEquips
 * adds one entry to each of the other three so index i stays aligned, which RefreshBag relies on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class FightingManager : MonoBehaviour
{
    //离线挂机收到装备
    public void LeaveTimeGetEquips(int n)  //参数：离线数量
    {
        // Candidates come from the full catalogue allItems.items, skipping any item whose name
        // contains the character tested below.
        List<Item> canGetEquips = new List<Item>();    //储存玩家可获取物品的List对象
        // At level 0 only level-1 items qualify. Otherwise both the player's level and the level
        // below do, so level 3 takes items of level 3 and level 2.
        if (playerData.level == 0)      //等级为0
        {
            for (int i = 0; i < allItems.items.Count; i++)  //储存一级物品，作为可获取物品
            {
                if (allItems.items[i].itemLevel==1 && !allItems.items[i].itemName.Contains("丹"))
                {
                    canGetEquips.Add(allItems.items[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < allItems.items.Count; i++)  //储存与玩家等级相同和低一级的物品，作为可获取物品
            {
                if (allItems.items[i].itemLevel == playerData.level || allItems.items[i].itemLevel + 1 == playerData.level)
                {
                    if (!allItems.items[i].itemName.Contains("丹"))
                    {
                        canGetEquips.Add(allItems.items[i]);
                    }
                }
            }
        }

        // Each of the n rolls picks one candidate uniformly. Random.Range with int arguments
        // excludes its upper bound, so j is a valid index while canGetEquips is non-empty.
        for (int i = 0; i < n; i++)
        {
            int j = Random.Range(0, canGetEquips.Count);  //随机获取一个物品
            // itemKind values below 7 are treated as equipment and get a grade, enhancement 0 and
            // an element. Any other kind counts as a stackable item, and the roll yields ten of it
            // instead.
            if (canGetEquips[j].itemKind < 7)   //获取到装备物品
            {
                // The catalogue Item reference is added first, and the grade and element are then
                // written onto that same shared object. The per-slot values that RefreshBag reads
                // come from the parallel lists filled below, not from the Item.
                playerData.bagEquips.Add(canGetEquips[j]);  //添加到玩家背包
                // gradeRoll is drawn from 0..99. The thresholds give grade 4 for 95-99 (5%), 3 for 85-94
                // (10%), 2 for 65-84 (20%), 1 for 11-64 (54%) and 0 for 0-10 (11%).
                int gradeRoll = Random.Range(0, 100);   //获取随机数处理随机颜色品质
                if (gradeRoll > 94) //判断颜色品质
                {
                    canGetEquips[j].itemGrade = 4;      //呈现颜色品质     0白色   1蓝色   2绿色   3黄色   4红色
                }
                else if (gradeRoll > 84)
                {
                    canGetEquips[j].itemGrade = 3;
                }
                else if (gradeRoll > 64)
                {
                    canGetEquips[j].itemGrade = 2;
                }
                else if (gradeRoll > 10)
                {
                    canGetEquips[j].itemGrade = 1;
                }
                else
                {
                    canGetEquips[j].itemGrade = 0;
                }
                // Grade, enhancement level (starting at 0) and element are appended in step with
                // bagEquips, so all four lists keep equal length.
                playerData.bagEquipsGrade.Add(canGetEquips[j].itemGrade);   //添加颜色品质到与物品相对应的集合
                playerData.bagEquipsQh.Add(0);                              //添加装备强化级数到与物品相对应的集合
                // wuxingRoll is drawn from 0..99. Each of 95, 96, 97, 98 and 99 maps to one element value
                // from 1 to 5, so each is 1% and 95% of draws get 0.
                int wuxingRoll = Random.Range(0, 100);                               //处理装备五行属性
                if (wuxingRoll > 98) //判断五行属性 
                {
                    canGetEquips[j].itemWuxing = 5;      //1金  2木  3水  4火  5土
                }
                else if (wuxingRoll > 97)
                {
                    canGetEquips[j].itemWuxing = 4;
                }
                else if (wuxingRoll > 96)
                {
                    canGetEquips[j].itemWuxing = 3;
                }
                else if (wuxingRoll > 95)
                {
                    canGetEquips[j].itemWuxing = 2;
                }
                else if (wuxingRoll > 94)
                {
                    canGetEquips[j].itemWuxing = 1;
                }
                else
                {
                    canGetEquips[j].itemWuxing = 0;
                }
                playerData.bagEquipsWuxing.Add(canGetEquips[j].itemWuxing);
            }
            else
            {
                // Non-equipment results go through AddItemToBag ten times, one call per unit.
                for (int k = 0; k <10; k++)              //获得十个物品（药品）
                {
                    AddItemToBag(canGetEquips[j]);        //调用储存背包消耗品函数
                }
            }
        }
        
    }

    /// <summary>
    /// Replaces playerData with a fresh LoadGame result, so values held only in memory are lost.
    /// The rest of the method rebuilds the screen from that data in order: skills, gift flags,
    /// level cost, properties, labels and finally the enemy.
    /// </summary>
    public void ReStart()       //初始化战斗信息以及角色数据
    {
        fightTurn = 1;            //战斗顺序标记为1
        fightingInfor.text = "============战斗即将开始============";
        playerData = new SaveManager().LoadGame();            //获取玩家数据
        playerTime = 0;                         //角色状态变化计时器重置为0
        // Up to three skills per level can be in use, for example 12 at level 4. Level 0 allows
        // none.
        playerData.useSkillNum = 3 * playerData.level;          //初始使用技能次数 = 3 x 级数
        // The saved map index selects a child of panelMapButtons whose first child's Text becomes
        // the map label, so fightMapNum must be below that panel's child count.
        mapNum = playerData.fightMapNum;         //初始化地图显示
        mapName.text = panelMapButtons.transform.GetChild(mapNum).GetChild(0).GetComponent<Text>().text;

        //初始化技能信息，打开此界面的时候的角色数据对应的技能信息
        cunSkills.Clear();                      //清空储存门派技能的集合对象
        // cunSkills is rebuilt from playerData.skills. skillLevels and skillUse are read at the
        // same index, so each must hold at least as many entries as skills.
        for (int i = 0; i < playerData.skills.Count; i++)       //储存门派技能
        {
            cunSkills.Add(playerData.skills[i]);
        }
        if (cunSkills.Count > 0)            //从储存门派技能的集合对象中更新角色技能信息
        {
            for (int i = 0; i < cunSkills.Count; i++)
            {
                // Each skill is refreshed from its saved level on both lists, and its saved use
                // flag is copied into cunSkills.
                playerData.skills[i].UpBySkill(playerData.skillLevels[i]);          //用技能等级初始化角色技能数据
                cunSkills[i].level = playerData.skillLevels[i];                    //储存技能的集合对象对应技能等级
                cunSkills[i].UpBySkill(cunSkills[i].level);                       //用技能等级初始化技能信息
                cunSkills[i].isUse = playerData.skillUse[i];                    //初始化技能是否启用
            }
        }
        //门派技能赠礼标记补足到21个，默认为false（未赠）
        if (playerData.passIt.Count < 21)       //门派赠礼技能布尔值
        {
            // Pads the flags to exactly 21. Starting from 5 entries, the loop adds 16 and breaks
            // as soon as the count reaches 21; a list already at 21 or more is left alone.
            for (int i = 0; i < 21; i++)
            {
                playerData.passIt.Add(false);
                if (playerData.passIt.Count == 21)      //集合添加结束条件
                {
                    break;
                }
            }
        }
        //显示是否赠予
        for (int j = 0; j < 9; j++)      //显示7级门派是否赠予
        {
            if (playerData.passIt[j] == true)
            {
                menpaiSkills_7.transform.GetChild(j).GetChild(7).GetChild(0).GetComponent<Text>().text = "<color=red>已赠</color>";
            }
            else
            {
                menpaiSkills_7.transform.GetChild(j).GetChild(7).GetChild(0).GetComponent<Text>().text = "<color=white>赠礼</color>";
            }
        }
        for (int j = 0; j < 12; j++)      //显示8级门派是否赠予
        {
            if (playerData.passIt[j+9] == true)
            {
                menpaiSkills_8.transform.GetChild(j).GetChild(7).GetChild(0).GetComponent<Text>().text = "<color=red>已赠</color>";
            }
            else
            {
                menpaiSkills_8.transform.GetChild(j).GetChild(7).GetChild(0).GetComponent<Text>().text = "<color=white>赠礼</color>";
            }
        }

        //计算角色下一小等级需要的历练
        levelUpExp = 2000;
        // The cost is 2000 multiplied by 4 once per level: level 0 needs 2000, and level 2 needs
        // 2000 × 4 × 4 = 32000.
        for (int i = 0; i < playerData.level; i++)
        {
            levelUpExp *= 4;
        }
        bigLevelName= GetBigLevelName(playerData.level);        //调用函数获得角色的大等级名

        //显示技能
        ShowSkills();                           //封装技能显示函数
        ShowMenpaiSkills_8();
        ShowMenpaiSkills_7();
        ShowMenpaiSkills_6();
        ShowMenpaiSkills_5();
        ShowMenpaiSkills_4();
        ShowMenpaiSkills_3();
        ShowMenpaiSkills_2();
        ShowMenpaiSkills_1();
        ShowMenpaiSkills_0();

        //显示属性
        ShowProperty();
        // hp is set equal to ProNums[1] only after ShowProperty and GetEquipsInData have run, so
        // it matches the value shown as its maximum below, and the HP slider is set to 1 to agree.
        GetEquipsInData();          //从储存的数据中获取装备影响属性
        playerData.hp = playerData.ProNums[1];
        moneyShow.text = playerData.money.ToString();
        // The name label is reached two parents above bInPutPname, the same path SetPname writes
        // to.
        bInPutPname.transform.parent.parent.GetChild(0).GetComponent<Text>().text = playerData.pname;   //更新玩家显示名字

        //刷新角色升级经验信息
        playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp + "/" + levelUpExp;
        // The float cast makes the ratio fractional: exp 8000 against a cost of 32000 fills the
        // slider to 0.25.
        playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
        //刷新角色名和血蓝量
        playertext.transform.GetChild(6).GetComponent<Text>().text = playerData.pname + "【" + bigLevelName + "】";
        playertext.transform.GetChild(0).GetComponent<Slider>().value = 1;
        playertext.transform.GetChild(1).GetComponent<Text>().text = playerData.hp + "/" + playerData.ProNums[1];
        playertext.transform.GetChild(2).GetComponent<Slider>().value = 0;

        // The guide object is shown only for a fresh character, with level and exp both 0, and
        // hidden in every other case.
        if (playerData.level == 0 && playerData.exp == 0)       //新手引导
        {
            transform.GetChild(0).GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            transform.GetChild(0).GetChild(0).GetChild(4).GetChild(1).gameObject.SetActive(false);
        }

        // Enemy refresh runs last, after playerData, skills and properties are in place.
        RefreshEnemy();             //调用刷新敌人的函数
    }

    /// <summary>
    /// Copies the text of the InputField that is bInPutPname's parent into playerData.pname. It
    /// then writes the name to the name label and to the status line with the big-level name. Both
    /// branches perform the same three steps.
    /// </summary>
    public void SetPname()
    {
        if (playerData.pname != "我不是吉艾姆")
        {
            playerData.pname = bInPutPname.transform.parent.GetComponent<InputField>().text;
            bInPutPname.transform.parent.parent.GetChild(0).GetComponent<Text>().text = playerData.pname;
            playertext.transform.GetChild(6).GetComponent<Text>().text = playerData.pname + "【" + bigLevelName + "】";
        }
        else
        {
            playerData.pname = bInPutPname.transform.parent.GetComponent<InputField>().text;
            bInPutPname.transform.parent.parent.GetChild(0).GetComponent<Text>().text = playerData.pname;
            playertext.transform.GetChild(6).GetComponent<Text>().text = playerData.pname + "【" + bigLevelName + "】";
        }
    }

    //选择战斗的本数
    private void RefreshMapName()
    {
        
        // Stores the chosen index in both mapNum and playerData.fightMapNum, hides the panel four
        // parents above the buttons and updates the map label.
        int mapIndex = 0;
        // The chosen map is found by matching the EventSystem's currently selected object against
        // each button. If none matches, mapIndex stays 0 and the first map is picked.
        for (int i = 0; i < panelMapButtons.transform.childCount; i++)
        {
            if (panelMapButtons.transform.GetChild(i).gameObject == EventSystem.current.currentSelectedGameObject)
            {
                mapIndex = i;
            }
        }
        mapNum = mapIndex;
        playerData.fightMapNum = mapNum;
        panelMapButtons.transform.parent.parent.parent.parent.gameObject.SetActive(false);
        mapName.text = panelMapButtons.transform.GetChild(mapIndex).GetChild(0).GetComponent<Text>().text;
        // The notice is prepended so it appears above the existing battle log text.
        fightingInfor.text = "\n\n\n<size=50><color=yellow>=本次战斗结束后将前往地图：</color><color=red>" + mapName.text + "</color><color=yellow>=</color></size>\n\n\n" + fightingInfor.text;


    }

    //根据地图显示掉落物
    public void RefreshMapDrops()           //显示当前地图掉落物品
    {
        // drops starts as the current text, so a mapNum outside 0 to 29 leaves mapDrops unchanged.
        string drops = mapDrops.text;
        // Maps come in bands of three per item tier, from 0-2 for tier 1 up to 24-26 for tier 9.
        // Maps 27, 28 and 29 each have their own list.
        if (mapNum < 3)
        {
            drops = "\n\n====当前地图掉落====" + "\n【一级物品】" + "\n木棍" + "\n汉罗巾" + "\n汉罗甲" + "\n汉罗鞋" + "\n汉罗戒"
                     + "\n青铜矿"+"\n青铜锭" ;
            
        }
        else if (mapNum < 6)
        {
            drops = "\n\n====当前地图掉落====" +"\n【二级物品】" + "\n铁棍" + "\n太极巾" + "\n太极甲" + "\n太极鞋" + "\n太极戒"
                      + "\n精铁矿"+"\n精铁锭";
        }
        else if (mapNum < 9)
        {
            drops = "\n\n====当前地图掉落====" +"\n【三级物品】" + "\n玄铁棍" + "\n飞天巾" + "\n飞天甲" + "\n飞天鞋" + "\n飞天戒"
                     + "\n玄铁矿"+"\n玄铁锭" ;
        }
        else if (mapNum < 12)
        {
            drops = "\n\n====当前地图掉落====" + "\n【四级物品】" + "\n达摩棍" + "\n达摩巾" + "\n达摩甲" + "\n达摩鞋" + "\n达摩戒"
                     + "\n玛瑙原石" + "\n玛瑙" ;
        }
        else if (mapNum < 15)
        {
            drops = "\n\n====当前地图掉落====" + "\n【五级物品】" + "\n天王棍" + "\n天王巾" + "\n天王甲" + "\n天王鞋" + "\n天王戒"
                     + "\n翡翠原石" + "\n翡翠";
        }
        else if (mapNum < 18)
        {
            drops = "\n\n====当前地图掉落====" + "\n【六级物品】" + "\n光魔杖" + "\n光魔巾" + "\n光魔甲" + "\n光魔鞋" + "\n光魔戒"
                     + "\n橄榄原石"+ "\n橄榄" ;
        }
        else if (mapNum < 21)
        {
            drops = "\n\n====当前地图掉落====" + "\n【七级物品】" + "\n血魔杖" + "\n血魔巾" + "\n血魔甲" + "\n血魔鞋" + "\n血魔戒"
                     + "\n蓝宝石矿" + "\n蓝宝石" ;
        }
        else if (mapNum < 24)
        {
            drops = "\n\n====当前地图掉落====" + "\n【八级物品】" + "\n天空杖" + "\n天空巾" + "\n天空甲" + "\n天空鞋" + "\n天空戒"
                     + "\n绿宝石矿" + "\n绿宝石" ;
        }
        else if (mapNum < 27)
        {
            drops = "\n\n====当前地图掉落====" + "\n【九级物品】" + "\n武圣杖" + "\n武圣巾" + "\n武圣甲" + "\n武圣鞋" + "\n武圣戒"
                     + "\n玖玉原石" + "\n惊天玖玉";
        }
        else if (mapNum < 28)
        {
            drops = "\n\n====当前地图掉落====" + "\n【重生物品】" + "\n蓝龙石牌" + "\n紫龙石牌" +"\n\n【技能飞仙道具，小概率】\n千血酒";
        }
        else if (mapNum < 29)
        {
            drops = "\n\n====当前地图掉落====" + "\n【重生物品】" + "\n青龙石牌" + "\n绿龙石牌" +"\n\n【技能飞仙道具，小概率】\n千血酒";
        }
        else if (mapNum < 30)
        {
            drops = "\n\n====当前地图掉落====" + "\n【重生物品】" + "\n赤龙石牌" + "\n橙龙石牌" + "\n黄龙石牌" +"\n\n【技能飞仙道具，小概率】\n千血酒";
        }
        // The last map of tiers 3, 6 and 9 replaces its band's list with a different set. For
        // mapNum 17, the band branch first picks the sixth-tier list and the check below then
        // overwrites it.
        if (mapNum == 8)
        {
            drops = "\n\n====当前地图掉落====" + "\n【三级物品】" + "\n玄铁棍" + "\n飞天剑" + "\n飞天缠手" + "\n飞天匕首" + "\n飞天盾"
                      + "\n玄铁矿" + "\n玄铁锭";
        }
        if (mapNum == 17)
        {
            drops = "\n\n====当前地图掉落====" + "\n【六级物品】" + "\n光魔杖" + "\n光魔剑" + "\n光魔缠手" + "\n光魔匕首" + "\n光魔盾"
                      + "\n橄榄原石" + "\n橄榄";
        }
        if (mapNum == 26)
        {
            drops = "\n\n====当前地图掉落====" + "\n【九级物品】" + "\n武圣杖" + "\n武圣剑" + "\n武圣缠手" + "\n武圣匕首" + "\n武圣盾"
                      + "\n玖玉原石" + "\n惊天玖玉";
        }

        // The label is written once, after both the band choice and the overrides.
        mapDrops.text = drops;
    }


    public void RefreshJyN()            //刷新历练厅次数
    {
        // Uses the last entry of getinTimes, so the list must hold at least one value. Day numbers
        // are whole days counted from the shared origin.
        int entryDay = (int)Mathf.Floor(playerData.getinTimes[playerData.getinTimes.Count - 1] / 86400);           //进入游戏当前日期（天）
        int entryHour = (int)Mathf.Floor(playerData.getinTimes[playerData.getinTimes.Count - 1] % 86400 / 3600);       //当前游戏进入时间（时）
        int entryMinute = (int)Mathf.Floor(playerData.getinTimes[playerData.getinTimes.Count - 1] % 86400 % 3600 / 60);       //当前游戏进入时间（分）
        int entrySecond = (int)Mathf.Floor(playerData.getinTimes[playerData.getinTimes.Count - 1] % 86400 % 3600 % 60);      //当前游戏进入时间（秒）
        // The leave time is shifted back by 57600 seconds before it is split into days, hours,
        // minutes and seconds. getinTimes entries are stored already shifted (see Start), so the
        // two day numbers share one origin.
        int leaveDay = (int)Mathf.Floor((playerData.leaveTimeSecond - 57600) / 86400);       //退出游戏当前日期（天）
        int leaveHour = (int)Mathf.Floor((playerData.leaveTimeSecond - 57600) % 86400 / 3600);       //退出游戏当前游戏时间（时）
        int leaveMinute = (int)Mathf.Floor((playerData.leaveTimeSecond - 57600) % 86400 % 3600 / 60);       //退出游戏当前游戏时间（分）
        int leaveSecond = (int)Mathf.Floor((playerData.leaveTimeSecond - 57600) % 86400 % 3600 % 60);      //退出游戏当前游戏时间（秒）
        // A reset happens only when the entry day is strictly later. An entry of 180000 gives day
        // 2, and a leaveTimeSecond of 200000 becomes 142400, day 1, so the three counters go back
        // to 20. Equal days leave them untouched.
        if (Mathf.Floor(playerData.getinTimes[playerData.getinTimes.Count - 1] / 86400) > Mathf.Floor((playerData.leaveTimeSecond - 57600) / 86400))           //判断退出游戏与进入游戏时间是否跨天
        {
            playerData.wxztN = 20;
            playerData.mrxN = 20;
            playerData.jbgN = 20;
        }
    }

    public void GetGift()           //兑换礼包
    {
        // Flags 0 to 4 mark the one-time codes. An empty list is filled with six false entries
        // before any index is read.
        if (playerData.getGifts.Count == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                playerData.getGifts.Add(false);
            }
        }
        // Each one-time code checks its flag, grants the reward, refreshes the affected display
        // and only then sets the flag. A used code only shows the failure message.
        if (inputField.text == "exp")
        {
            if (playerData.getGifts[0] == false)
            {
                playerData.exp += 1000;
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "兑换礼包成功，获得历练：1000！";
                giftShow.SetActive(true);
                //刷新角色升级经验信息
                playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp + "/" + levelUpExp;
                playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
                playerData.getGifts[0] = true;
            }
            else
            {
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "该礼包码已经使用，兑换礼包失败！";
                giftShow.SetActive(true);
            }
        }
        else if (inputField.text == "expexp")
        {
            if (playerData.getGifts[1] == false)
            {
                playerData.exp += 5000;
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "兑换礼包成功，获得历练：5000！";
                giftShow.SetActive(true);
                //刷新角色升级经验信息
                playertext.transform.GetChild(3).GetChild(4).GetComponent<Text>().text = playerData.exp + "/" + levelUpExp;
                playertext.transform.GetChild(3).GetComponent<Slider>().value = (float)playerData.exp / levelUpExp;
                playerData.getGifts[1] = true;
            }
            else
            {
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "该礼包码已经使用，兑换礼包失败！";
                giftShow.SetActive(true);
            }
        }
        else if (inputField.text == "dzexp")
        {
            if (playerData.getGifts[2] == false)
            {
                playerData.dzExp += 1000;
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "兑换礼包成功，获得打造经验：1000！";
                giftShow.SetActive(true);
                // Both crafting-experience labels are rewritten because the value appears in two
                // panels.
                showDzExp.text = "打造经验值：" + playerData.dzExp;
                showDzExp1.text = "打造经验值：" + playerData.dzExp;    //商店仓管对话框的打造经验显示
                playerData.getGifts[2] = true;
            }
            else
            {
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "该礼包码已经使用，兑换礼包失败！";
                giftShow.SetActive(true);
            }
        }
        else if (inputField.text == "money")
        {
            if (playerData.getGifts[3] == false)
            {
                playerData.money += 1000;
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "兑换礼包成功，获得铜钱：1000！";
                giftShow.SetActive(true);
                moneyShow.text = playerData.money.ToString();
                playerData.getGifts[3] = true;
            }
            else
            {
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "该礼包码已经使用，兑换礼包失败！";
                giftShow.SetActive(true);
            }
        }
        else if (inputField.text == "equips")
        {
            if (playerData.getGifts[4] == false)
            {

                // Adds 25 equipment entries: catalogue items 0 to 4 once for each element value 1
                // to 5, all at grade 4 and enhancement 8, with the four parallel lists filled
                // together.
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        playerData.bagEquips.Add(allItems.items[j]);
                        playerData.bagEquipsGrade.Add(4);
                        playerData.bagEquipsWuxing.Add(i + 1);
                        playerData.bagEquipsQh.Add(8);
                    }
                }
                //生成千血酒
                for (int i = 0; i < 10; i++)
                {
                    // Catalogue entry 70 is granted ten times, one AddItemToBag call per unit.
                    AddItemToBag(allItems.items[70]);
                }
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "兑换礼包成功，获得大量强力装备和千血酒！去背包瞧瞧吧";
                giftShow.SetActive(true);
                playerData.getGifts[4] = true;
            }
            else
            {
                giftShow.transform.GetChild(0).GetComponent<Text>().text = "该礼包码已经使用，兑换礼包失败！";
                giftShow.SetActive(true);
            }
        }
        else if (inputField.text == "equips666666")
        {
            // This code has no flag check and can be repeated. Items 56 to 60 are added for each
            // element 1 to 5 at grade 4 and enhancement 10, then items 79 to 82 with fixed
            // elements, then 200 units of entry 70. It sets flag 4, which makes the equips code
            // report as used afterwards.
            for (int k = 0; k < 5; k++)
            {
                for (int j = 0; j < 5; j++)
                {
                    playerData.bagEquips.Add(allItems.items[56 + j]);
                    playerData.bagEquipsGrade.Add(4);
                    playerData.bagEquipsWuxing.Add(k + 1);
                    playerData.bagEquipsQh.Add(10);
                }
            }
            playerData.bagEquips.Add(allItems.items[79]);
            playerData.bagEquipsGrade.Add(4);
            playerData.bagEquipsWuxing.Add(1);
            playerData.bagEquipsQh.Add(10);
            playerData.bagEquips.Add(allItems.items[80]);
            playerData.bagEquipsGrade.Add(4);
            playerData.bagEquipsWuxing.Add(4);
            playerData.bagEquipsQh.Add(10);
            playerData.bagEquips.Add(allItems.items[81]);
            playerData.bagEquipsGrade.Add(4);
            playerData.bagEquipsWuxing.Add(2);
            playerData.bagEquipsQh.Add(10);
            playerData.bagEquips.Add(allItems.items[82]);
            playerData.bagEquipsGrade.Add(4);
            playerData.bagEquipsWuxing.Add(5);
            playerData.bagEquipsQh.Add(10);
            for (int i = 0; i < 200; i++)
            {
                AddItemToBag(allItems.items[70]);
            }
            giftShow.transform.GetChild(0).GetComponent<Text>().text = "兑换GM礼包成功，获得大量强力装备和千血酒！去背包瞧瞧吧";
            giftShow.SetActive(true);
            playerData.getGifts[4] = true;
        }
        else if (inputField.text == "qxj50")
        {
            // Also repeatable: 50 units of entry 70, with no flag read or written.
            for (int i = 0; i < 50; i++)
            {
                AddItemToBag(allItems.items[70]);
            }
            giftShow.transform.GetChild(0).GetComponent<Text>().text = "兑换礼包成功，获得大量千血酒！去背包瞧瞧吧";
            giftShow.SetActive(true);
        }
        else
        {
            // Any other text, including an empty field, gets the not-found message. Matching uses
            // string equality, so it is exact and case-sensitive.
            giftShow.transform.GetChild(0).GetComponent<Text>().text = "礼包码不存在，兑换礼包失败！";
            giftShow.SetActive(true);

        }
        
    }

    //刷新背包信息
    public void RefreshBag()
    {
        // Unity's Destroy defers removal to the end of the frame, so childCount stays fixed while
        // this loop visits every old grid.
        if (bagItemShow.transform.childCount > 0)       //消耗品背包容器中有子物体时，删去
        {
            for (int i = 0; i < bagItemShow.transform.childCount; i++)
            {
                Destroy(bagItemShow.transform.GetChild(i).gameObject);
            }
        }
        bagItemGrids.Clear();       //消耗品背包格子集合清空

        if (bagEquipShow.transform.childCount > 0)       //装备背包容器中有子物体时，删去
        {
            for (int i = 0; i < bagEquipShow.transform.childCount; i++)
            {
                Destroy(bagEquipShow.transform.GetChild(i).gameObject);
            }
        }
        bagEquipGrids.Clear();      //装备背包格子集合清空

        if (ckEquipShow.transform.childCount > 0)       //装备仓库容器中有子物体时，删去
        {
            for (int i = 0; i < ckEquipShow.transform.childCount; i++)
            {
                Destroy(ckEquipShow.transform.GetChild(i).gameObject);
            }
        }
        ckEquipGrids.Clear();      //装备仓库格子集合清空

        // The selection is reset because the grids it referred to are destroyed above.
        gridIndex = 0; //选中格子的序号
        bagName = ""; //选中格子所在的背包

        //实例化消耗品背包格子对象   给消耗品背包格子赋值
        if (playerData.bagItems != null)        //储存背包物品存在
        {
            // Each grid is cloned from the bagGrid prefab. bagItemsAmounts is read at the same
            // index, so it must be at least as long as bagItems.
            for (int i = 0; i < playerData.bagItems.Count; i++)
            {
                GameObject bag = Instantiate(bagGrid);                              //实例化消耗品背包格子对象
                bag.transform.SetParent(bagItemShow.transform);                     //实例对象设置为消耗品背包容器子物体
                bagItemGrids.Add(bag);                                              //添加到消耗品背包格子集合
                bagItemGrids[i].transform.GetChild(0).GetComponent<Text>().text = playerData.bagItems[i].itemName;    //物品名称
                // Gray remains for a grade outside 0 to 4. For example, grade 2 gives green.
                Color c = Color.gray;
                if (playerData.bagItems[i].itemGrade == 0)      //物品颜色处理   0灰(白)  1蓝  2绿  3黄  4红
                {
                    c = Color.white;
                }
                else if (playerData.bagItems[i].itemGrade == 1)
                {
                    c = Color.blue;
                }
                else if (playerData.bagItems[i].itemGrade == 2)
                {
                    c = Color.green;
                }
                else if (playerData.bagItems[i].itemGrade == 3)
                {
                    c = Color.yellow;
                }
                else if (playerData.bagItems[i].itemGrade == 4)
                {
                    c = Color.red;
                }
                bagItemGrids[i].transform.GetChild(0).GetComponent<Text>().color = c;
                bagItemGrids[i].transform.GetChild(1).GetComponent<Text>().text = playerData.bagItemsAmounts[i].ToString();     //物品数量
                bagItemGrids[i].transform.GetChild(2).GetComponent<Text>().text = playerData.bagItems[i].ItemKind();           //物品类型
            }
            // Listeners are attached by walking the container's children after the grids are
            // created, each child calling ItemGridOnClick.
            for (int i = 0; i < bagItemShow.transform.childCount; i++)                              //消耗品背包格子点击事件注册
            {
                bagItemShow.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ItemGridOnClick);
            }
        }

        //实例化装备背包格子对象
        if (playerData.bagEquips!= null)        //储存装备背包物品存在
        {
            for (int i = 0; i < playerData.bagEquips.Count; i++)
            {
                GameObject bag = Instantiate(bagGrid);
                bag.transform.SetParent(bagEquipShow.transform);
                bagEquipGrids.Add(bag);
                // The name carries the element text from ItemWuxing for that slot's
                // bagEquipsWuxing value. Grade, element and enhancement all come from the parallel
                // lists at index i rather than from the Item.
                bagEquipGrids[i].transform.GetChild(0).GetComponent<Text>().text = playerData.bagEquips[i].itemName + "【" + playerData.bagEquips[i].ItemWuxing(playerData.bagEquipsWuxing[i]) + "】";       //物品名称
                // The switch has no default, so a grade outside 0 to 4 keeps the prefab's text
                // colour.
                switch (playerData.bagEquipsGrade[i])       //0灰(白)  1蓝  2绿  3黄  4红
                {
                    case 0:
                        bagEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        break;
                    case 1:
                        bagEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.blue;
                        break;
                    case 2:
                        bagEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.green;
                        break;
                    case 3:
                        bagEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                        break;
                    case 4:
                        bagEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        break;
                }      
                bagEquipGrids[i].transform.GetChild(1).GetComponent<Text>().text = "+" + playerData.bagEquipsQh[i];     //装备强化级数
                bagEquipGrids[i].transform.GetChild(2).GetComponent<Text>().text = playerData.bagEquips[i].ItemKind();       //物品类型
            }
            for (int i = 0; i < bagEquipShow.transform.childCount; i++)     //点击按钮
            {
                bagEquipShow.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(EquipGridOnClick);
            }
        }

        //实例化装备仓库格子对象
        if (playerData.ckEquips != null)        //储存装备仓库物品存在
        {
            // Storage grids follow the same pattern using ckEquipsWuxing, ckEquipsGrade and
            // ckEquipsQh, and their clicks go to CkGridOnClick.
            for (int i = 0; i < playerData.ckEquips.Count; i++)
            {
                GameObject bag = Instantiate(bagGrid);
                bag.transform.SetParent(ckEquipShow.transform);
                ckEquipGrids.Add(bag);
                ckEquipGrids[i].transform.GetChild(0).GetComponent<Text>().text = playerData.ckEquips[i].itemName + "【" + playerData.ckEquips[i].ItemWuxing(playerData.ckEquipsWuxing[i]) + "】";       //物品名称
                switch (playerData.ckEquipsGrade[i])        //0灰(白)  1蓝  2绿  3黄  4红
                {
                    case 0:
                        ckEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.white;
                        break;
                    case 1:
                        ckEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.blue;
                        break;
                    case 2:
                        ckEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.green;
                        break;
                    case 3:
                        ckEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.yellow;
                        break;
                    case 4:
                        ckEquipGrids[i].transform.GetChild(0).GetComponent<Text>().color = Color.red;
                        break;
                }
                ckEquipGrids[i].transform.GetChild(1).GetComponent<Text>().text = "+" + playerData.ckEquipsQh[i];     //装备强化级数
                ckEquipGrids[i].transform.GetChild(2).GetComponent<Text>().text = playerData.ckEquips[i].ItemKind();   //物品种类
            }
            for (int i = 0; i < ckEquipShow.transform.childCount; i++)
            {
                ckEquipShow.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(CkGridOnClick);            //点击按钮
            }
        }

        //刷新金币和铜钱显示
        moneyShow.transform.parent.parent.GetChild(4).GetChild(1).GetComponent<Text>().text = playerData.gold.ToString();
        // Gold is written just above through moneyShow's grandparent, and copper coins here, so
        // both totals match playerData after a rebuild.
        moneyShow.text = playerData.money.ToString();           //铜钱数量

    }
}
