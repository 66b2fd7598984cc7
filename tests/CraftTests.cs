/*
 * Tests FightingManager's forge through HostRun scripts. Each test writes a hero save holding just
 * the needed money, gold, skills, worn gear and bag stacks, then drives the forge by clicks,
 * slider values and calls. It reads back panel texts and the hero's money, bag amounts, upgrade
 * levels and forging experience. Craft, upgrade and elixir attempts are shown both succeeding and
 * being refused, with nothing taken on a refusal. Runs that roll for success pass a fixed third
 * argument to HostRun so that the outcome of each roll repeats.
 */
using Xunit;

/// <summary>
/// FightingManager's forge: crafting ingots from ore, upgrading worn equipment, making elixirs.
/// </summary>
public class CraftTests
{
    /// <summary>
    /// Kind-7 items are materials: ore for ingots and for elixirs, and the ingot spent on upgrades.
    /// </summary>
    const string Ore = "{\"itemName\":\"青铜矿\",\"itemKind\":7,\"itemLevel\":1,\"itemPrice\":10}";
    const string Ingot = "{\"itemName\":\"青铜锭\",\"itemKind\":7,\"itemLevel\":1,\"itemPrice\":100}";
    const string IronOre = "{\"itemName\":\"精铁矿\",\"itemKind\":7,\"itemLevel\":2,\"itemPrice\":20}";
    /// <summary>
    /// A kind-0 weapon to wear in the first equipment slot for upgrade tests.
    /// </summary>
    const string Stick = "{\"itemName\":\"木棍\",\"itemKind\":0,\"itemLevel\":1,\"itemPrice\":100}";

    /// <summary>
    /// Returns the folder of a save built from the given JSON fields.
    /// </summary>
    static string Hero(string fields) => HostRun.Hero(fields);

    const string Start = "add FightingManager\nframes 1\n";
    // The scene holds the message panels hidden.
    const string Hidden = "active FightingManager.messageNotEnoughCl false\nactive FightingManager.NotEnoughMoneyToMake false\n";

    [Fact]
    public void CraftingRollsTheBatchesTheSliderSets()
    {
        string folder = Hero($"\"money\":500,\"bagItems\":[{Ore}],\"bagItemsAmounts\":[24]");
        string output = HostRun.Run(Start + "click FightingManager.choseItemToMake/0\nvalue FightingManager.readyToMake/0 0.7\nframes 1\n"
            + "show FightingManager.readyToMake\ncall FightingManager MakeIt\ntext FightingManager.showMakeResult/0\n"
            + "get FightingManager playerData.money\nget FightingManager playerData.dzExp\nget FightingManager playerData.bagItemsAmounts\n", folder, 1);
        // 24 ore make at most 3 batches of 8; the slider at 0.7 takes 2, at 100 copper each.
        Assert.Equal("FightingManager.readyToMake/0/0: 合成数量：2\n"
            + "FightingManager.readyToMake/2: 准备合成【青铜锭】 需要材料：青铜矿8/个\n"
            + "FightingManager.readyToMake/4/0: 成功率：70%\n"
            + "FightingManager.readyToMake/7: 当前拥有铜钱：500\n"
            + "FightingManager.readyToMake/8: 合成所需铜钱：200\n"
            + "FightingManager.readyToMake/9: 预计获得经验：20\n"
            + "合成2次，获得【青铜锭】1个！获得打造经验：30\n300\n30\n[8,1]\n", output);
    }

    [Theory]
    [InlineData("", "", "")]
    [InlineData(Ore, "7", "")]
    [InlineData(Ore, "8", "call FightingManager MakeIt\n")]
    public void CraftingRefusesTooLittleOreOrMoney(string bag, string amounts, string make)
    {
        // 50 copper is under the 100 that one batch costs.
        string folder = Hero($"\"money\":50,\"bagItems\":[{bag}],\"bagItemsAmounts\":[{amounts}]");
        string output = HostRun.Run(Start + Hidden + "click FightingManager.choseItemToMake/0\nvalue FightingManager.readyToMake/0 1\nframes 1\n" + make
            + "active FightingManager.messageNotEnoughCl\nactive FightingManager.NotEnoughMoneyToMake\n"
            + "get FightingManager playerData.money\nget FightingManager playerData.bagItemsAmounts\n", folder);
        // Under 8 ore, choosing the recipe already shows the material panel and MakeIt is never
        // called. With 8 ore, MakeIt is called and shows the money panel instead.
        string messages = make == "" ? "true\nfalse\n" : "false\ntrue\n";
        // Either way, money and bag amounts stay as they were.
        Assert.Equal(messages + $"50\n[{amounts}]\n", output);
    }

