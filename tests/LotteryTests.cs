/*
 * Drives the four-in-ten lottery through host scripts and checks the printed labels, reels, pop-up
 * flags and save file. Each script starts with Scene, then adds taps from Tap or Pick and print
 * commands. Saved writes a hero with the given money and exp. A fixed seed makes spins repeat, so
 * one round can learn the reels and a second round, on the same seed, can pick to hit a chosen
 * number of them.
 */
using System.IO;
using System.Linq;
using System.Text.Json;
using Xunit;

/// <summary>
/// Game_4in10, the four-in-ten lottery: opening, picking, staking, the spin and the payout.
/// </summary>
public class LotteryTests
{
    /// <summary>
    /// Button 6 + i is labelled with the i-th symbol, so Pick finds a symbol's button from its
    /// index in this string.
    /// </summary>
    const string Symbols = "甲乙丙丁戊己庚辛壬癸";
    /// <summary>
    /// show prints each label with its path; child 2 of the far ancestor holds money and child 3
    /// holds exp.
    /// </summary>
    const string Labels = "show Game_4in10/../../../2\nshow Game_4in10/../../../3\n";
    const string Reels = "text Game_4in10/0/0\ntext Game_4in10/1/0\ntext Game_4in10/2/0\ntext Game_4in10/3/0\n";

    /// <summary>
    /// The scene: pop-ups hidden, reel 0 at "?", the ten symbol buttons labelled; then Start.
    /// </summary>
    static string Scene()
    {
        // Child 16 is the pop-up a fifth pick brings up. Reel 0 starts at ? so a test can tell
        // whether a spin began.
        string script = "add Game_4in10\nactive Game_4in10/16 false\nactive Game_4in10.NotEnoughMoney false\n"
            + "active Game_4in10.showResult false\nactive Game_4in10/../4 false\ntext Game_4in10/0/0 ?\n";
        for (int i = 0; i < 10; i++) script += $"text Game_4in10/{6 + i}/0 {Symbols[i]}\n";
        return script + "frames 1\n";
    }

    /// <summary>
    /// A tap: the press selects the button, a frame passes, the release clicks it.
    /// </summary>
    static string Tap(int child) => $"select Game_4in10/{child}\nframes 1\nclick Game_4in10/{child}\n";

    static string Pick(char symbol) => Tap(6 + Symbols.IndexOf(symbol));

    static string Saved(int money, int exp) => HostRun.Hero($"\"money\":{money},\"exp\":{exp}");

    [Fact]
    public void OpeningShowsTheSavedMoneyAndExp()
    {
        Assert.Equal("Game_4in10/../../../2/0: 铜钱：1234\nGame_4in10/../../../3/0: 历练：56\n",
            HostRun.Run("add Game_4in10\n" + Labels, Saved(1234, 56)));
    }

    [Fact]
    public void PicksToggleAndAFifthIsRefused()
    {
        const string picks = "text Game_4in10/5/1\n";
        // Traced: 甲 and 乙 give two picks, and 乙 again removes it. 乙, 丙 and 丁 then fill four, and 戊
        // as a fifth leaves the picks as they were and shows child 16.
        string output = HostRun.Run(Scene() + Pick('甲') + Pick('乙') + picks + Pick('乙') + picks
            + Pick('乙') + Pick('丙') + Pick('丁') + "active Game_4in10/16\n" + Pick('戊') + picks + "active Game_4in10/16\n");
        Assert.Equal("【甲】【乙】\n【甲】\nfalse\n【甲】【乙】【丙】【丁】\ntrue\n", output);
    }

    [Theory]
    [InlineData(19, "铜钱：49000", "历练：50000")]
    [InlineData(24, "铜钱：40000", "历练：50000")]
    [InlineData(31, "铜钱：50000", "历练：50000")]
    [InlineData(4, "铜钱：50000", "历练：49000")]
    [InlineData(26, "铜钱：50000", "历练：40000")]
    [InlineData(30, "铜钱：50000", "历练：50000")]
    public void StakesTakeTheirAmountAndSpinOrShowNotEnoughMoney(int button, string money, string exp)
    {
        // With 50000 of each saved, buttons 31 and 30 are refused. Buttons 19 and 24 take 1000 and
        // 10000 money, 4 and 26 take the same amounts of exp, all with no picks made.
        bool refused = button == 31 || button == 30;
        string output = HostRun.Run(Scene() + Tap(button) + "frames 3\n" + Labels + "active Game_4in10.NotEnoughMoney\ntext Game_4in10/0/0\n",
            Saved(50000, 50000));
        string[] lines = output.Split('\n');
        Assert.Equal(new[] { "Game_4in10/../../../2/0: " + money, "Game_4in10/../../../3/0: " + exp, refused ? "true" : "false" }, lines.Take(3));
        // A spin replaces the ? on reel 0, so it stays only when the stake is refused.
        Assert.Equal(refused, lines[3] == "?");
    }

