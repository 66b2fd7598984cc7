/*
 * Each test builds a hero save with HostRun.Hero from JSON fields and passes the resulting folder
 * to HostRun.Run, together with a script of text commands (add, frames, call, click, value, show,
 * text, get, active). Each test then compares everything the script printed with one expected
 * string. Start always comes first; most scripts then run Bag before reading the grids. Item
 * constants are written as inline JSON objects, the same way JsonUtility writes Item fields.
 * Equipment lists go with bagEquipsQh, bagEquipsGrade and bagEquipsWuxing (or the ck versions),
 * which are read by the same index.
 */
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using Xunit;

/// <summary>
/// FightingManager's bag: its grids, storage, worn equipment, selling, and the two shops.
/// </summary>
public class BagTests
{
    /// <summary>
    /// itemKind 7 is shown as 材料 and itemKind 0 as 武器 in the expected text. itemProKind 2 is the
    /// stat at playerData.ProNums.2, shown as 攻击, and itemProNum is its base value before
    /// enhancement and grade.
    /// </summary>
    const string Ore = "{\"itemName\":\"青铜矿\",\"itemKind\":7,\"itemLevel\":1,\"itemPrice\":10}";
    const string Ingot = "{\"itemName\":\"青铜锭\",\"itemKind\":7,\"itemLevel\":1,\"itemPrice\":100,\"itemGrade\":1}";
    const string Stick = "{\"itemName\":\"木棍\",\"itemKind\":0,\"itemLevel\":1,\"itemPrice\":100,\"itemProKind\":2,\"itemProNum\":10}";
    const string Iron = "{\"itemName\":\"铁棍\",\"itemKind\":0,\"itemLevel\":2,\"itemPrice\":200,\"itemProKind\":2,\"itemProNum\":20}";
    // 木棍 +2, grade 2, metal, and 铁棍 +0, grade 4; ProNums[18] (sell bonus) 20%.
    const string TwoSticks = $"\"priceUp\":20,\"bagEquips\":[{Stick},{Iron}],\"bagEquipsQh\":[2,0],\"bagEquipsGrade\":[2,4],\"bagEquipsWuxing\":[1,0]";

    /// <summary>
    /// Bag calls RefreshBag to rebuild the grids from playerData and lets one frame pass before any
    /// show, text or click reads them.
    /// </summary>
    const string Start = "add FightingManager\nframes 1\n";
    const string Bag = "call FightingManager RefreshBag\nframes 1\n";
    /// <summary>
    /// These are Color values in the JSON form that the get command prints.
    /// </summary>
    const string Blue = "{\"r\":0.0,\"g\":0.0,\"b\":1.0,\"a\":1.0}", Green = "{\"r\":0.0,\"g\":1.0,\"b\":0.0,\"a\":1.0}", Red = "{\"r\":1.0,\"g\":0.0,\"b\":0.0,\"a\":1.0}";

    static string Hero(string fields) => HostRun.Hero(fields);

    /// <summary>
    /// The command printing the colour of the first label of a grid the bag made.
    /// </summary>
    static string Colour(string grid) => $"get FightingManager {grid}.transform.children.0.gameObject.components.1.color\n";

