/*
 * Runs FightingManager scripts against saved heroes built from JSON field lists, then checks
 * printed labels, messages, fight logs and player data. Save stamps the leave time with the
 * current Unix time, and EquipSet fills the bag with five matching pieces for puppet purchases.
 * The trial tests call StopFight first so a trial fight runs on its own. Several tests pass a seed
 * so the fight's random outcomes repeat between runs.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// FightingManager's trials (五行之塔, 聚宝阁, 木人巷) and puppets: buying, fielding, fighting.
/// </summary>
public class TrialTests
{
    // A hero of level 9 beats every level-1 trial; level 0 lets a map fight last.
    const string Strong = "\"level\":9,\"hitRange\":1";
    const string Weak = "\"level\":0,\"hitRange\":1";

    /// <summary>
    /// A leave time of now, so the day's attempts are not reset.
    /// </summary>
    static string Save(string fields) => HostRun.Hero("\"pname\":\"侠\",\"leaveTimeSecond\":" + DateTimeOffset.UtcNow.ToUnixTimeSeconds(), fields);

    /// <summary>
    /// Five pieces (kinds 0-4) of the given level, +8 and of grade 3, as a puppet of kind 1-3 asks.
    /// </summary>
    static string EquipSet(int level)
    {
        // For example, EquipSet(3) yields pieces e0 through e4, with e0 of kind 0 through e4 of
        // kind 4, all at itemLevel 3.
        string items = string.Join(",", Enumerable.Range(0, 5).Select(k => $"{{\"itemName\":\"e{k}\",\"itemKind\":{k},\"itemLevel\":{level}}}"));
        // These arrays line up index for index with bagEquips, so every piece is +8, grade 3 and
        // wuxing 0.
        return $"\"bagEquips\":[{items}],\"bagEquipsQh\":[8,8,8,8,8],\"bagEquipsGrade\":[3,3,3,3,3],\"bagEquipsWuxing\":[0,0,0,0,0]";
    }

    /// <summary>
    /// Each row gives the trial's button prefix, its attempt-count field, the guard name shown, the
    /// space-separated names a drop may have, and the seed.
    /// </summary>
    [Theory]
    [InlineData("wuxingzhitas", "wxztN", "金之守卫Lv1", "木棍 汉罗巾 汉罗甲 汉罗鞋 汉罗戒 青铜锭", 1)]
    [InlineData("jubaoges", "jbgN", "聚宝阁守卫Lv1", "青铜锭 千血酒", 1)]
    [InlineData("murenxiangs", "mrxN", "木人巷守卫Lv1", "青铜锭", 2)]
    public void TrialButtonFightsThreeGuardsSpendsAnAttemptAndGivesItsDrops(string trial, string attempts, string guard, string drops, int seed)
    {
        // The hero starts with one attempt. The script reads the count, clicks the trial and lists
        // its enemies, then waits 500 frames for the fight. It then rereads the count and log,
        // dumps the bag, and clicks once more with no attempts left.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager StopFight\n"
            + $"text FightingManager.{trial}/../../../../1/0\nclick FightingManager.{trial}/0/1/0\nshow FightingManager.enemyJyPanel\n"
            + $"frames 500\ntext FightingManager.{trial}/../../../../1/0\ntext FightingManager.fightingInforJy\n"
            + "get FightingManager playerData.bagItems\nget FightingManager playerData.bagEquips\n"
            + $"click FightingManager.{trial}/0/1/0\ntext FightingManager.smallMessage/0\n",
            Save($"{Strong},\"{attempts}\":1"), seed);

        // The label goes from 1/20 to 0/20, so one click spends exactly one attempt.
        Assert.StartsWith("挑战次数：1/20\n", output);
        // The three guards differ only by the suffix 甲, 乙 or 丙, taken from the string by index.
        for (int i = 0; i < 3; i++) Assert.Contains($"FightingManager.enemyJyPanel/{i}/5: {guard}【{"甲乙丙"[i]}】\n", output);
        Assert.Contains("挑战次数：0/20\n", output);
        Assert.Contains("------------战斗胜利------------", output);
        // Only the text from 获得以下战利品 onward is searched, so bracketed names earlier in the log are
        // not taken for drops.
        string[] got = Regex.Matches(output.Substring(output.IndexOf("获得以下战利品")), "【([^】]+)】X1").Select(m => m.Groups[1].Value).ToArray();
        Assert.NotEmpty(got);
        Assert.All(got, name => Assert.Contains(name, drops.Split(' ')));
        // Each drop must also appear as an itemName in the dumped bagItems or bagEquips, showing
        // it reached the bag.
        Assert.All(got, name => Assert.Contains("\"itemName\":\"" + name + "\"", output));
        Assert.EndsWith("精英挑战次数不足！明天再来吧\n", output);
    }

    /// <summary>
    /// Seed 5: the hero's blow on the first 水之守卫Lv6 comes back deadly; a range of 3 strikes some of
    /// the three guards, 4 all of them.
    /// </summary>
    [Theory]
    [InlineData(3)]
    [InlineData(4)]
    public void HeroKilledByAReflectionStrikesNoFurtherGuard(int hitRange)
    {
        // The hit range comes from the theory data, and seed 5 keeps the reflected blow the same
        // in both cases.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager StopFight\nclick FightingManager.wuxingzhitas/2/1/5\n"
            + "frames 600\ntext FightingManager.fightingInforJy\nget FightingManager eNumNow\n", Save($"\"level\":9,\"hitRange\":{hitRange},\"wxztN\":1"), 5);
        Assert.Contains("【8】<color=blue>侠</color>  <color=red>被反弹伤害杀死！</color>", output);
        // eNumNow must end at 3 for both ranges, which is the count this test expects when the
        // reflection kills the hero.
        Assert.EndsWith("\n3\n", output);
    }

    [Fact]
    public void AutoFightJyChainsTrialsUntilNoAttemptIsLeft()
    {
        // AutoFightJy is called before the click, so one win leads into the next trial. With wxztN
        // at 2, both attempts are spent within 800 frames.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager StopFight\ncall FightingManager AutoFightJy\n"
            + "click FightingManager.wuxingzhitas/0/1/0\nframes 800\nget FightingManager playerData.wxztN\n"
            + "text FightingManager.smallMessage/0\nget FightingManager isFightJy\n", Save($"{Strong},\"wxztN\":2"));
        // isFightJy reads false, so the chain has ended rather than waiting for another attempt.
        Assert.Equal("0\n精英挑战次数不足！明天再来吧\nfalse\n", output);
    }

    [Fact]
    public void StopJyFightHoldsTheTrialAndChangeFightJyResumesIt()
    {
        // StopJyFight right after the click holds the fight: 500 frames later the log shows only
        // the start banner and the count is still 1/20. ChangeFightJy then lets the next 500
        // frames finish it, and the count drops to 0/20.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager StopFight\n"
            + "click FightingManager.wuxingzhitas/0/1/0\ncall FightingManager StopJyFight\nframes 500\n"
            + "text FightingManager.fightingInforJy\ntext FightingManager.wuxingzhitas/../../../../1/0\n"
            + "call FightingManager ChangeFightJy\nframes 500\ntext FightingManager.wuxingzhitas/../../../../1/0\n",
            Save($"{Strong},\"wxztN\":1"));
        Assert.Equal("<color=blue>============战斗即将开始============</color>\n挑战次数：1/20\n挑战次数：0/20\n", output);
    }

    [Fact]
    public void LeaveJyDropsTheNextTrialThatWasPending()
    {
        // The first win of a continuous run schedules the next fight a second later.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager StopFight\ncall FightingManager AutoFightJy\n"
            + "click FightingManager.wuxingzhitas/0/1/0\nframes 200\nget FightingManager playerData.wxztN\n"
            + "call FightingManager LeaveJy\nframes 100\nshow FightingManager.enemyJyPanel\nget FightingManager playerData.wxztN\n",
            Save($"{Strong},\"wxztN\":3"));
        // With wxztN at 3, one win leaves 2. After LeaveJy and 100 more frames, the enemy panel
        // prints nothing and the count is still 2, so the pending fight never began.
        Assert.Equal("2\n2\n", output);
    }

    /// <summary>
    /// In the first row, a level-2 puppet costs 4000 of 5000 money, leaving 1000 and all 5 bag
    /// pieces. In the second, a level-3 puppet of kind 2 costs 20 of 30 gold and also takes the
    /// level-3, +8, grade-3 set, leaving 0 pieces. In both rows the new puppet is not fielded.
    /// </summary>
    [Theory]
    [InlineData("kuileiShop_0/1", "\"money\":5000", "2级低阶傀儡\n使用铜钱：4000\n这是你的傀儡拿好了！\n（小二丢给你，差点掉地上了！）\n"
        + "铜钱：1000\n金元：0\n[2]\n[0]\n[0]\n5\n")]
    [InlineData("kuileiShop_2/2", "\"gold\":30", "3级固守型傀儡\n使用金元：20\n外加装备等级3级及以上，\n强化+7以上，品质卓越以上的装备一套\n"
        + "这是您的傀儡，请拿好了！\n（小二毕恭毕敬的交到你手上！）\n铜钱：0\n金元：10\n[3]\n[2]\n[0]\n0\n")]
    public void ToBuyKuileiShowsThePuppetAndItsPriceAndBuyKuileiBuysIt(string shop, string purse, string expected)
    {
        string output = HostRun.Run($"add FightingManager\nframes 1\nclick FightingManager.{shop}\n"
            + "text FightingManager.buyKuilei/4/0/0/0\ntext FightingManager.buyKuilei/4/0/2\nclick FightingManager.buyKuilei/4/0/3\n"
            + "text FightingManager.smallMessage/0\ntext FightingManager.buyKuilei/2/0\ntext FightingManager.buyKuilei/3/0\n"
            + "get FightingManager playerData.levelsKl\nget FightingManager playerData.kindsKl\nget FightingManager playerData.isOn\n"
            + "get FightingManager playerData.bagEquips.Count\n", Save($"{Weak},{purse},{EquipSet(3)}"));
        Assert.Equal(expected, output);
    }

    [Theory]
    [InlineData("kuileiShop_0/1", "\"money\":3999", 3, "穷鬼赶紧出去，\n不要浪费我时间！")]
    [InlineData("kuileiShop_1/0", "\"gold\":4", 3, "没有金元就别裝大爷，\n出门左转去买低阶傀儡吧！")]
    [InlineData("kuileiShop_3/2", "\"gold\":20", 2, "您没有符合要求的装备呀！")]
    public void BuyKuileiSaysWhatIsMissing(string shop, string purse, int equipLevel, string message)
    {
        // Each row falls short once: 3999 money is one under the 4000 price, 4 gold is too little,
        // and level-2 pieces miss the level-3 demand. levelsKl stays empty and the bag keeps 5
        // pieces.
        string output = HostRun.Run($"add FightingManager\nframes 1\nclick FightingManager.{shop}\nclick FightingManager.buyKuilei/4/0/3\n"
            + "text FightingManager.smallMessage/0\nget FightingManager playerData.levelsKl\nget FightingManager playerData.bagEquips.Count\n",
            Save($"{Weak},{purse},{EquipSet(equipLevel)}"));
        Assert.Equal($"{message}\n[]\n5\n", output);
    }

    [Fact]
    public void UseKuileiFieldsWithdrawsAndDiscardsPuppets()
    {
        // Each row step waits a frame, clicks the puppet list button given by the path after
        // kuileis, and prints the message that click leaves.
        string row = "frames 1\nclick FightingManager.kuileis/{0}\ntext FightingManager.smallMessage/0\n";
        // Button 3 fields puppet 1, and pressing it again reports it already fielded. Button 4
        // fields puppet 0. Button 7/1 refuses a discard while fielded, button 5 withdraws and then
        // reports nothing to withdraw, and the last discard leaves one unfielded puppet.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager ShowKuileis\nframes 1\n"
            + "text FightingManager.kuileis/../../../2/0\ntext FightingManager.kuileis/0/0/0\ntext FightingManager.kuileis/1/0/0\n"
            + string.Format(row, "1/3") + string.Format(row, "1/3") + string.Format(row, "0/4")
            + "frames 1\ntext FightingManager.kuileis/0/1/0\ntext FightingManager.kuileis/1/1/0\n"
            + string.Format(row, "0/7/1") + string.Format(row, "0/5") + string.Format(row, "0/5") + string.Format(row, "0/7/1")
            + "frames 1\ntext FightingManager.kuileis/../../../2/0\ntext FightingManager.kuileis/0/0/0\nget FightingManager playerData.isOn\n",
            Save($"{Weak},\"levelsKl\":[1,2],\"kindsKl\":[0,1],\"isOn\":[0,0]"));
        Assert.Equal("拥有傀儡数量：2\n1级低阶傀儡\n2级强攻型傀儡\n上阵成功！\n该傀儡早就上阵前排了！\n上阵成功！\n"
            + "<color=red>上阵后排</color>\n<color=white>未上阵</color>\n该傀儡上阵中，无法丢弃！\n下阵成功！\n该傀儡并没有上阵！\n"
            + "该傀儡已经丢弃！\n再也无法找回！\n拥有傀儡数量：1\n2级强攻型傀儡\n[0]\n", output);
    }

    [Fact]
    public void FieldedPuppetFightsBesideTheHeroAndItsHpLabelFollows()
    {
        // The Weak hero keeps the map fight going for 300 frames, and the fielded puppet's label
        // starts at 40/40.
        string output = HostRun.Run("add FightingManager\nframes 1\ntext FightingManager.kuileitext\ntext FightingManager.kuileitext/1\n"
            + "frames 300\ntext FightingManager.kuileitext/1\ntext FightingManager.fightingInfor\n",
            Save($"{Weak},\"levelsKl\":[1],\"kindsKl\":[0],\"isOn\":[1]"));
        // The pattern [0-3]?[0-9] accepts 0 through 39, so the puppet must have lost hp.
        Assert.Matches("^1级低阶傀儡\n40/40\n[0-3]?[0-9]/40\n", output);
        Assert.Contains("<color=blue>1级低阶傀儡</color>对<color=green>", output);
        Assert.Contains("</color>  对  <color=blue>1级低阶傀儡</color>", output);
    }

    [Fact]
    public void DiscardingAPuppetBeforeTheFieldedOneKeepsItInTheFight()
    {
        // Discarding row 0, ahead of the fielded puppet at index 1, must not break the fight:
        // nothing throws and the fielded puppet still takes blows.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager ShowKuileis\nframes 1\n"
            + "click FightingManager.kuileis/0/7/1\nframes 200\ntext FightingManager.fightingInfor\n",
            Save($"{Weak},\"levelsKl\":[1,2],\"kindsKl\":[0,1],\"isOn\":[0,1]"), 2);
        Assert.DoesNotContain("exception:", output);
        Assert.Contains("</color>  对  <color=blue>2级强攻型傀儡</color>", output);
    }

    [Fact]
    public void WithdrawnPuppetLeavesTheFightAndTheEnemiesTurnToTheHero()
    {
        // Withdrawing puppet 1 with button 5, then discarding it with 7/1, hides the puppet label,
        // which prints false. After that, blows land on the hero instead.
        string output = HostRun.Run("add FightingManager\nframes 1\ncall FightingManager ShowKuileis\nframes 1\nclick FightingManager.kuileis/1/5\n"
            + "frames 1\nclick FightingManager.kuileis/1/7/1\nactive FightingManager.kuileitext\nframes 200\ntext FightingManager.fightingInfor\n",
            Save($"{Weak},\"levelsKl\":[1,2],\"kindsKl\":[0,1],\"isOn\":[0,1]"), 2);
        Assert.DoesNotContain("exception:", output);
        Assert.StartsWith("false\n", output);
        Assert.Contains("</color>  对  <color=blue>侠</color>", output);
    }
}