    [Theory]
    [InlineData("true", "合成数量：2", "青铜矿7/个", "76%")]
    [InlineData("false", "合成数量：1", "青铜矿8/个", "70%")]
    public void ForgingSkillInUseLowersOreAndRaisesRate(string inUse, string batches, string need, string rate)
    {
        // 《乱劈风之锤》之卷三 at level 20 (大成): 18% less ore, +6%.
        string folder = Hero($"\"skills\":[{{\"id\":11}}],\"skillLevels\":[20],\"skillUse\":[{inUse}],\"bagItems\":[{Ore}],\"bagItemsAmounts\":[14]");
        string output = HostRun.Run(Start + "click FightingManager.choseItemToMake/0\nvalue FightingManager.readyToMake/0 1\nframes 1\n"
            + "text FightingManager.readyToMake/0/0\ntext FightingManager.readyToMake/2\ntext FightingManager.readyToMake/4/0\n", folder);
        // In use, 8 ore less 18% rounds to 7, so 14 ore make 2 batches at 70+6 = 76%. Not in use,
        // 14 ore make only 1 batch of 8 at 70%.
        Assert.Equal($"{batches}\n准备合成【青铜锭】 需要材料：{need}\n成功率：{rate}\n", output);
    }

    [Fact]
    public void FailedCraftingLeavesNoEmptyIngotStack()
    {
        string folder = Hero($"\"money\":500,\"bagItems\":[{Ore}],\"bagItemsAmounts\":[8]");
        string output = HostRun.Run(Start + "click FightingManager.choseItemToMake/0\nvalue FightingManager.readyToMake/0 1\nframes 1\n"
            + "call FightingManager MakeIt\ntext FightingManager.showMakeResult/0\nget FightingManager playerData.bagItems.Count\n", folder, 1);
        // The failed batch still uses up its 8 ore and gives experience, and no zero-count ingot
        // stack is left in the bag, so the bag is empty.
        Assert.Equal("合成1次，获得【青铜锭】0个！获得打造经验：20\n0\n", output);
    }

    [Fact]
    public void UpgradingChargesEachAttemptForItsLevel()
    {
        // One worn stick at +0 with 20 ingots, enough for the 4 + 8 of two attempts.
        string folder = Hero($"\"money\":1000,\"equips\":[{Stick},null,null,null,null,null,null],\"bagItems\":[{Ingot}],\"bagItemsAmounts\":[20]");
        string output = HostRun.Run(Start + "call FightingManager ShowEquipsToUp\ntext FightingManager.choseEquipToUp/0/0\ntext FightingManager.choseEquipToUp/1/0\n"
            + "click FightingManager.choseEquipToUp/0\nshow FightingManager.readyToUp\n"
            + "call FightingManager UpItNow\ntext FightingManager.showMakeResult/0\ntext FightingManager.choseEquipToUp/0/0\n"
            + "text FightingManager.readyToUp/7\ntext FightingManager.readyToUp/10\n"
            + "call FightingManager UpItNow\nget FightingManager playerData.money\nget FightingManager playerData.bagItemsAmounts\n"
            + "get FightingManager playerData.equipsQh.0\nget FightingManager playerData.dzExp\n", folder);
        // Slot 1 is empty and shows 无.
        Assert.Equal("木棍 +0\n无\n"
            + "FightingManager.readyToUp/1: 准备将【木棍 +0】强化提升一级\n"
            + "FightingManager.readyToUp/3/0: 成功率：100%\n"
            + "FightingManager.readyToUp/6: 当前拥有铜钱：1000\n"
            + "FightingManager.readyToUp/7: 强化所需铜钱：100\n"
            + "FightingManager.readyToUp/9: 当前拥有【青铜锭】：20\n"
            + "FightingManager.readyToUp/10: 强化所需【青铜锭】：4\n"
            + "FightingManager.readyToUp/11: 强化成功将获得打造经验值：5\n"
            + "恭喜你！强化成功了！获得打造经验：5\n木棍 +1\n"
            // The next attempt (+1 to +2) costs twice as much, and is charged so.
            + "强化所需铜钱：200\n强化所需【青铜锭】：8\n"
            + "700\n[8]\n2\n15\n", output);
    }

    [Theory]
    [InlineData(3, "很遗憾，强化失败了！获得打造经验：100", 3)]
    [InlineData(7, "很遗憾，强化失败了！强化降一级！获得打造经验：500", 6)]
    public void FailedUpgradeDropsALevelOnlyAboveSix(int qh, string message, int after)
    {
        // 40 ingots cover the 4×(qh+1) needed even at qh 7, so only the roll decides.
        string folder = Hero($"\"money\":1000,\"equips\":[{Stick},null,null,null,null,null,null],\"equipsQh\":[{qh},0,0,0,0,0,0],"
            + $"\"bagItems\":[{Ingot}],\"bagItemsAmounts\":[40]");
        string output = HostRun.Run(Start + "call FightingManager ShowEquipsToUp\nclick FightingManager.choseEquipToUp/0\ncall FightingManager UpItNow\n"
            + "text FightingManager.showMakeResult/0\nget FightingManager playerData.equipsQh.0\nget FightingManager playerData.money\n", folder, 1);
        // At qh 3 the attempt costs 400 and the stick stays at +3. At qh 7 it costs 800 and falls
        // to +6.
        Assert.Equal($"{message}\n{after}\n{1000 - 100 * (qh + 1)}\n", output);
    }