    [Fact]
    public void BagFillsItsGridsAndShowsTheClickedEntry()
    {
        // Wuxing 1 is shown as 【金】 and 0 as 【无】 after the name. The entry's Qh value is shown as
        // +n.
        string folder = Hero($"\"bagItems\":[{Ore},{Ingot}],\"bagItemsAmounts\":[7,2],\"bagEquips\":[{Stick}],\"bagEquipsQh\":[2],\"bagEquipsGrade\":[2],"
            + $"\"bagEquipsWuxing\":[1],\"ckEquips\":[{Iron}],\"ckEquipsQh\":[0],\"ckEquipsGrade\":[4],\"ckEquipsWuxing\":[0]");
        string output = HostRun.Run(Start + Bag + "show FightingManager.bagItemShow\nshow FightingManager.bagEquipShow\nshow FightingManager.ckEquipShow\n"
            + Colour("bagItemGrids.1") + Colour("bagEquipGrids.0") + Colour("ckEquipGrids.0")
            + "click FightingManager.bagItemShow/0\ntext FightingManager.itemShow/0/0/0/0\nactive FightingManager.itemShow/2\n"
            + "click FightingManager.bagEquipShow/0\ntext FightingManager.itemShow/0/0/0/0\nactive FightingManager.itemShow/2\n"
            + "click FightingManager.ckEquipShow/0\ntext FightingManager.equipInCkShow/0/0/0/0\n", folder);
        // 铁棍 at +0 and grade 4 shows 40 and 600, which is twice its itemProNum of 20 and three
        // times its itemPrice of 200. The false after the material and the true after the weapon
        // show that itemShow/2 is hidden for a material and shown for equipment.
        Assert.Equal("FightingManager.bagItemShow/0/0: 青铜矿\nFightingManager.bagItemShow/0/1: 7\nFightingManager.bagItemShow/0/2: 材料\n"
            + "FightingManager.bagItemShow/1/0: 青铜锭\nFightingManager.bagItemShow/1/1: 2\nFightingManager.bagItemShow/1/2: 材料\n"
            + "FightingManager.bagEquipShow/0/0: 木棍【金】\nFightingManager.bagEquipShow/0/1: +2\nFightingManager.bagEquipShow/0/2: 武器\n"
            + "FightingManager.ckEquipShow/0/0: 铁棍【无】\nFightingManager.ckEquipShow/0/1: +0\nFightingManager.ckEquipShow/0/2: 武器\n"
            + $"{Blue}\n{Green}\n{Red}\n"
            + "【青铜矿】\n\n物品类型：材料\n物品等级：1\n物品简介：\n物品数量：7\n物品价格：10\n\nfalse\n"
            // +2 adds 0.2, grade 2 adds 0.5 to the stat and 1.0 to the price: floor(10 * 1.7), floor(100 * 2.4).
            + "【木棍  + 2 】\n\n装备类别：武器\n装备等级：1\n装备品级：卓越\n装备五行：金\n装备简介：\n==================\n装备属性：攻击  +17\n==================\n装备价格：240\n\ntrue\n"
            + "【铁棍  + 0 】\n\n装备类别：武器\n装备等级：2\n装备品级：史诗\n装备五行：无\n装备简介：\n==================\n装备属性：攻击  +40\n==================\n装备价格：600\n\n", output);
    }

    [Fact]
    public void StorageTakesTheChosenEquipmentAndGivesItBack()
    {
        // The first CrEquip moves the chosen 木棍 from the bag to storage, leaving 铁棍 as bag entry
        // 0. Its grade 2 and element 1 move with it, as the [2] and [1] for ckEquipsGrade and
        // ckEquipsWuxing show.
        string output = HostRun.Run(Start + Bag + "click FightingManager.bagEquipShow/0\ncall FightingManager CrEquip\nframes 1\n"
            + "show FightingManager.bagEquipShow\nshow FightingManager.ckEquipShow\nget FightingManager playerData.ckEquipsGrade\nget FightingManager playerData.ckEquipsWuxing\n"
            + "click FightingManager.ckEquipShow/0\ncall FightingManager CrEquip\ncall FightingManager QcEquip\nframes 1\n"
            + "show FightingManager.ckEquipShow\nget FightingManager playerData.bagEquipsQh\nget FightingManager playerData.bagEquipsGrade\nget FightingManager playerData.bagEquipsWuxing\n", Hero(TwoSticks));
        Assert.Equal("FightingManager.bagEquipShow/0/0: 铁棍【无】\nFightingManager.bagEquipShow/0/1: +0\nFightingManager.bagEquipShow/0/2: 武器\n"
            + "FightingManager.ckEquipShow/0/0: 木棍【金】\nFightingManager.ckEquipShow/0/1: +2\nFightingManager.ckEquipShow/0/2: 武器\n[2]\n[1]\n"
            // A storage entry chosen, CrEquip does nothing; QcEquip appends it to the bag.
            + "[0,2]\n[4,2]\n[0,1]\n", output);
    }

