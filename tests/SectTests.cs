/*
 * Runs FightingManager through host scripts over save folders built by Hero and Bag, and checks
 * the messages, labels and player data it prints. The Scene prefix writes the four sect names into
 * the rows, since joining and leaving compare against those texts. The tests cover joining fees
 * and demands, the paid twenty-question test, the forging ore check, leaving, panel opening,
 * training a chain to 40, the sect 7 and 8 gifts, the skill list and the exp labels.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

/// <summary>
/// The sects: joining, the sect-5 test, the forging sect, leaving, the sect skill panels, gifts to
/// the masters of sects 7 and 8, the skill list.
/// </summary>
public class SectTests
{
    // The sect names the scene's rows hold, as the code compares them.
    const string Scene = "add FightingManager\n"
        + "text FightingManager.menPaisShow/1/0 \"盖   帮\"\ntext FightingManager.menPaisShow/2/0 \"吾   当\"\n"
        + "text FightingManager.menPaisShow/3/0 \"绍   林\"\ntext FightingManager.menPaisShow/4/0 \"塘   门\"\n";

    /// <summary>
    /// Answer i is typed into row i of the test sheet; row 19 is the one a test changes to score
    /// 19.
    /// </summary>
    static readonly string[] Answers = { "史诗", "武皇", "元楚", "金", "肖枫", "铁齿门", "丙", "丙", "丙", "不能",
        "心有灵犀一点通", "奔流到海不复回", "论语", "500500", "8", "祖冲之", "药王谷", "3", "鄂", "不愿意" };

    /// <summary>
    /// Every hero starts outside any sect; the fields given here come later and override that.
    /// </summary>
    static string Hero(string fields) => HostRun.Hero("\"menpai\":\"无\"", fields);

    /// <summary>
    /// Bag equipment: each piece is kind, level, upgrade, grade, element.
    /// </summary>
    static string Bag(params int[][] pieces)
    {
        // Only kind and level go into each item; upgrade, grade and element go into the parallel
        // lists at the same index.
        return "\"bagEquips\":[" + string.Join(",", pieces.Select(p => "{\"itemKind\":" + p[0] + ",\"itemLevel\":" + p[1] + "}")) + "],"
            + "\"bagEquipsQh\":[" + string.Join(",", pieces.Select(p => p[2])) + "],"
            + "\"bagEquipsGrade\":[" + string.Join(",", pieces.Select(p => p[3])) + "],"
            + "\"bagEquipsWuxing\":[" + string.Join(",", pieces.Select(p => p[4])) + "]";
    }

    /// <summary>
    /// One piece of each kind 0-4, all alike.
    /// </summary>
    static int[][] Set(int level, int qh, int grade, int wuxing)
    {
        return Enumerable.Range(0, 5).Select(k => new[] { k, level, qh, grade, wuxing }).ToArray();
    }

    [Fact]
    public void Sect1TakesItsFeeAndCountsTheSect()
    {
        // Traced: the sect 1 fee shows as 1000, and joining takes money from 2500 to 1500. It sets
        // the sect label and the slot 6 label. A second join while already in a sect brings up the
        // have-a-sect message.
        string output = HostRun.Run(Scene + "frames 1\ncall FightingManager ShowMoneyNumToJoinMenpai_1\ntext FightingManager.moneyOfJoinMenpai_1\n"
            + "call FightingManager JoinMenpai_1\ntext FightingManager.smallMessage/0\nget FightingManager playerData.money\n"
            + "text FightingManager.menPaisShow/../../../../1/1\ntext FightingManager.equipsShow/6/0\n"
            + "active FightingManager.haveMenpaiMessage false\ncall FightingManager JoinMenpai_2\nactive FightingManager.haveMenpaiMessage\n",
            Hero("\"money\":2500"));
        Assert.Equal("1000\n你加入了【盖   帮】\n1500\n盖   帮\n碧玉杖\ntrue\n", output);
    }

    [Theory]
    [InlineData(2, 10000, "吾   当", "归墟拂尘")]
    [InlineData(3, 100000, "绍   林", "兽骨木鱼")]
    [InlineData(4, 300000, "塘   门", "暴雨梨花")]
    public void Sects2To4TakeAFeeAndEquipment(int sect, int fee, string name, string treasure)
    {
        // Sect 2 takes one weapon of element 1, level > 1, upgrade > 4, grade > 1; sects 3 and 4
        // a set of element 5, level > 3 and element 4, level > 5, upgrade > 5, grade > 1.
        int[][] wanted = sect == 2 ? new[] { new[] { 0, 2, 5, 2, 1 } } : Set(sect == 3 ? 4 : 6, 6, 2, sect == 3 ? 5 : 4);
        // A strong piece of element 0 that meets none of the demands; after the join it alone is
        // left, so the element list reads [0].
        int[] other = { 4, 9, 9, 9, 0 };
        string join = Scene + "frames 1\ncall FightingManager JoinMenpai_" + sect + "\n";
        // Money equals the fee, so a paid join leaves 0.
        string output = HostRun.Run(join + "text FightingManager.smallMessage/0\nget FightingManager playerData.money\n"
            + "get FightingManager playerData.bagEquipsWuxing\ntext FightingManager.equipsShow/6/0\n",
            Hero("\"money\":" + fee + "," + Bag(wanted.Append(other).ToArray())));
        Assert.Equal("你加入了【" + name + "】\n0\n[0]\n" + treasure + "\n", output);

        // One requirement short, or the fee short by one: refused, nothing taken.
        string refused = join + "text FightingManager.notEnoughMoneyMessage/0\nget FightingManager playerData.menpai\nget FightingManager playerData.bagEquips.Count\n";
        for (int i = 1; i < 5; i++)
        {
            int[][] shortOne = wanted.Select(p => (int[])p.Clone()).ToArray();
            // For i = 1 to 3, level, upgrade or grade drops by one; i = 4 sets element 0. For
            // example, sect 2's level 2 drops to 1 and fails level > 1.
            shortOne[0][i] = i == 4 ? 0 : shortOne[0][i] - 1;
            // Each refusal leaves the hero outside any sect and the bag count unchanged.
            Assert.Equal("你好像没有我想要的" + (sect == 2 ? "武器" : "装备") + "哟！\n无\n" + wanted.Length + "\n",
                HostRun.Run(refused, Hero("\"money\":" + fee + "," + Bag(shortOne))));
        }
        Assert.Equal("你好像没有足够的铜钱哟！\n无\n" + wanted.Length + "\n", HostRun.Run(refused, Hero("\"money\":" + (fee - 1) + "," + Bag(wanted))));
    }

    [Fact]
    public void Sect5TestWantsAllTwentyAnswers()
    {
        string fill = string.Concat(Answers.Select((a, i) => "text FightingManager.testQ/1/0/0/0/" + i + "/1 " + a + "\n"));
        // Traced with 45 gold: the test opens for 20, leaving 25, and the empty sheet scores 0.
        // Learning before passing is refused and the panel stays hidden. One wrong answer scores
        // 19, and all twenty pass. The panel then opens, and a further test is refused as already
        // passed, taking no gold.
        string output = HostRun.Run("add FightingManager\nframes 1\nactive FightingManager.testQ false\nactive FightingManager.menpaiSkills_5/../../../.. false\n"
            + "call FightingManager ToTest\nactive FightingManager.testQ\nget FightingManager playerData.gold\n"
            // The first answer sheet is empty.
            + "call FightingManager TestResult\ntext FightingManager.notEnoughMoneyMessage/0\n"
            + "call FightingManager ToLearnSkillsOfMenpai5\ntext FightingManager.notEnoughMoneyMessage/0\nactive FightingManager.menpaiSkills_5/../../../..\n"
            + fill + "text FightingManager.testQ/1/0/0/0/19/1 愿意\ncall FightingManager TestResult\ntext FightingManager.notEnoughMoneyMessage/0\n"
            + "text FightingManager.testQ/1/0/0/0/19/1 不愿意\ncall FightingManager TestResult\ntext FightingManager.notEnoughMoneyMessage/0\n"
            + "call FightingManager ToLearnSkillsOfMenpai5\nactive FightingManager.menpaiSkills_5/../../../..\n"
            + "call FightingManager ToTest\ntext FightingManager.notEnoughMoneyMessage/0\nget FightingManager playerData.gold\n",
            Hero("\"gold\":45"));
        Assert.Equal("true\n25\n很遗憾，你没有通过文考！只答对了【0】题\n请先通过文考再来学习武功！\nfalse\n"
            + "很遗憾，你没有通过文考！只答对了【19】题\n恭喜您通过了文考！\ntrue\n你早就通过了文考！\n25\n", output);

        // 19 gold is one short of the 20 the test takes, so it is refused with gold unchanged.
        Assert.Equal("你好像没有足够的金元哟！\n19\n", HostRun.Run("add FightingManager\nframes 1\ncall FightingManager ToTest\n"
            + "text FightingManager.notEnoughMoneyMessage/0\nget FightingManager playerData.gold\n", Hero("\"gold\":19")));
    }

    [Theory]
    [InlineData(1, 7, "\n[2]\ntrue\n")]
    [InlineData(1, 4, "材料不足，攒够再来吧！\n[4]\nfalse\n")]
    [InlineData(0, 7, "年轻人，你还无法领悟我的技能，去修炼修炼再来吧！\n[7]\nfalse\n")]
    public void ForgingSectTakesFiveOresOfTheHerosLevel(int level, int ores, string expected)
    {
        // At level 1 the ore is named; 7 ores lose 5, leaving 2, and open the learn panel, while 4
        // ores are refused. Level 0 gets no ore name and is refused.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager ShowCailiaoName\ntext FightingManager.clName\n"
            + "active FightingManager.learnSkillsOfMenpai_0 false\ncall FightingManager PassMenpai_0\ntext FightingManager.showMessageMenpai_0/0\n"
            + "get FightingManager playerData.bagItemsAmounts\nactive FightingManager.learnSkillsOfMenpai_0\n",
            Hero("\"level\":" + level + ",\"bagItems\":[{\"itemName\":\"青铜矿\",\"itemKind\":7,\"itemLevel\":1}],\"bagItemsAmounts\":[" + ores + "]"));
        Assert.Equal((level > 0 ? "青铜矿" : "") + "\n" + expected, output);
    }

    [Fact]
    public void LeavingTheBeggarsRaisesTheirFee()
    {
        // Worked: sect 1's fee of 1000, doubled for six earlier leaves and this one, would be
        // 128000, so 100000 shows. A second leave outside any sect leaves the message untouched.
        string output = HostRun.Run(Scene + "frames 1\ncall FightingManager LeaveMenpai\ntext FightingManager.smallMessage/0\n"
            + "text FightingManager.menPaisShow/../../../../1/1\ntext FightingManager.equipsShow/6/0\n"
            + "call FightingManager ShowMoneyNumToJoinMenpai_1\ntext FightingManager.moneyOfJoinMenpai_1\n"
            + "text FightingManager.smallMessage/0 none\ncall FightingManager LeaveMenpai\ntext FightingManager.smallMessage/0\n",
            Hero("\"menpai\":\"盖   帮\",\"leaveMenpai_1\":6"));
        // The fee doubles for each leave, up to 100000.
        Assert.Equal("你退出了【盖   帮】\n无\n无\n100000\nnone\n", output);
    }

    [Fact]
    public void LearnButtonOpensOnlyTheHerosSectPanel()
    {
        // In sect 2, row 4's learn button brings up the not-in-sect message instead of panel 4,
        // while row 2's opens panel 2.
        string output = HostRun.Run(Scene + "frames 1\nactive FightingManager.learnSkills.2 false\nactive FightingManager.learnSkills.4 false\n"
            + "active FightingManager.notInMenpaiMessage false\nclick FightingManager.menPaisShow/4/4\n"
            + "active FightingManager.learnSkills.4\nactive FightingManager.notInMenpaiMessage\n"
            + "click FightingManager.menPaisShow/2/4\nactive FightingManager.learnSkills.2\n", Hero("\"menpai\":\"吾   当\""));
        Assert.Equal("false\ntrue\ntrue\n", output);
    }

    [Theory]
    [InlineData(0, 9, 4201, 1)]
    [InlineData(1, 0, 42001, 1)]
    [InlineData(2, 12, 84001, 2)]
    [InlineData(3, 24, 166001, 4)]
    [InlineData(4, 36, 125001, 3)]
    [InlineData(5, 48, 249001, 6)]
    [InlineData(6, 57, 166001, 4)]
    [InlineData(7, 69, 249001, 6)]
    [InlineData(8, 78, 249001, 6)]
    public void SkillPanelLearnsAndTrainsTo40(int panel, int id, int exp, int wine)
    {
        // A chain's first skill at level 38 and the wine its last step takes; exp pays for two
        // steps and the chain's next skill, with 1 left. Panel 0 (forging) spends dzExp.
        string panelPath = "FightingManager.menpaiSkills_" + panel;
        // Panel 1 keeps its message and level-40 marker at fields of their own; the other panels
        // keep them at paths above their rows.
        string message = panel == 1 ? "FightingManager.notEnoughExpMessage/0" : panelPath + "/../../../1/0";
        string max = panel == 1 ? "FightingManager.levelIs40" : panelPath + "/../../../2";
        // Panel 0 prints dzExp in its own label. The others print the exp label and a value equal
        // to exp / 2000: 1 gives 0.0005 and 1000000 gives 500.
        string left = panel == 0 ? "text FightingManager.showDzExp\n" : "text " + panelPath + "/../../../../2/0\nvalue FightingManager.playertext/3\n";
        // Rows 0 and 1 get chain ids id and id + 1 before the first frame.
        string setup = "add FightingManager\ntext " + panelPath + "/0/6 " + id + "\ntext " + panelPath + "/1/6 " + (id + 1) + "\nframes 1\n";
        // All 21 pass flags are set, and the hero holds only the chain's first skill, not in use.
        string hero = "\"passIt\":[" + string.Join(",", Enumerable.Repeat("true", 21)) + "],\"skills\":[{\"id\":" + id + "}],\"skillUse\":[false],";
        string wineInBag = "\"bagItems\":[{\"itemName\":\"千血酒\",\"itemKind\":8,\"itemLevel\":10}],\"bagItemsAmounts\":[" + wine + "]";

        // Traced: row 1 is refused while its predecessor is at 38. Two clicks raise row 0 to 40
        // and use up the wine, emptying the bag, and a third click shows the max marker. Row 1
        // then learns at level 0, and a second click is refused for lack of consumables, leaving
        // 1.
        string output = HostRun.Run(setup + "text " + panelPath + "/0/1\nclick " + panelPath + "/1/5\ntext " + message + "\n"
            + "click " + panelPath + "/0/5\nclick " + panelPath + "/0/5\ntext " + panelPath + "/0/1\nget FightingManager playerData.bagItems.Count\n"
            + "active " + max + " false\nclick " + panelPath + "/0/5\nactive " + max + "\n"
            + "click " + panelPath + "/1/5\ntext " + panelPath + "/1/1\ntext " + message + " none\n"
            + "click " + panelPath + "/1/5\ntext " + message + "\ntext " + panelPath + "/1/1\n" + left,
            Hero(hero + "\"skillLevels\":[38],\"" + (panel == 0 ? "dzExp" : "exp") + "\":" + exp + "," + wineInBag));
        Assert.Equal("当前等级：38\n前置技能尚未修炼到接近飞仙，无法学习！\n当前等级：40\n0\ntrue\n当前等级：0\n修炼所需消耗品不足，无法学习！\n当前等级：0\n"
            + (panel == 0 ? "打造经验值：1\n" : "当前历练：1\n0.0005\n"), output);

        // At level 39 without wine: refused, nothing spent.
        output = HostRun.Run(setup + "click " + panelPath + "/0/5\ntext " + message + "\ntext " + panelPath + "/0/1\n" + left,
            Hero(hero + "\"skillLevels\":[39],\"" + (panel == 0 ? "dzExp" : "exp") + "\":1000000"));
        Assert.Equal("修炼飞仙所需千血酒数量为【" + wine + "】个，数量不足，无法学习！\n当前等级：39\n"
            + (panel == 0 ? "打造经验值：1000000\n" : "当前历练：1000000\n500\n"), output);
    }

    [Theory]
    [InlineData(7, 72, 7, 3, "需赠予装备等级7级及以上，\n强化+7以上，品质卓越以上的装备一套")]
    [InlineData(8, 81, 8, 12, "需赠予装备等级8级及以上，\n强化+7以上，品质卓越以上的装备一套")]
    public void MastersOfSects7And8TeachAfterTheGift(int panel, int id, int level, int flag, string wanted)
    {
        // A set of level >= sect level, upgrade > 7, grade > 2; each piece below has one short.
        int[][] shortOnes = { new[] { 0, level - 1, 8, 3, 0 }, new[] { 1, level, 7, 3, 0 }, new[] { 2, level, 8, 2, 0 }, new[] { 3, level, 8, 3, 0 } };
        string row = "FightingManager.menpaiSkills_" + panel + "/3";
        string script = "add FightingManager\ntext " + row + "/6 " + id + "\nframes 1\n"
            + "click " + row + "/5\ntext FightingManager.smallMessage/0\nclick " + row + "/7\ntext FightingManager.smallMessage/0\n"
            + "text " + row + "/7/0\nget FightingManager playerData.passIt." + flag + "\nget FightingManager playerData.bagEquips.Count\n"
            + "click " + row + "/5\ntext " + row + "/1\n";

        // Without a set, the demand is shown, the flag stays false, all 4 pieces stay and learning
        // shows no level.
        Assert.Equal("今日恐怕没空教你！\n" + wanted + "\n<color=white>赠礼</color>\nfalse\n4\n\n",
            HostRun.Run(script, Hero("\"exp\":100000," + Bag(shortOnes))));

        string folder = Hero("\"exp\":100000," + Bag(shortOnes.Concat(Set(level, 8, 3, 0)).ToArray()));
        // With the set added, the bag drops from 9 pieces to 4, the flag turns true and learning
        // gives level 0; SaveGame prints the folder.
        Assert.Equal("今日恐怕没空教你！\n礼物我收下了，\n你可以来学习武学了！\n<color=red>已赠</color>\ntrue\n4\n当前等级：0\n" + folder + "\n",
            HostRun.Run(script + "call FightingManager SaveGame\n", folder));
        // The gift is kept across a restart.
        Assert.Equal("<color=red>已赠</color>\n", HostRun.Run("add FightingManager\nframes 1\ntext " + row + "/7/0\n", folder));
    }

    [Fact]
    public void Sect8TeachesOneChainOnly()
    {
        // The hero already has id 81 of this sect. Row 0's skill is refused and shows no level,
        // while row 4's learns at 0 for 9000 exp, 20000 down to 11000.
        string output = HostRun.Run("add FightingManager\ntext FightingManager.menpaiSkills_8/0/6 78\ntext FightingManager.menpaiSkills_8/4/6 82\nframes 1\n"
            + "click FightingManager.menpaiSkills_8/0/5\ntext FightingManager.smallMessage/0\ntext FightingManager.menpaiSkills_8/0/1\n"
            + "click FightingManager.menpaiSkills_8/4/5\ntext FightingManager.menpaiSkills_8/4/1\nget FightingManager playerData.exp\n",
            Hero("\"exp\":20000,\"passIt\":[" + string.Join(",", Enumerable.Repeat("true", 21)) + "],\"skills\":[{\"id\":81}],\"skillLevels\":[39],\"skillUse\":[false]"));
        Assert.Equal("本门技能你已经修炼了一种！\n不要太贪心呀！\n\n当前等级：0\n11000\n", output);
    }

    [Fact]
    public void SkillListFiltersAndPutsSkillsInUseWithinTheLevelsNumber()
    {
        // Level 1 uses 3 skills; 0 and 12 are attack skills, of which one may be in use.
        string output = HostRun.Run("add FightingManager\nframes 1\nvalue FightingManager.skillsChose 5\ncall FightingManager ShowSkills\nframes 1\n"
            + "text FightingManager.pSkillsShow/0/0\ntext FightingManager.pSkillsShow/1/0\nget FightingManager pSkillsShow.transform.childCount\n"
            + "value FightingManager.skillsChose 0\ncall FightingManager ShowSkills\nframes 1\n"
            + "click FightingManager.pSkillsShow/0/4\ntext FightingManager.pSkillsShow/0/4/0\nget FightingManager playerData.ProNums.9\n"
            + "active FightingManager.pSkillsShow/2/7 false\nclick FightingManager.pSkillsShow/2/4\nactive FightingManager.pSkillsShow/2/7\n"
            + "click FightingManager.pSkillsShow/1/4\nclick FightingManager.pSkillsShow/3/4\ntext FightingManager.pSkillsShow/../../../../1/1/0\n"
            + "active FightingManager.pSkillsShow/4/7 false\nclick FightingManager.pSkillsShow/4/4\nactive FightingManager.pSkillsShow/4/7\n"
            + "click FightingManager.pSkillsShow/0/4\ntext FightingManager.pSkillsShow/0/4/0\ncall FightingManager GetIsUseSkillNum\n"
            + "get FightingManager playerData.ProNums.9\nvalue FightingManager.skillsChose 1\ncall FightingManager ShowSkills\nframes 1\n"
            + "show FightingManager.pSkillsShow/../../../../1\ntext FightingManager.pSkillsShow/0/0\ntext FightingManager.pSkillsShow/1/0\nget FightingManager pSkillsShow.transform.childCount\n",
            Hero("\"level\":1,\"skills\":[{\"id\":0},{\"id\":3},{\"id\":12},{\"id\":4},{\"id\":15}],\"skillLevels\":[10,10,10,10,10],\"skillUse\":[false,false,false,false,false]"));
        Assert.Equal("太疾剑法之卷一《泰然若剑》\n《破》之卷一\n2\n"
            + "<color=red>已使用</color>\n0.39999998\ntrue\n使用数量：3/3\ntrue\n<color=white>使用</color>\n2\n0.14999999\n"
            + "FightingManager.pSkillsShow/../../../../1/0/0: 修炼数量：5\nFightingManager.pSkillsShow/../../../../1/1/0: 使用数量：2/3\n"
            + "FightingManager.pSkillsShow/../../../../1/2: 米侠\n《刚猛》之卷一\n《刚猛》之卷二\n2\n", output);
    }

    [Fact]
    public void ExpLabelsOfTheSkillPanelsRefresh()
    {
        // Every label is set to old first, so the checks show that the call rewrote each one; the
        // same commands without old then print them.
        string stale = string.Concat(Enumerable.Range(1, 8).Select(n => "text FightingManager.menpaiSkills_" + n + "/../../../../2/0 old\n"))
            + "text FightingManager.menpaiSkills_6/../../../../6/0 old\ntext FightingManager.showDzExp old\ntext FightingManager.showDzExp1 old\n";
        string output = HostRun.Run("add FightingManager\nframes 1\n" + stale + "call FightingManager ShowAllExpNumInLearnSkill\n"
            + stale.Replace(" old\n", "\n"), Hero("\"exp\":123,\"money\":45,\"dzExp\":67"));
        // Eight exp labels, then panel 6's money label and both dzExp labels.
        Assert.Equal(string.Concat(Enumerable.Repeat("当前历练：123\n", 8)) + "当前铜钱：45\n打造经验值：67\n打造经验值：67\n", output);
    }
}