    [Theory]
    [InlineData(1, 0, 1000, 20, "请先穿上装备再来强化！", "false")]
    [InlineData(0, 0, 1000, 3, "", "true")]
    [InlineData(0, 0, 99, 20, "", "true")]
    [InlineData(0, 10, 1000, 20, "强化已到最高级，无法继续强化！！！", "false")]
    public void UpgradingRefusesEmptySlotTooLittleOrMaxed(int slot, int qh, int money, int ingots, string message, string notEnough)
    {
        // Only a worn slot opens the panel whose button upgrades.
        string clicks = $"click FightingManager.choseEquipToUp/{slot}\n" + (slot == 0 ? "call FightingManager UpItNow\n" : "");
        string folder = Hero($"\"money\":{money},\"equips\":[{Stick},null,null,null,null,null,null],\"equipsQh\":[{qh},0,0,0,0,0,0],"
            + $"\"bagItems\":[{Ingot}],\"bagItemsAmounts\":[{ingots}]");
        string output = HostRun.Run(Start + Hidden + "call FightingManager ShowEquipsToUp\n" + clicks + "text FightingManager.showMakeResult/0\n"
            + "active FightingManager.messageNotEnoughCl\nget FightingManager playerData.money\nget FightingManager playerData.bagItemsAmounts\n", folder);
        // Rows: empty slot refused with a message; 3 ingots (under 4) refused by the not-enough
        // panel; 99 copper (under 100) the same; +10 refused as maxed. Money and ingots never
        // change.
        Assert.Equal($"{message}\n{notEnough}\n{money}\n[{ingots}]\n", output);
    }

    [Fact]
    public void ElixirTakesOreMoneyAndGold()
    {
        string folder = Hero($"\"money\":3000,\"gold\":1,\"bagItems\":[{IronOre}],\"bagItemsAmounts\":[40]");
        // Button 1 is the 金创丹 recipe. The panel is shown before and after MakeDanyao, so the money
        // and gold counts can be compared.
        string output = HostRun.Run(Start + "call FightingManager ShowMoneyAndGoldAmountInMakeDanyao\nclick FightingManager.danyaoButtons/1\n"
            + "show FightingManager.readyToMakeDanyao/../..\ncall FightingManager MakeDanyao\ntext FightingManager.smallMessage/0\n"
            + "show FightingManager.readyToMakeDanyao/../..\nget FightingManager playerData.bagItemsAmounts\nget FightingManager playerData.bagEquips.0.itemName\n", folder, 3);
        const string Panel = "FightingManager.readyToMakeDanyao/../../0/0/2: 准备合成【金创丹】需要材料：精铁矿\n"
            + "FightingManager.readyToMakeDanyao/../../0/0/4/0: 成功率：95%\n"
            + "FightingManager.readyToMakeDanyao/../../0/0/6: 合成所需铜钱数量：2000\n"
            + "FightingManager.readyToMakeDanyao/../../0/0/7: 合成所需金元数量：1\n";
        // Success takes 2000 of 3000 copper, the 1 gold, and 30 of 40 ore, leaving 10. The elixir
        // becomes the first bag equipment.
        Assert.Equal(Panel + "FightingManager.readyToMakeDanyao/../../1/0: 铜钱：3000\nFightingManager.readyToMakeDanyao/../../2/0: 金元：1\n"
            + "合成成功，获得【金创丹】\n"
            + Panel + "FightingManager.readyToMakeDanyao/../../1/0: 铜钱：1000\nFightingManager.readyToMakeDanyao/../../2/0: 金元：0\n"
            + "[10]\n金创丹\n", output);
    }

    [Theory]
    [InlineData(1999, 1, 30, "铜钱不够，无法合成！")]
    [InlineData(2000, 0, 30, "金元不够，无法合成！")]
    [InlineData(2000, 1, 29, "材料不够，无法合成！")]
    public void ElixirRefusesTooLittleMoneyGoldOrOre(int money, int gold, int ore, string message)
    {
        string folder = Hero($"\"money\":{money},\"gold\":{gold},\"bagItems\":[{IronOre}],\"bagItemsAmounts\":[{ore}]");
        string output = HostRun.Run(Start + "click FightingManager.danyaoButtons/1\ncall FightingManager MakeDanyao\ntext FightingManager.smallMessage/0\n"
            + "get FightingManager playerData.money\nget FightingManager playerData.gold\nget FightingManager playerData.bagItemsAmounts\n", folder);
        // Each row lacks exactly one need (copper 1999 of 2000, gold 0 of 1, ore 29 of 30), and
        // nothing is taken.
        Assert.Equal($"{message}\n{money}\n{gold}\n[{ore}]\n", output);
    }
}
