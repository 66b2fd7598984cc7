/*
 * Handles puppets: the shop panel, buying, the owned list, fielding and discarding, and preparing
 * the fielded one for a fight. A puppet is kept only as a level and a kind, in three parallel
 * lists in playerData: levelsKl, kindsKl and isOn, where isOn is 0 for unfielded, 1 for front row
 * and 2 for back row. Its full stats are rebuilt by CreatKuileiData whenever they are needed, and
 * are never stored. Each handler finds out which button was clicked by comparing
 * EventSystem.current.currentSelectedGameObject with known children. ToBuyKuilei must run before
 * BuyKuilei, because it sets choseKlKind and choseKlLevel. ShowKuileis wires each row to
 * UseKuilei, and KuileiToFight uses IndexOfKuileiOn to pick the fielded puppet.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Xml.Serialization;
using UnityEngine.SceneManagement;
using Excel;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public partial class FightingManager : MonoBehaviour
{
    public List<Item> isDropItems = new List<Item>();//5*x 6*x
    int lpDropRate = 200;//1000 * x
    float length = 60;
    bool isFighting = true;//控制战斗开始结束，用于战斗地图已打赢状态下让Update停止刷新
    string[] enemyNamePrefixes = new string[] { "甲", "乙", "丙", "丁", "戊" };//怪物名称前缀
    /// <summary>
    /// Holds 26 stat labels. The puppet panels below fill their first 18 rows in the same order as
    /// these labels, from speed through jianshang; their last three rows differ.
    /// </summary>
    string[] proNames = new string[] { "速度", "生命", "攻击", "防御", "命中率", "暴击率", "闪避率", "抗爆",
        "攻击范围","伤害增幅","击退概率","无视防御概率","毒伤害","吸血","生命恢复","暴击倍率","反弹系数","减伤系数",
"价格加成","掉落加成","历练加成","击退时间","击退抵抗","毒抗","反弹抵抗","禁疗概率"};
    string[] enemyNames = new string[] { "毛贼", "无赖", "采花贼", "土匪", "流氓" };//1地
    string[] enemyBossNames = new string[] { "魔教护法", "魔教长老", "魔教圣女" };//3boss
    /// <summary>
    /// Holds 30 names, each starting with its own number from 1 to 30.
    /// </summary>
    string[] mapNames = new string[] { "1汉罗村外", "2汉罗集", "3汉罗湖", "4离乡路", "5飞沙渡",
    "6黑猪岭", "7开心镇", "8鬼见愁", "9平湖", "10连家沟",
    "11弓背桥", "12茶庵", "13冯家岭","14林集", "15朝宗桥",
    "16显陵", "17镜月湖", "18莫愁湖", "19丰乐集", "20大洪山",
    "21随县", "22荆门山", "23京山", "24沙洋", "25胡集",
    "26钟祥", "27汉水",
    "28魔宫一",  "29魔宫二", "30魔宫三" };
    List<GameObject> enemys = new List<GameObject>();//战斗的敌人
    List<EnemyData> enemyDatas = new List<EnemyData>();//战斗的敌人的数据
    int eNumMax = 5;
    /// <summary>
    /// Holds the money and gold balances and the three parallel puppet lists that every method here
    /// reads or changes.
    /// </summary>
    PlayerData playerData = new PlayerData();
    PlayerData playerDataNextLevel = new PlayerData();
    List<int> wuxingProKinds = new List<int>();
    List<float> wuxingProNums = new List<float>();
    public List<GameObject> learnSkills = new List<GameObject>();//0-4head 5cun 6cun 7secret
    List<Skill> cunSkills = new List<Skill>();
    //洞府属性
    List<float> proNumsOfSkills = new List<float>();//0-落雁剑 1-焚山掌 2-青刑指 3-泰极拳 4-双阴刀 5-混元诀 6-天神释 7-灭仙经
    List<float> proNumsOfPlayerJc = new List<float>();
    List<float> proNumsOfEquips = new List<float>();//0-10散装装备 6-沉渔剑 7-引鸿环 8-鸿渔衫  //大于10名头 11-18内功秘籍
    //洞府数据
    int m7_gN = -1;
    int m8_gN = -1;
    /// <summary>
    /// These three name arrays each hold nine entries.
    /// </summary>
    string[] cailiaoName = new string[] { "青铜锭", "精铁锭", "玄铁锭", "玛瑙", "翡翠", "橄榄", "蓝宝石", "绿宝石", "惊天玖玉" };
    string[] cailiaoJcName = new string[] { "青铜矿", "精铁矿", "玄铁矿", "玛瑙原石", "翡翠原石", "橄榄原石", "蓝宝石矿", "绿宝石矿", "玖玉原石" };
    string[] danyaoName = new string[] { "活血丹", "金创丹", "清心丹", "提气丹", "回神丹", "炼体丹", "炼心丹", "还魂丹", "永生丹" };
    //洞府设置

    int makeNeedNum = 8;
    int makeSuccessRate = 70;
    int MakeDanyaoNeed = 30;
    List<Item> itemsInShop_1 = new List<Item>();
    List<int> itemsInShop_1Grade = new List<int>();
    List<int> itemsInShop_1Wuxing = new List<int>();
    List<int> itemsInShop_1Qh=new List<int>();
    List<Item> itemsInShop_2 = new List<Item>();
    List<int> itemsInShop_2Grade = new List<int>();
    List<int> itemsInShop_2Wuxing = new List<int>();
    List<int> itemsInShop_2Qh = new List<int>();
    //选择购买傀儡档口及选择等级
    public void ToBuyKuilei()
    {
        // Both choices are reset first, so a click on an object outside the four shops leaves
        // choseKlKind at -1 and opens no panel.
        choseKlKind = -1;
        choseKlLevel = -1;
        //1选择档口种类
        for (int i = 0; i < 9; i++)
        {
            // Child i of each shop is the button for level i + 1, so levels run from 1 to 9. Each
            // of the four shop objects needs at least nine children, or GetChild throws.
            if (EventSystem.current.currentSelectedGameObject == kuileiShop_0.transform.GetChild(i).gameObject)
            {
                choseKlKind = 0;
                choseKlLevel = i + 1;
                break;
            }
            if (EventSystem.current.currentSelectedGameObject == kuileiShop_1.transform.GetChild(i).gameObject)
            {
                choseKlKind = 1;
                choseKlLevel = i + 1;
                break;
            }
            if (EventSystem.current.currentSelectedGameObject == kuileiShop_2.transform.GetChild(i).gameObject)
            {
                choseKlKind = 2;
                choseKlLevel = i + 1;
                break;
            }
            if (EventSystem.current.currentSelectedGameObject == kuileiShop_3.transform.GetChild(i).gameObject)
            {
                choseKlKind = 3;
                choseKlLevel = i + 1;
                break;
            }
        }

        if (choseKlKind != -1)
        {
            // Builds a preview from the chosen level and kind only; nothing is added to playerData
            // until BuyKuilei runs.
            EnemyData kuilei = CreatKuileiData(choseKlLevel, choseKlKind);
            buyKuilei.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money;
            buyKuilei.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "金元：" + playerData.gold;
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = kuilei.ename;
            // Stat rows 0 to 20 under this node are filled in a fixed order, and ShowKuileis uses
            // the same order for its rows.
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(0).GetComponent<Text>().text = kuilei.speed.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(1).GetComponent<Text>().text = kuilei.hpMax.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(2).GetComponent<Text>().text = kuilei.atk.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(3).GetComponent<Text>().text = kuilei.def.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(4).GetComponent<Text>().text = kuilei.hitRate.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(5).GetComponent<Text>().text = kuilei.crt.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(6).GetComponent<Text>().text = kuilei.evasionRate.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(7).GetComponent<Text>().text = kuilei.res.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(8).GetComponent<Text>().text = kuilei.hitRange.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(9).GetComponent<Text>().text = kuilei.damageUp.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(10).GetComponent<Text>().text = kuilei.beatBackRate.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(11).GetComponent<Text>().text = kuilei.wsRate.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(12).GetComponent<Text>().text = kuilei.damageOfPosion.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(13).GetComponent<Text>().text = kuilei.getHp.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(14).GetComponent<Text>().text = kuilei.recover.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(15).GetComponent<Text>().text = kuilei.crtUp.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(16).GetComponent<Text>().text = kuilei.fanTan.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(17).GetComponent<Text>().text = kuilei.jianshang.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(18).GetComponent<Text>().text = kuilei.noPosion.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(19).GetComponent<Text>().text = kuilei.noFanTan.ToString();
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(1).GetChild(1).GetChild(20).GetComponent<Text>().text = kuilei.noRecoverRate.ToString();
            // The price doubles with each level. For level 3, pow is 4, so kind 0 costs 8000
            // copper and every other kind costs 20 gold plus the equipment set. At level 9, pow is
            // 256.
            int pow = (int)(Math.Pow(2, choseKlLevel - 1));
            string need="";
            if(choseKlKind==0)
            {
                need = "使用铜钱：" + (2000 * pow);

            }
            else
            {
                need = "使用金元：" + (5*pow)+"\n外加装备等级"+ choseKlLevel+"级及以上，\n强化+7以上，品质卓越以上的装备一套";
            }
            buyKuilei.transform.GetChild(4).GetChild(0).GetChild(2).GetComponent<Text>().text =need;
            buyKuilei.SetActive(true);
        }
    }
    //购买傀儡
    public void BuyKuilei()
    {
        // Uses the same doubling as the price shown by ToBuyKuilei. It relies on choseKlKind and
        // choseKlLevel still holding the values set there.
        int pow = (int)(Math.Pow(2, choseKlLevel - 1));
        if (choseKlKind==0)
        {
            int need = 2000 * pow;
            if (playerData.money >= need)
            {
                playerData.money -= need;
                // All three lists grow together so that one index names the same puppet in each. A
                // new puppet always starts unfielded.
                playerData.levelsKl.Add(choseKlLevel);
                playerData.kindsKl.Add(choseKlKind);
                playerData.isOn.Add(0);
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "这是你的傀儡拿好了！\n（小二丢给你，差点掉地上了！）";
                smallMessage.SetActive(true);
            }
            else
            {
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "穷鬼赶紧出去，\n不要浪费我时间！";
                smallMessage.SetActive(true);
            }
        }
        else
        {
            int need = 5 * pow;
            if (playerData.gold>= need)
            {
                // The equipment check runs only after the gold check passes, and gold is taken
                // only when FindGiftsAndClear returns true. With too little gold, the equipment
                // call is never made.
                if(FindGiftsAndClear(choseKlLevel-1,7,2))
                {
                    playerData.gold -= need;
                    playerData.levelsKl.Add(choseKlLevel);
                    playerData.kindsKl.Add(choseKlKind);
                    playerData.isOn.Add(0);
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "这是您的傀儡，请拿好了！\n（小二毕恭毕敬的交到你手上！）";
                    smallMessage.SetActive(true);
                }
                else
                {
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "您没有符合要求的装备呀！";
                    smallMessage.SetActive(true);
                }
            }
            else
            {
                smallMessage.transform.GetChild(0).GetComponent<Text>().text = "没有金元就别裝大爷，\n出门左转去买低阶傀儡吧！";
                smallMessage.SetActive(true);
            }
        }
        // Both balances are redrawn after every attempt, whether it succeeded or failed.
        buyKuilei.transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money;
        buyKuilei.transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "金元：" + playerData.gold;
    }
    
    /// <summary>
    /// Returns the first index whose state is front or back. Returns -1 for an empty list or when
    /// none is fielded. UseKuilei clears every other state before it fields one, so this normally
    /// finds at most one.
    /// </summary>
    int IndexOfKuileiOn()//返回-1 表示未上阵
    {
        int index = -1;
        for (int i = 0; i < playerData.isOn.Count; i++)
        {
            if (playerData.isOn[i] == 1 || playerData.isOn[i] == 2)
            {
                index = i;
                break;
            }
        }
        return index;
    }
    /// <summary>
    /// Rebuilds the owned-puppet list from playerData. Row i is made from index i of the three
    /// lists, and UseKuilei treats a row's child index as that list index.
    /// </summary>
    public void ShowKuileis()
    {
        //先清理
        if (kuileis.transform.childCount > 0)
        {
            for (int i = 0; i < kuileis.transform.childCount; i++)
            {
                Destroy(kuileis.transform.GetChild(i).gameObject);
            }
        }
        // The count label sits three parents above the row container. It shows the length of
        // levelsKl.
        kuileis.transform.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "拥有傀儡数量：" + playerData.levelsKl.Count;
        for (int i = 0; i < playerData.levelsKl.Count; i++)
        {
            // Stats are rebuilt from level and kind, so the row always matches CreatKuileiData and
            // never reflects damage taken in a fight.
            EnemyData kuilei = CreatKuileiData(playerData.levelsKl[i], playerData.kindsKl[i]);
            GameObject kl = Instantiate(prefabOfKuilei);
            kl.transform.SetParent(kuileis.transform);
            kl.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = kuilei.ename;
            string state = "";
            if (playerData.isOn[i] == 1)//前
            {
                state = "<color=red>上阵前排</color>";
            }
            else if (playerData.isOn[i] == 2)//后
            {
                state = "<color=red>上阵后排</color>";
            }
            else//未上阵
            {
                state = "<color=white>未上阵</color>";
            }
            kl.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = state;
            kl.transform.GetChild(2).GetChild(1).GetChild(0).GetComponent<Text>().text = kuilei.speed.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(1).GetComponent<Text>().text = kuilei.hpMax.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(2).GetComponent<Text>().text = kuilei.atk.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(3).GetComponent<Text>().text = kuilei.def.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(4).GetComponent<Text>().text = kuilei.hitRate.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(5).GetComponent<Text>().text = kuilei.crt.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(6).GetComponent<Text>().text = kuilei.evasionRate.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(7).GetComponent<Text>().text = kuilei.res.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(8).GetComponent<Text>().text = kuilei.hitRange.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(9).GetComponent<Text>().text = kuilei.damageUp.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(10).GetComponent<Text>().text = kuilei.beatBackRate.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(11).GetComponent<Text>().text = kuilei.wsRate.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(12).GetComponent<Text>().text = kuilei.damageOfPosion.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(13).GetComponent<Text>().text = kuilei.getHp.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(14).GetComponent<Text>().text = kuilei.recover.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(15).GetComponent<Text>().text = kuilei.crtUp.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(16).GetComponent<Text>().text = kuilei.fanTan.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(17).GetComponent<Text>().text = kuilei.jianshang.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(18).GetComponent<Text>().text = kuilei.noPosion.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(19).GetComponent<Text>().text = kuilei.noFanTan.ToString();
            kl.transform.GetChild(2).GetChild(1).GetChild(20).GetComponent<Text>().text = kuilei.noRecoverRate.ToString();
        }

        //每一个傀儡添加按钮功能
        if (kuileis.transform.childCount > 0)
        {
            for (int i = 0; i < kuileis.transform.childCount; i++)
            {
                // Children 3, 4 and 5, and child 1 of child 7, all call the same UseKuilei.
                // UseKuilei tells them apart by the selected object and maps them to actions 1 to
                // 4.
                kuileis.transform.GetChild(i).GetChild(3).GetComponent<Button>().onClick.AddListener(UseKuilei);
                kuileis.transform.GetChild(i).GetChild(4).GetComponent<Button>().onClick.AddListener(UseKuilei);
                kuileis.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(UseKuilei);
                kuileis.transform.GetChild(i).GetChild(7).GetChild(1).GetComponent<Button>().onClick.AddListener(UseKuilei);
            }
        }
    }
    /// <summary>
    /// Builds a fresh EnemyData from level and kind alone. Most scaled stats grow as 2^(level-1).
    /// Fields a branch does not assign keep the values a new EnemyData has. A kind other than 0 to
    /// 3 returns such a default object with no name set.
    /// </summary>
    EnemyData CreatKuileiData(int level, int kind)
    {
        EnemyData data = new EnemyData();
        // For level 1, pow is 1. Each level above that doubles it.
        float pow = (float)(Math.Pow(2, level - 1));
        if (kind == 0)//低阶
        {
            data.ename = level + "级低阶傀儡";
            data.atk = 1 * pow;
            data.hpMax = 40 * pow;
            data.def = 40 * pow;
            data.speed = 20 + (level - 1);
            data.hitRate = 100;
            data.crt = level;
            data.evasionRate = level;
            data.res = level;
            data.hitRange = 1;
            data.damageUp = level * 0.2f;
            data.crtUp = 2f;
        }
        else if (kind == 1)//强攻
        {
            data.ename = level + "级强攻型傀儡";
            // Example at level 3 (pow 4): atk, hpMax and def are 320, speed is 30, hitRate is 106,
            // crt is 21, damageUp is 1.5 and crtUp is 2.6.
            data.atk = 80 * pow;
            data.hpMax = 80 * pow;
            data.def = 80 * pow;
            data.speed = 20 + 5 * (level - 1);
            data.hitRate = 100 + 3 * (level - 1);
            data.crt = level * 7;
            data.evasionRate = level;
            data.res = level;
            data.hitRange = 1;
            data.damageUp = level * 0.5f;
            data.crtUp = 2f + 0.2f * level;
        }
        else if (kind == 2)//固守
        {
            data.ename = level + "级固守型傀儡";
            data.atk = 4 * pow;
            data.hpMax = 240 * pow;
            data.def = 200 * pow;
            data.speed = 20 + (level - 1);
            data.hitRate = 100;
            data.crt = level;
            data.evasionRate = level;
            data.res = level;
            data.hitRange = 1;
            data.damageUp = level * 0.2f;
            // Only kinds 2 and 3 set recover. Kind 3 also sets noPosion and noFanTan, which are 65
            // each at level 3.
            data.recover = 8 * pow;
            data.crtUp = 2f;
        }
        else if (kind == 3)//御术
        {
            data.ename = level + "级御术型傀儡";
            data.atk = 4 * pow;
            data.hpMax = 160 * pow;
            data.def = 160 * pow;
            data.speed = 20 + (level - 1);
            data.hitRate = 100;
            data.crt = level;
            data.evasionRate = level;
            data.res = level;
            data.hitRange = 1;
            data.damageUp = level * 0.2f;
            data.recover = 2 * pow;
            data.crtUp = 2f;
            data.noPosion = 50 + 5 * level;
            data.noFanTan = 50 + 5 * level;
        }
        return data;
    }
    public void UseKuilei()//使用傀儡 同时只有一个显示在按钮上，有一个上阵名额
    {
        // klIndex stays -1 when the click came from none of the four buttons. Nothing changes then, but
        // the list is still redrawn.
        int klIndex = -1;
        int action = -1;//1 上阵前排 2上阵后排 3下阵 4丢弃
        // Scans each row's four buttons. The first match fixes both the row index and the action.
        for (int i = 0; i < kuileis.transform.childCount; i++)
        {
            if (EventSystem.current.currentSelectedGameObject == kuileis.transform.GetChild(i).GetChild(3).gameObject)
            {
                klIndex = i;
                action = 1;
                break;
            }
            if (EventSystem.current.currentSelectedGameObject == kuileis.transform.GetChild(i).GetChild(4).gameObject)
            {
                klIndex = i;
                action = 2;
                break;
            }
            if (EventSystem.current.currentSelectedGameObject == kuileis.transform.GetChild(i).GetChild(5).gameObject)
            {
                klIndex = i;
                action = 3;
                break;
            }
            if (EventSystem.current.currentSelectedGameObject == kuileis.transform.GetChild(i).GetChild(7).GetChild(1).gameObject)
            {
                klIndex = i;
                action = 4;
                break;
            }
        }
        if (klIndex != -1)
        {
            if (action == 1)
            {
                //先判断是否还未上阵
                if (playerData.isOn[klIndex] != 1)
                {
                    // Every state is cleared before the chosen puppet is set, so at most one
                    // puppet is fielded at a time. Moving a back-row puppet to the front also
                    // passes this check, because its state is 2, not 1.
                    for (int i = 0; i < playerData.isOn.Count; i++)
                    {
                        playerData.isOn[i] = 0;
                    }
                    playerData.isOn[klIndex] = 1;
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "上阵成功！";
                    smallMessage.SetActive(true);
                }
                else
                {
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "该傀儡早就上阵前排了！";
                    smallMessage.SetActive(true);
                }
            }
            else if (action == 2)
            {
                if (playerData.isOn[klIndex] != 2)
                {
                    for (int i = 0; i < playerData.isOn.Count; i++)
                    {
                        playerData.isOn[i] = 0;
                    }
                    playerData.isOn[klIndex] = 2;
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "上阵成功！";
                    smallMessage.SetActive(true);
                }
                else
                {
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "该傀儡早就上阵后排了！";
                    smallMessage.SetActive(true);
                }
            }
            else if (action == 3)
            {
                // Unfielding changes only this index. Other states are left as they are.
                if (playerData.isOn[klIndex] != 0)
                {
                    playerData.isOn[klIndex] = 0;
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "下阵成功！";
                    smallMessage.SetActive(true);
                }
                else
                {
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "该傀儡并没有上阵！";
                    smallMessage.SetActive(true);
                }
            }
            else if (action == 4)
            {
                // A fielded puppet can't be discarded; it must be unfielded with action 3 first.
                if (playerData.isOn[klIndex] != 0)
                {
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "该傀儡上阵中，无法丢弃！";
                    smallMessage.SetActive(true);
                }
                else
                {
                    // All three parallel lists lose the same index together so the remaining
                    // puppets stay aligned. Only an unfielded puppet reaches here, but one before
                    // the fielded puppet shifts its index, so onIndex follows it.
                    playerData.kindsKl.RemoveAt(klIndex);
                    playerData.levelsKl.RemoveAt(klIndex);
                    playerData.isOn.RemoveAt(klIndex);
                    if (klIndex < onIndex) onIndex--;
                    smallMessage.transform.GetChild(0).GetComponent<Text>().text = "该傀儡已经丢弃！\n再也无法找回！";
                    smallMessage.SetActive(true);
                }
            }
            // A fighting puppet that is no longer fielded leaves the fight, as KuileiToFight
            // leaves one out; the next fight takes the fielded puppet.
            if (kuileiJoinFight && playerData.isOn[onIndex] == 0)
            {
                kuileiJoinFight = false;
                kuileitext.gameObject.SetActive(false);
                kuileitextJy.gameObject.SetActive(false);
            }
        }
        // The list is rebuilt after every click so that the state labels and the count match
        // playerData.
        ShowKuileis();
    }
    //显示傀儡 onIndex
    public void KuileiToFight() //演武场中展示信息及头像 和战斗相同操作
    {
        //先清空原傀儡数据
        kuileiJoinFight = false;
        // The fight puppet is taken from the current states. onIndex is -1 when none is fielded,
        // and kuileiJoinFight stays false.
        onIndex = IndexOfKuileiOn();
        //如果傀儡上阵把当前引用改为上阵傀儡 未上阵的话把该条状显示隐藏掉
        if (onIndex != -1)//不存在即不上阵
        {
            kuileiJoinFight = true;
            kuileitext.gameObject.SetActive(true);
            kuileitextJy.gameObject.SetActive(true);
            // A new object is built each time, so HP starts full and poison counters start at
            // zero. The fight always starts from the base stats for this puppet's level and kind.
            kuileiOn = CreatKuileiData(playerData.levelsKl[onIndex], playerData.kindsKl[onIndex]);
            kuileiOn.isNoRecover = false;
            // Children 3 and 4 of both bars are hidden when a fight is set up.
            kuileitext.transform.GetChild(3).gameObject.SetActive(false);
            kuileitext.transform.GetChild(4).gameObject.SetActive(false);
            kuileitextJy.transform.GetChild(3).gameObject.SetActive(false);
            kuileitextJy.transform.GetChild(4).gameObject.SetActive(false);
            kuileiOn.posionN = 0;
            kuileiOn.posionL = 0;
            kuileiOn.posionT = 0;

            kuileiOn.hp = kuileiOn.hpMax;
            kuileitext.text = kuileiOn.ename;
            kuileitext.transform.GetChild(0).GetComponent<Slider>().value = 1f;
            kuileitext.transform.GetChild(1).GetComponent<Text>().text = kuileiOn.hp + "/" + kuileiOn.hpMax;
            kuileitext.transform.GetChild(2).GetComponent<Slider>().value = 0f;
            kuileitextJy.text = kuileiOn.ename;
            kuileitextJy.transform.GetChild(0).GetComponent<Slider>().value = 1f;
            kuileitextJy.transform.GetChild(1).GetComponent<Text>().text = kuileiOn.hp + "/" + kuileiOn.hpMax;
            kuileitextJy.transform.GetChild(2).GetComponent<Slider>().value = 0f;
            // The front-row puppet's bar moves to the first sibling position and the back-row
            // puppet's bar moves to the last. Both bars are moved the same way.
            if (playerData.isOn[onIndex] == 1)//上阵在前排
            {
                kuileitext.transform.SetAsFirstSibling();
                kuileitextJy.transform.SetAsFirstSibling();
            }
            else
            {
                kuileitext.transform.SetAsLastSibling();
                kuileitextJy.transform.SetAsLastSibling();
            }
        }
        else
        {
            kuileitext.gameObject.SetActive(false);
            kuileitextJy.gameObject.SetActive(false);
        }
    }
}