    [Fact]
    public void WearingSwapsTheSlotAndTakingOffEmptiesIt()
    {
        const string Wear = "click FightingManager.bagEquipShow/0\ncall FightingManager PutOnEquipOnClick\nframes 1\n";
        const string Slot = "text FightingManager.equipsShow/0/0\nget FightingManager playerData.ProNums.2\nget FightingManager playerData.bagEquips.Count\n";
        const string Look = "click FightingManager.equipsShow/0\ntext FightingManager.equipShow/0/0/0/0\n";
        // Wear always picks bag entry 0. The first time that is 木棍, so ProNums.2 goes from 10 to
        // 27. The second time it is 铁棍, so the stat goes to 50 and 木棍 goes back to the bag,
        // keeping bagEquips.Count at 1. Taking the item off returns the stat to 10 and the count
        // to 2. The final click, on the now empty slot, prints the refusal line.
        string output = HostRun.Run(Start + "get FightingManager playerData.ProNums.2\n" + Bag + Wear + Slot + Wear + Slot + Look
            + "click FightingManager.buttonEquipToBag\nframes 1\n" + Slot + "show FightingManager.bagEquipShow\n" + Look + "click FightingManager.buttonEquipToBag\n", Hero(TwoSticks));
        Assert.Equal("10\n"
            // 木棍 +2 grade 2 adds floor(10 * 1.7) to attack; 铁棍 grade 4 adds floor(20 * 2), and 木棍 goes back to the bag.
            + "木棍 +2\n27\n1\n铁棍 +0\n50\n1\n"
            + "【铁棍  + 0 】\n\n装备类别：武器\n装备等级：2\n装备品级：史诗\n装备五行：无\n装备简介：\n==================\n装备属性：攻击  +40\n==================\n装备价格：600\n\n"
            + "无\n10\n2\n"
            + "FightingManager.bagEquipShow/0/0: 木棍【金】\nFightingManager.bagEquipShow/0/1: +2\nFightingManager.bagEquipShow/0/2: 武器\n"
            + "FightingManager.bagEquipShow/1/0: 铁棍【无】\nFightingManager.bagEquipShow/1/1: +0\nFightingManager.bagEquipShow/1/2: 武器\n"
            + "<color=white>此装备栏没有装备，到背包选一个装备上吧！</color>\n此装备栏为空，没有卸下装备\n", output);
    }

    [Fact]
    public void SellingPaysThePriceWithTheBonus()
    {
        string folder = Hero($"\"money\":1000,\"bagItems\":[{Ore}],\"bagItemsAmounts\":[7]," + TwoSticks);
        const string Sold = "frames 1\ntext FightingManager.smallMessage/0\ntext FightingManager.moneyShow\n";
        // A slider at 0.5 over 7 ore gives 3 in sellText. The remaining [4] and the hidden
        // itemShow follow that sale. For the stick, a slider at 0.2 still gives 1, because
        // equipment sells one piece at a time. Money goes 1000 + 36 = 1036, then 1036 + 288 =
        // 1324.
        string output = HostRun.Run(Start + Bag + "click FightingManager.bagItemShow/0\nvalue FightingManager.sellSlider 0.5\ncall FightingManager SellSlider\n"
            + "text FightingManager.sellText\nclick FightingManager.sellButton\n" + Sold + "get FightingManager playerData.bagItemsAmounts\nactive FightingManager.itemShow\n"
            + "click FightingManager.bagEquipShow/0\nvalue FightingManager.sellSlider 0.2\ncall FightingManager SellSlider\ntext FightingManager.sellText\n"
            + "click FightingManager.sellButton\n" + Sold + "show FightingManager.bagEquipShow\n", folder);
        // Half of 7 ore is 3: 10 * 3 * 1.2; the stick sells alone for 240 * 1.2.
        Assert.Equal("3\n出售材料获得铜钱：36个\n1036\n[4]\nfalse\n1\n出售装备获得铜钱：288个\n1324\n"
            + "FightingManager.bagEquipShow/0/0: 铁棍【无】\nFightingManager.bagEquipShow/0/1: +0\nFightingManager.bagEquipShow/0/2: 武器\n", output);
    }

