/*
 * Tests FightingManager's hero through HostRun scripts, run on saves built from JSON fields with a
 * fixed name and hit range, or on a fresh hero. Each test drives frames, clicks and calls, then
 * reads panel texts, the fight log and playerData fields. Some saves put the leave time or entry
 * times relative to the current clock, to check offline gains, daily trial refills and the tamper
 * lock. Hero reads the private playerData of the FightingManager a run leaves in the engine, so a
 * test can change it between frames directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using UnityStandIn;
using Xunit;

/// <summary>
/// FightingManager's hero: the map fight, maps and fight controls, levels, properties, name, saving,
/// offline gains, daily trial attempts, gift codes and the tamper lock.
/// </summary>
public class HeroTests
{
    const string Start = "add FightingManager\nframes 1\n";
    /// <summary>
    /// All seven equipment slots empty, with grade 0.
    /// </summary>
    const string Bare = "\"equips\":[null,null,null,null,null,null,null],\"equipsGrade\":[0,0,0,0,0,0,0]";
    // A level-0 hero with a headband worth 50 hp: 90 hp, ten blows of 9.
    const string Headband = "\"exp\":5,\"equips\":[null,{\"itemName\":\"汉罗巾\",\"itemKind\":1,\"itemProKind\":1,\"itemProNum\":40},"
        + "null,null,null,null,null],\"equipsGrade\":[0,1,0,0,0,0,0]";

    /// <summary>
    /// The current Unix time in seconds, to place leave times relative to the test run.
    /// </summary>
    static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();

    static string Saved(string fields) => HostRun.Hero("\"pname\":\"阿飞\",\"hitRange\":1", fields);

    static string SaveFile(string folder) => Path.Combine(folder, "game_SaveData", "data.txt");

    /// <summary>
    /// Types a code into the input field and redeems it.
    /// </summary>
    static string Gift(string code) => $"text FightingManager.inputField {code}\ncall FightingManager GetGift\n";

    /// <summary>
    /// The hero of the FightingManager the last run left in the engine.
    /// </summary>
    static PlayerData Hero(out FightingManager game)
    {
        // Single throws unless exactly one FightingManager is left, so the check depends on the
        // previous run having added one.
        game = Engine.Behaviours.OfType<FightingManager>().Single();
        // playerData is private, so it is read by reflection.
        return (PlayerData)typeof(FightingManager).GetField("playerData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(game);
    }

    [Fact]
    public void MapFightIsWonForExpAndDropsThenLostAndTheHeroRestored()
    {
        // Seed 1: two enemies fall by 5.5 s; the next fight comes a second after the win.
        string won = HostRun.Run(Start + "show FightingManager.enemyPanel\nframes 275\ntext FightingManager.fightingInfor\n"
            + "get FightingManager playerData.exp\nget FightingManager playerData.bagEquips.0.itemName\nframes 50\n"
            + "show FightingManager.enemyPanel\ntext FightingManager.fightingInfor\n", Saved("\"level\":3," + Bare));
        Assert.StartsWith("FightingManager.enemyPanel/0/1: 20/20\nFightingManager.enemyPanel/0/5: 毛贼lv1【甲】\n"
            + "FightingManager.enemyPanel/1/1: 20/20\nFightingManager.enemyPanel/1/5: 采花贼lv1【乙】\n<color=red>【阿飞】获得[20点]历练值</color>\n"
            + "<color=red>------------战斗胜利------------</color>\n", won);
        Assert.Contains("获得以下战利品：\n_【汉罗甲】X1_", won);
        // The first blow of 79 is more than an enemy's 20 hp.
        Assert.Contains("【1】<color=blue>阿飞</color>对<color=green>毛贼lv1【甲】</color> 造成<size=38><color=red>79</color></size>点生命的伤害", won);
        // The win pays 20 experience and drops the 汉罗甲 into the bag.
        Assert.Contains("\n20\n汉罗甲\n", won);
        Assert.EndsWith("FightingManager.enemyPanel/4/5: 无赖lv1【戊】\n<color=blue>============战斗即将开始============</color>\n", won);

        // Ten blows of 9 leave exactly 0 hp; the enemies after the last blow do not strike again.
        string lost = HostRun.Run("add FightingManager\nframes 626\ntext FightingManager.fightingInfor\ntext FightingManager.playertext/1\n"
            + "frames 50\ntext FightingManager.playertext/1\n", Saved(Headband), 8);
        Assert.Single(Regex.Matches(lost, "【阿飞】已经死亡"));
        Assert.StartsWith("<color=red>------------即将复活------------</color>\n", lost);
        // At death the panel shows 0 of 90 hp; 50 frames later the revived hero is back at 90/90.
        Assert.EndsWith("\n0 /90\n90/90\n", lost);

        // A deadly poison tick ends the hero's turn: 【恢复】 heals no dead hero back into the fight.
        string poisoned = HostRun.Run(Start + "get FightingManager playerData.hp\ntext FightingManager.fightingInfor\n",
            Saved("\"level\":3,\"posionN\":1,\"posionL\":1,\"pDamage\":1000,\"recoverT\":100,\"equips\":[null,{\"itemName\":\"汉罗巾\","
                + "\"itemKind\":1,\"itemProKind\":14,\"itemProNum\":5},null,null,null,null,null],\"equipsGrade\":[0,0,0,0,0,0,0]"));
        // The first poison tick kills the hero before any blow.
        Assert.StartsWith("0\n<color=red>------------即将复活------------</color>\n", poisoned);
        Assert.DoesNotContain("【恢复】", poisoned);
    }

    [Fact]
    public void ChosenMapIsShownListsItsDropsAndHostsTheNextFight()
    {
        string output = HostRun.Run(Start + "click FightingManager.panelMapButtons/5\ntext FightingManager.mapName\n"
            + "active FightingManager.panelMapButtons/../../../..\ncall FightingManager RefreshMapDrops\ntext FightingManager.mapDrops\n"
            + "text FightingManager.fightingInfor\nframes 325\nshow FightingManager.enemyPanel/0\n", Saved("\"level\":3," + Bare));
        // Map button 5 selects the sixth map. The click hides the map panel. The fight log
        // announces the move for after the current fight.
        Assert.StartsWith("6黑猪岭\nfalse\n\n\n====当前地图掉落====\n【二级物品】\n铁棍\n太极巾\n太极甲\n太极鞋\n太极戒\n精铁矿\n精铁锭\n\n\n\n"
            + "<size=50><color=yellow>=本次战斗结束后将前往地图：</color><color=red>6黑猪岭</color>", output);
        // The fight after the move draws map 6 enemies.
        Assert.EndsWith("FightingManager.enemyPanel/0/1: 86/86\nFightingManager.enemyPanel/0/5: 流氓lv6【甲】\n", output);
    }

    [Fact]
    public void FightStopsResumesAndTakesAtMostTheSetEnemies()
    {
        // While stopped, 500 frames bring no new enemies and no experience. Resuming gives the
        // first win's 20 within 300 frames.
        string script = Start + "call FightingManager StopFight\nframes 500\nshow FightingManager.enemyPanel/1\nget FightingManager playerData.exp\n"
            + "call FightingManager ChangeFight\nframes 300\nget FightingManager playerData.exp\ncall FightingManager SetEnemyNumMax_2\n"
            + "text FightingManager.fightingInfor\n";
        for (int i = 0; i < 60; i++) script += "frames 100\nget FightingManager eNum\n";
        script += "call FightingManager SetEnemyNumMax_5\n";
        for (int i = 0; i < 40; i++) script += "frames 100\nget FightingManager eNum\n";
        string[] output = HostRun.Run(script, Saved("\"level\":3," + Bare)).Split('\n');
        Assert.Equal(new[] { "FightingManager.enemyPanel/1/1: 20/20", "FightingManager.enemyPanel/1/5: 采花贼lv1【乙】", "0", "20", "", "", "",
            "<size=50><color=yellow>本次战斗结束后最大遇敌数量改为：</color><color=red>【2】</color></size>" }, output.Take(8));
        // Only samples taken after the next fight's announcement count, so fights started before
        // the limit are left out.
        int[] counts = output.SkipWhile(l => !l.Contains("============战斗即将开始")).Skip(1).Where(l => l != "").Select(int.Parse).ToArray();
        // The limit of 2 holds for the whole first 60 samples.
        Assert.All(counts.Take(60), n => Assert.InRange(n, 1, 2));
        // After the limit is raised to 5, at least one later fight has more than 2 enemies.
        Assert.Contains(counts.Skip(60), n => n > 2);
    }

    [Theory]
    [InlineData("", "不满足上述提升条件！")]
    [InlineData("\"level\":9,\"exp\":999999999,", "等级已满，无法继续提升！")]
    public void LevelUpIsRefused(string fields, string message)
    {
        // A fresh level-0 hero lacks the experience to level up. Level 9 is refused even with
        // almost unlimited experience.
        Assert.Equal(message + "\n", HostRun.Run(Start + "call FightingManager LevelUp\ntext FightingManager.cannotUpMessage/0\n", Saved(fields + Bare)));
    }

    [Fact]
    public void LevelUpRaisesLevelAndStatsAndShowsTheNext()
    {
        string output = HostRun.Run(Start + "call FightingManager UpLevelShow\ntext FightingManager.upLevelShow/4\ntext FightingManager.upLevelShow/7\n"
            + Gift("exp") + Gift("expexp") + "call FightingManager LevelUp\ntext FightingManager.playertext/6\ntext FightingManager.playertext/3/4\n"
            + "show FightingManager.upLevelShow\n");
        // Gifts give 1000 + 5000 = 6000 experience. The 2000 the level costs leaves 4000 of the
        // next level's 8000.
        Assert.StartsWith("米侠\n【历练】2000\n当前历练：0\n除了历练无其他要求。\n小虾米【米侠】\n4000/8000\nFightingManager.upLevelShow/1: 米侠\n"
            + "FightingManager.upLevelShow/2: 当前侠客境界属性：\n【攻击力】+20\n【防御力】+20\n【生命值】+80\n", output);
        Assert.Contains("FightingManager.upLevelShow/4: 少侠\nFightingManager.upLevelShow/5: 下级侠客境界属性：\n【攻击力】+40\n", output);
    }

    [Fact]
    public void AutoLevelUpLevelsAfterAWin()
    {
        // The win comes by 6.1 s, the next fight a second later.
        string weapon = "\"exp\":1995,\"equips\":[{\"itemName\":\"木棍\",\"itemProKind\":2,\"itemProNum\":10},null,null,null,null,null,null],"
            + "\"equipsGrade\":[4,0,0,0,0,0,0]";
        string output = HostRun.Run(Start + "call FightingManager SetAutoLevelUp\nframes 320\ntext FightingManager.fightingInfor\n"
            + "text FightingManager.playertext/6\ntext FightingManager.playertext/3/4\n", Saved(weapon));
        Assert.StartsWith("<color=yellow>----------------------------</color>\n<color=yellow>--【恭喜】【等级提升一级】--</color>\n", output);
        // 1995 + the win's 20 = 2015, less the level's 2000, leaves 15 of 8000.
        Assert.EndsWith("\n阿飞【米侠】\n15/8000\n", output);
    }

    [Fact]
    public void PropertiesShowTheTotalsAndTheirParts()
    {
        string[] rows = HostRun.Run(Start + Gift("exp") + "call FightingManager ShowProperty\nshow FightingManager.panelProperty\n", Saved(Headband))
            .Split('\n', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(28, rows.Length);
        // Experience is 1000 from the gift plus the save's 5. Hp 90 splits into 40 from the hero
        // and 50 from the headband.
        Assert.Equal(new[] { "FightingManager.panelProperty/0/1: 江湖小白", "FightingManager.panelProperty/1/1: 1005/2000",
            "FightingManager.panelProperty/2/1: 20    (人：20,技：0,装：0)", "FightingManager.panelProperty/3/1: 90    (人：40,技：0,装：50)" }, rows.Take(4));
        // Every total row from attack on gives the total, then hero, skill (0 here) and equipment
        // parts.
        Assert.All(rows.Skip(2), r => Assert.Matches(@"^FightingManager\.panelProperty/\d+/1: [\d.]+    \(人：[\d.]+,技：0,装：\d+\)$", r));
    }

    [Fact]
    public void RenameTakesTheInputFieldText()
    {
        Assert.Equal("阿飞\n阿飞【江湖小白】\n", HostRun.Run(Start + "input FightingManager.bInPutPname/.. 阿飞\n"
            + "click FightingManager.bInPutPname\ntext FightingManager.bInPutPname/../../0\ntext FightingManager.playertext/6\n"));
    }

    [Fact]
    public void AutosaveWritesTheSaveEvery240Seconds()
    {
        // Each frame advances one second of game time, so 239 frames stay just short of the
        // 240-second autosave.
        string script = Start + Gift("money") + "frames 239 1\n";
        string folder = HostRun.NewFolder();
        HostRun.Run(script, folder);
        // The first run ends at 239 seconds with no save file written yet.
        Assert.False(File.Exists(SaveFile(folder)));
        HostRun.Run(script + "frames 1 1\n", folder);
        // The 500 starting copper plus the 1000 gift.
        Assert.Contains("\"money\":1500,", File.ReadAllText(SaveFile(folder)));
        Assert.Equal("1500\n", HostRun.Run(Start + "text FightingManager.moneyShow\n", folder));
    }

    [Fact]
    public void QuitButtonAndApplicationQuitRecordTheLeaveTime()
    {
        string folder = HostRun.NewFolder();
        Assert.EndsWith("scene: 1\n", HostRun.Run(Start + Gift("money") + "click FightingManager.quit\n", folder));
        // The leave time written on quit lies within five seconds before now.
        Assert.InRange(long.Parse(Regex.Match(File.ReadAllText(SaveFile(folder)), "\"leaveTimeSecond\":(\\d+)").Groups[1].Value), Now - 5, Now);
        Assert.Contains("\"money\":1500,", File.ReadAllText(SaveFile(folder)));

        // The app's quit saves the leave time too, so the next start pays no time twice.
        string again = Saved($"\"level\":1,\"leaveTimeSecond\":{Now - 1000}," + Bare);
        HostRun.Run(Start + "frames 100\nquit\n", again);
        // The reload counts only the seconds since this run's quit, not the 1000 from the save.
        Assert.Matches("^==您已经离线：0天0小时0分钟[0-3]秒==\n", HostRun.Run(Start + "text FightingManager.showOutGet/0\n", again));
    }

    [Theory]
    [InlineData(3600, 3600, 12)]
    [InlineData(172800, 36000, 120)]
    public void OfflineGainsComeForTheTimeAwayUpTo10Hours(int away, int paid, int items)
    {
        string[] lines = HostRun.Run(Start + "text FightingManager.showOutGet/0\nget FightingManager playerData.exp\ntext FightingManager.moneyShow\n"
            + "get FightingManager playerData.bagEquips.Count\nget FightingManager playerData.bagItemsAmounts\n",
            Saved($"\"level\":1,\"exp\":100,\"money\":500,\"leaveTimeSecond\":{Now - away}," + Bare)).Split('\n');
        Match shown = Regex.Match(lines[0], "^==您已经离线：(\\d+)天(\\d+)小时(\\d+)分钟(\\d+)秒==$");
        // Turns the shown days, hours, minutes and seconds back into seconds, e.g. 0 d 1 h 0 m 1 s
        // is 3601.
        int seconds = new[] { 86400, 3600, 60, 1 }.Select((unit, i) => unit * int.Parse(shown.Groups[i + 1].Value)).Sum();
        // A second may pass between writing the save and the start; a level-1 hero gets exp 10 and money 2 a second.
        Assert.InRange(seconds, away, away + 2);
        // Extra seconds count only while under the 36000-second cap. With 172800 away, paid is
        // already 36000, so nothing is added.
        paid += seconds - away < 36000 - paid ? seconds - away : 0;
        // For 3600 s: 36000 experience, 7200 copper, 12 items. For the cap: 360000, 72000 and 120.
        // Both rows pay one item per 300 s.
        Assert.Equal(new[] { $"获得历练：{10 * paid}", $"获得铜钱：{2 * paid}", $"获得道具数量：{items}" }, lines.Skip(4).Take(3));
        Assert.Equal(new[] { $"{100 + 10 * paid}", $"{500 + 2 * paid}" }, lines.Skip(8).Take(2));
        int[] stacks = lines[11].Trim('[', ']').Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
        // Items are counted as bag equipment plus item stacks in tens. E.g. 2 equipment and one
        // stack of 100 make 12.
        Assert.Equal(items, int.Parse(lines[10]) + stacks.Sum() / 10);
    }

    [Fact]
    public void LeaveTimeAheadOfTheClockGivesNothing()
    {
        // A leave time an hour ahead shows the cheat message, pays no experience (still 100), and
        // counts one clock change.
        Assert.Equal("===检测到作弊行为===\n\n\n【永夜即将来临】\n【Dark Forever】\n100\n1\n", HostRun.Run(Start + "text FightingManager.showOutGet/0\n"
            + "get FightingManager playerData.exp\nget FightingManager playerData.changeTimeNum\n",
            Saved($"\"level\":1,\"exp\":100,\"leaveTimeSecond\":{Now + 3600}," + Bare)));
    }

    [Theory]
    [InlineData(-172800, "20/20", "20/20", "20/20")]
    [InlineData(0, "3/20", "4/20", "5/20")]
    public void TrialAttemptsRefillOnANewDay(int leftAgo, string wxzt, string jbg, string mrx)
    {
        // A leave time two days back refills all three trials to 20. A leave time of now keeps 3,
        // 4 and 5.
        Assert.Equal($"挑战次数：{wxzt}\n挑战次数：{jbg}\n挑战次数：{mrx}\n", HostRun.Run(Start + "text FightingManager.wuxingzhitas/../../../../1/0\n"
            + "text FightingManager.jubaoges/../../../../1/0\ntext FightingManager.murenxiangs/../../../../1/0\n",
            Saved($"\"wxztN\":3,\"jbgN\":4,\"mrxN\":5,\"leaveTimeSecond\":{Now + leftAgo}," + Bare)));
    }

    [Fact]
    public void TrialAttemptsRefillWhenThePlayCrossesMidnight()
    {
        HostRun.Run(Start + "frames 5\n", Saved($"\"wxztN\":3,\"jbgN\":4,\"mrxN\":5,\"leaveTimeSecond\":{Now}," + Bare));
        PlayerData hero = Hero(out FightingManager game);
        // Same-day start: the trial count from the save is kept.
        Assert.Equal(3, hero.wxztN);
        // The visit logged at start moves to the day before, as when the clock passes midnight.
        hero.getinTimes[hero.getinTimes.Count - 1] -= 86400;
        // One 0.02-second frame is enough for the check to see the changed day and refill all
        // three trials.
        Engine.Frame(0.02f);
        foreach (UnityEngine.GameObject trial in new[] { game.wuxingzhitas, game.jubaoges, game.murenxiangs })
            Assert.Equal("挑战次数：20/20", trial.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text);
    }

    [Fact]
    public void GiftCodesGiveOnceAndUnknownOnesAreRefused()
    {
        // Seven known codes and one unknown one, then five of the known codes again.
        string[] codes = { "exp", "expexp", "dzexp", "money", "equips", "equips666666", "qxj50", "nothing", "exp", "expexp", "dzexp", "money", "equips" };
        string output = HostRun.Run(Start + string.Concat(codes.Select(c => Gift(c) + "text FightingManager.giftShow/0\n"))
            + "text FightingManager.playertext/3/4\ntext FightingManager.showDzExp\ntext FightingManager.moneyShow\n"
            + "get FightingManager playerData.bagEquips.Count\nget FightingManager playerData.bagItemsAmounts\n");
        const string used = "该礼包码已经使用，兑换礼包失败！\n";
        // Totals: experience 1000 + 5000, forging experience 1000, copper 500 + 1000.
        Assert.Equal("兑换礼包成功，获得历练：1000！\n兑换礼包成功，获得历练：5000！\n兑换礼包成功，获得打造经验：1000！\n兑换礼包成功，获得铜钱：1000！\n"
            + "兑换礼包成功，获得大量强力装备和千血酒！去背包瞧瞧吧\n兑换GM礼包成功，获得大量强力装备和千血酒！去背包瞧瞧吧\n"
            + "兑换礼包成功，获得大量千血酒！去背包瞧瞧吧\n礼包码不存在，兑换礼包失败！\n" + used + used + used + used + used
            + "6000/2000\n打造经验值：1000\n1500\n54\n[260]\n", output);
    }

    [Fact]
    public void TamperedEntryTimesLockTheGameUntilTheAskedCode()
    {
        // The entry times are saved out of order (the first is later than the second), which opens
        // the lock panel at start.
        string output = HostRun.Run("add FightingManager\nactive FightingManager.canNotPlay false\nactive FightingManager.canNotPlay/2 false\n"
            + "frames 1\ntext FightingManager.showOutGet/0\nactive FightingManager.canNotPlay\n"
            + "input FightingManager.canNotPlay/1 sorry\ncall FightingManager Iamsorry\nactive FightingManager.canNotPlay/2\nactive FightingManager.canNotPlay\n"
            + "input FightingManager.canNotPlay/1 110119120jiujiuwoba\ncall FightingManager Iamsorry\nactive FightingManager.canNotPlay\n"
            + "get FightingManager playerData.changeTimeNum\n", Saved("\"getinTimes\":[1797000000,1796000000]," + Bare));
        // The wrong code keeps the panel and shows its child 2; the asked code closes it and
        // resets the clock-change count to 0.
        Assert.Equal("===检测到作弊行为===\n\n\n【永夜即将来临】\n【Dark Forever】\ntrue\ntrue\ntrue\nfalse\n0\n", output);
    }

    [Fact]
    public void NewHeroIsSavedWithBagEquipmentAndSkillsAndLoadedBack()
    {
        // The forging sect's first row holds skill 9 (its id in child 6), as the scene would.
        const string scene = "add FightingManager\ntext FightingManager.menpaiSkills_0/0/6 9\nframes 1\n";
        string folder = HostRun.NewFolder();
        // A fresh hero starts with 500 copper and 21 passIt entries. Gifts add equipment and
        // forging experience, the sect button learns skill 9, and the first bag equipment is worn
        // before quitting saves.
        string first = HostRun.Run(scene + "text FightingManager.playertext/6\ntext FightingManager.moneyShow\n"
            + "get FightingManager playerData.passIt.Count\n" + Gift("equips") + Gift("dzexp") + "click FightingManager.menpaiSkills_0/0/5\n"
            + "call FightingManager RefreshBag\nframes 1\nclick FightingManager.bagEquipShow/0\ncall FightingManager PutOnEquipOnClick\n"
            + "click FightingManager.quit\n", folder);
        Assert.StartsWith("小虾米【江湖小白】\n500\n21\n", first);
        Assert.EndsWith("scene: 1\n", first);
        string output = HostRun.Run(scene + "show FightingManager.equipsShow/0\ncall FightingManager RefreshBag\nframes 1\n"
            + "show FightingManager.bagEquipShow/0/0\nshow FightingManager.bagItemShow/0\nshow FightingManager.pSkillsShow/0/0\n"
            + "show FightingManager.pSkillsShow/0/1\nshow FightingManager.menpaiSkills_0/0/1\n", folder);
        // After reload: the stick at +8 is worn, the headband stays in the bag, ten 千血酒 are kept,
        // and the learned skill shows at level 0.
        Assert.Equal("FightingManager.equipsShow/0/0: 木棍 +8\nFightingManager.bagEquipShow/0/0: 汉罗巾【金】\n"
            + "FightingManager.bagItemShow/0/0: 千血酒\nFightingManager.bagItemShow/0/1: 10\nFightingManager.bagItemShow/0/2: 消耗品\n"
            + "FightingManager.pSkillsShow/0/0: 《乱劈风之锤》之卷一\nFightingManager.pSkillsShow/0/1: 0级\nFightingManager.menpaiSkills_0/0/1: 当前等级：0\n", output);
    }
}