    [Fact]
    public void AStakeRefusedWhileTheResultIsShownNeitherSpinsNorPaysAgain()
    {
        // The round's payout saves (the host prints the save folder); the refused stake does not.
        string folder = Saved(1000, 0);
        // 120 frames let the first round stop and pay; tap 24 then comes while its result is still
        // up.
        string output = HostRun.Run(Scene() + Tap(19) + "frames 120\n" + Reels + Tap(24) + "frames 20\n" + Reels + Labels, folder);
        string[] lines = output.Split('\n');
        Assert.Equal(folder, lines[0]);
        // Both reel reads match and only one save folder line is printed, so the second tap
        // neither spun nor saved.
        Assert.Equal(lines.Skip(1).Take(4), lines.Skip(5).Take(4));
        Assert.Equal("Game_4in10/../../../2/0: 铜钱：0", lines[9]);
    }

    /// <summary>
    /// The reels of a seed are learnt from a first round; the second round, same seed, picks
    /// `matches` of them and fills up to four picks with symbols they missed.
    /// </summary>
    [Theory]
    [InlineData(19, 2, 999000, 1000000, 0, 0)]
    [InlineData(26, 3, 1000000, 1040000, 0, 0)]
    [InlineData(19, 4, 1149000, 1000000, 3, 6)]
    [InlineData(24, 4, 2490000, 1000000, 7, 8)]
    [InlineData(30, 4, 1000000, 15900000, 9, 9)]
    public void AfterTwoSecondsTheReelsStopDistinctAndMatchesPay(int button, int matches, int money, int exp, int minLevel, int maxLevel)
    {
        string[] reels = HostRun.Run(Scene() + Tap(19) + "frames 101\n" + Reels, Saved(1000, 0), 3).Split('\n').Take(4).ToArray();
        Assert.Equal(4, reels.Distinct().Count());
        Assert.All(reels, r => Assert.Contains(r, Symbols));
        // Takes the first `matches` reel symbols and tops up to four picks with symbols off the
        // reels; with 3 matches that is three reel symbols and one miss.
        string picks = string.Concat(reels.Take(matches).Concat(Symbols.Select(c => c.ToString()).Except(reels).Take(4 - matches)).Select(p => Pick(p[0])));

        // Worked: button 19 stakes 1000 money, so four matches give 1000000 − 1000 + 150 × 1000 =
        // 1149000. Button 26 stakes 10000 exp, so three matches give 1000000 − 10000 + 5 × 10000 =
        // 1040000. Button 30 stakes 100000 exp.
        string folder = Saved(1000000, 1000000);
        string output = HostRun.Run(Scene() + picks + Tap(button) + "frames 101\n" + Reels + "frames 20\n" + Reels
            + "show Game_4in10.showResult\n" + Labels, folder, 3);
        string result = matches == 4 ? "恭喜您中了四个号码，您将获得一百五十倍本金的奖励！并随机获得稀有装备或大量材料！【去背包查看】"
            : matches == 3 ? "恭喜您中了三个号码，您将获得五倍本金的奖励！" : "很遗憾，你没有中奖！相信好运马上来到，再玩一把吧！";
        string shown = string.Join("\n", reels) + "\n";
        // The folder line falls between the two reel reads, so the payout saves within the 20
        // frames after the reels stop.
        Assert.Equal(shown + folder + "\n" + shown + $"Game_4in10.showResult/0: {result}\n"
            + $"Game_4in10/../../../2/0: 铜钱：{money}\nGame_4in10/../../../3/0: 历练：{exp}\n", output);

        JsonElement hero = JsonDocument.Parse(File.ReadAllText(Path.Combine(folder, "game_SaveData", "data.txt"))).RootElement;
        Assert.Equal(money, hero.GetProperty("money").GetInt32());
        Assert.Equal(exp, hero.GetProperty("exp").GetInt32());
        JsonElement[] prizes = hero.GetProperty("bagEquips").EnumerateArray().Concat(hero.GetProperty("bagItems").EnumerateArray()).ToArray();
        // Only a four-match adds a prize, exactly one. Its level range follows the stake: 3–6 for
        // 1000, 7–8 for 10000, 9 for 100000.
        Assert.Equal(minLevel == 0 ? 0 : 1, prizes.Length);
        foreach (JsonElement prize in prizes)
        {
            Assert.InRange(prize.GetProperty("itemLevel").GetInt32(), minLevel, maxLevel);
            Assert.DoesNotContain("丹", prize.GetProperty("itemName").GetString());
        }
    }
}