    [Fact]
    public void ChosenMaterialSellsItsOwnAmount()
    {
        // The slider is set while the ore is chosen, then the ingot is chosen and sold. All 2
        // ingots go for 2 * 100 = 200, with no bonus because priceUp is not set. The ingot entry
        // is removed entirely, leaving [7] for the ore.
        string output = HostRun.Run(Start + Bag + "click FightingManager.bagItemShow/0\nvalue FightingManager.sellSlider 1\ncall FightingManager SellSlider\n"
            + "click FightingManager.bagItemShow/1\nclick FightingManager.sellButton\ntext FightingManager.smallMessage/0\nget FightingManager playerData.bagItemsAmounts\n",
            Hero($"\"bagItems\":[{Ore},{Ingot}],\"bagItemsAmounts\":[7,2]"));
        Assert.Equal("出售材料获得铜钱：200个\n[7]\n", output);
    }

    [Theory]
    [InlineData(0, 4, 840, 1, 2, "[]")]
    [InlineData(1, 3, 540, 1, 2, "[3]")]
    [InlineData(2, 4, 840, 0, 0, "[4]")]
    [InlineData(3, 3, 540, 0, 0, "[3,4]")]
    [InlineData(4, 2, 300, 0, 0, "[2,3,4]")]
    public void SellAllFollowsTheDropdownAndPaysGoldForGrade4(int rule, int sold, int money, int epic, int gold, string left)
    {
        // Grades 0 to 4 at price 100 and sell bonus 20%; grade 3 has an element; grade 4 is level 3, worth (3 / 3 + 1) * 1.2 gold.
        const string Level3 = "{\"itemName\":\"玄铁棍\",\"itemKind\":0,\"itemLevel\":3,\"itemPrice\":100}";
        string folder = Hero($"\"priceUp\":20,\"bagEquips\":[{Stick},{Stick},{Stick},{Stick},{Level3}],\"bagEquipsQh\":[0,0,0,0,0],"
            + "\"bagEquipsGrade\":[0,1,2,3,4],\"bagEquipsWuxing\":[0,0,0,1,0]");
        // Rules 0 and 1 recycle the grade 4 piece for 2 gold; rules 2 to 4 keep it. Rules 0 and 2
        // sell grades 0 to 3, rule 1 keeps grade 3, rule 3 keeps grades 3 and up, and rule 4 keeps
        // grades 2 and up. So the grade 3 piece pays 840 - 540 = 300 and the grade 2 piece pays
        // 540 - 300 = 240, which is 100 * 2 * 1.2.
        string output = HostRun.Run(Start + $"value FightingManager.dropdown {rule}\ncall FightingManager SellAllEquips\ntext FightingManager.bagMessage/0\n"
            + "get FightingManager playerData.money\nget FightingManager playerData.gold\nget FightingManager playerData.bagEquipsGrade\n", folder);
        Assert.Equal($"出售装备{sold}件\n获得铜钱：{money}\n\n回收史诗装备{epic}件\n获得金元：{gold}\n{money}\n{gold}\n{left}\n", output);
    }

    [Fact]
    public void ShopsChargeTheirFeeRollGoodsOfTheLevelAndSellEachOnce()
    {
        const string Balances = "text FightingManager.shops/../2/0\ntext FightingManager.shops/../3/0\n";
        // RefreshShop_1 charges copper and RefreshShop_2 charges gold: 2000 - 300 = 1700 and 100 -
        // 15 = 85. The second BuyIt on the same slot prints 已售完 and charges nothing. Buying
        // equipment leaves bagItemsAmounts at []. Both purchases are appended to the bag
        // equipment, which gives [0,3] and [0,2]. The balances end at 1700 - 800 = 900 and 85 - 26
        // = 59.
        string output = HostRun.Run(Start + "call FightingManager RefreshShop_1\ncall FightingManager RefreshShop_2\n" + Balances
            + "text FightingManager.shops/0/3/1\ntext FightingManager.shops/1/3/1\nshow FightingManager.shops/0/2\nshow FightingManager.shops/1/2\n"
            + "click FightingManager.shops/0/2/1\ntext FightingManager.shops/0/6/0\ncall FightingManager BuyIt\ncall FightingManager BuyIt\n"
            + "text FightingManager.shops/0/2/1/0\nget FightingManager playerData.bagItemsAmounts\n"
            + "click FightingManager.shops/1/2/2\ntext FightingManager.shops/1/6/0\nactive FightingManager.shops/0/6\ncall FightingManager BuyIt\n"
            + "text FightingManager.shops/1/2/2/0\nget FightingManager playerData.bagEquipsQh\nget FightingManager playerData.bagEquipsGrade\n" + Balances,
            Hero("\"level\":2,\"money\":2000,\"gold\":100"));
        // 12 goods a shop, each of level 2 or 3; the last slot may be 千血酒 by its own roll.
        string[] names = JsonNode.Parse(File.ReadAllText(Path.Combine(HostRun.Root, "Assets", "AllItems.json")))["items"].AsArray()
            .Where(i => (int)i["itemLevel"] == 2 || (int)i["itemLevel"] == 3).Select(i => (string)i["itemName"]).Append("千血酒").ToArray();
        // Only the lines printed by the two show commands start with the shops path. Each line
        // names one good, and the name is taken up to 【.
        string[] goods = output.Split('\n').Where(l => l.StartsWith("FightingManager.shops/")).ToArray();
        Assert.Equal(24, goods.Length);
        Assert.All(goods, l => Assert.Contains(l.Split(": ")[1].Split('【')[0], names));
        // Level 2: fees 300 copper and 15 gold. 飞天戒 grade 0 costs 2 * 400 copper, bought once though chosen twice;
        // 太极巾 +3 grade 2 costs floor(200 * 2.6 / 20) gold.
        Assert.Equal("铜钱：1700\n金元：85\n使用300铜钱\n使用15金元\n花800铜钱购买\n已售完\n已售\n[]\n花26金元购买\nfalse\n已售\n[0,3]\n[0,2]\n铜钱：900\n金元：59\n",
            string.Join("\n", output.Split('\n').Where(l => !l.StartsWith("FightingManager.shops/"))));
    }

    [Fact]
    public void ShopsRefuseTooLittleMoneyOrGold()
    {
        // The scene holds the messages hidden. After the fee 10 copper is left, and the cheapest good (青铜矿) costs 20.
        string output = HostRun.Run(Start + "active FightingManager.shops/0/5 false\nactive FightingManager.shops/1/5 false\nactive FightingManager.shops/2 false\n"
            + "call FightingManager RefreshShop_2\nactive FightingManager.shops/1/5\ncall FightingManager RefreshShop_1\nactive FightingManager.shops/0/5\n"
            + "click FightingManager.shops/0/2/0\ncall FightingManager BuyIt\nactive FightingManager.shops/2\ntext FightingManager.shops/0/2/0/0\n"
            + "call FightingManager RefreshShop_1\nactive FightingManager.shops/0/5\nget FightingManager playerData.money\nget FightingManager playerData.bagEquips.Count\n",
            Hero("\"money\":110"));
        // In order, the expected lines mean the following. true: shops/1/5 is shown after
        // RefreshShop_2 with no gold. false: shops/0/5 stays hidden once the first copper fee is
        // paid. true: shops/2 is shown when BuyIt cannot pay. The next line is the good's label,
        // which is not 已售. true: shops/0/5 is shown when 10 copper cannot pay the fee. Last come
        // the unchanged 10 copper and no equipment bought.
        Assert.Matches("^true\nfalse\ntrue\n(?!已售)[^\n]+\ntrue\n10\n0\n$", output);
    }
}
