/*
 * Runs the main game scene: Start wires the scene's buttons to their handlers, records this login
 * in a rolling time list and refreshes the on-screen counters, then each frame Update watches for
 * a day change to refill the three daily challenge counts. FixedUpdate steps any running fight
 * and, while a crafting panel is open, recomputes the batch count and cost from its slider.
 * Crafting is a fixed sequence: ToChoseAmount (which first calls GetDazaoPro) picks the material
 * and fills clNum, itemUse, itemUseId, makeNeedNum and makeSuccessRate; FixedUpdate turns the
 * slider into makeNum and makeCost; MakeIt then reads those fields. MakeIt must therefore only run
 * after ToChoseAmount has succeeded. Bag state lives in playerData as the parallel lists bagItems
 * and bagItemsAmounts, which every bag edit keeps index-aligned.
 */
using System.Collections.Generic;
using Excel;
using System;
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;
using System.IO.Compression;
using UnityEngine.SceneManagement;

public partial class FightingManager : MonoBehaviour
{
    public Button quit;
    int mapNum;

    public GameObject showOutGet;
    public GameObject canNotPlay;

    public InputField inputField;
    public GameObject giftShow;
    /// <summary>
    /// Set by Update once the daily reset has fired, so the reset runs at most once per session
    /// instead of every frame. Start clears it.
    /// </summary>
    bool freshJyN;
    public GameObject bagGrid, bagItemShow, bagEquipShow, ckEquipShow;
    public List<GameObject> bagItemGrids;
    public List<GameObject> bagEquipGrids;
    public List<GameObject> ckEquipGrids;

    public GameObject equipsShow, equipShow;
    public Text moneyShow;
    public GameObject itemShow, equipInCkShow;
    bool  isEnough;
    public GameObject notEnoughMessage, bagMessage;

    public Slider sellSlider;
    public Text sellText;
    public Button sellButton;
    int sellAmount;
    public Button buttonEquipToBag;

    public Button bInPutPname;
    int gridIndex;

    string bagName;
    int equipSlot;

    Item itemToBeSell;
    public AllItems allItems;

    public Dropdown dropdown;
    private Item[] dropItems;

    bool isWin, isTmAtkSkill;

    public Text playertext, kuileitext;
    bool kuileiIsOn;
    public GameObject kuileis;
    public GameObject prefabOfKuilei;
    public GameObject kuileiShop_0, kuileiShop_1, kuileiShop_2, kuileiShop_3, buyKuilei;
    int choseKlKind, choseKlLevel;
    EnemyData kuileiOn;
    bool kuileiJoinFight;
    int onIndex;

    float playerTime;
    float pNoRecoverT;

    public Text fightingInfor;
    int levelUpExp;

    int fightTurn;

    public GameObject enemytext, enemyPanel;
    int eNum;
    int eNumNow;
    int enemysExp;

    public GameObject panelProperty;

    string bigLevelName, bigLevelNameNext;
    bool levelUpReady;

    public GameObject showWxPros;
    int wxzlKind;

    public GameObject panelMapButtons;

    public Text mapName;
    public Text mapDrops;

    public GameObject wuxingzhitas, jubaoges, murenxiangs, smallMessage, enemyJyPanel, playertextJy, JyFightPanel;

    public Text kuileitextJy;
    public Text fightingInforJy;

    int tN, cN;

    bool isFightJy, isWxzt, isJbg, isMrx, notStop;

    public GameObject pSkillsShow, pSkillPrefab, menPaisShow, haveMenpaiMessage, notInMenpaiMessage, notEnoughExpMessage;
    GameObject cannotUseThisSkillMessage;
    public GameObject menpaiSkills_0, menpaiSkills_1, menpaiSkills_2, menpaiSkills_3, menpaiSkills_4, menpaiSkills_5, menpaiSkills_6, menpaiSkills_7, menpaiSkills_8, testQ;

    public GameObject levelIs40;

    public AllSkills allSkills;

    public GameObject notEnoughMoneyMessage,cannotUpMessage,upLevelShow;

    bool autoLevelUp;

    public Text clName,moneyOfJoinMenpai_1;
    public GameObject showMessageMenpai_0, learnSkillsOfMenpai_0;
    public Dropdown skillsChose;


    public GameObject giveGift;

    public GameObject choseItemToMake,readyToMake,messageNotEnoughCl;
    public Text showDzExp,showDzExp1;
    int clNum,makeNum;
    /// <summary>
    /// itemUse is the bag entry of the base material found by ToChoseAmount. itemMake is the
    /// catalog entry of the product, looked up by name in MakeIt.
    /// </summary>
    Item itemUse,itemMake;
    /// <summary>
    /// Indices into playerData.bagItems, which also index bagItemsAmounts because the two lists are
    /// parallel.
    /// </summary>
    int itemUseId,itemMakeId;
    public GameObject showMakeResult;
    public GameObject NotEnoughMoneyToMake;
    /// <summary>
    /// makeCostOnce is ten times the base material's price, set in ToChoseAmount. makeCost is
    /// makeCostOnce times makeNum, recomputed each fixed step while the panel is open.
    /// </summary>
    int makeCostOnce,makeCost;
    /// <summary>
    /// choseAmount gates the crafting preview in FixedUpdate. haveJcCailiao records whether a
    /// base-material slot was found in the bag.
    /// </summary>
    bool haveJcCailiao,choseAmount;

    public GameObject choseEquipToUp,readyToUp;
    int equipUpNum;
    int upR,upCost,upCailiaoNum,upCailiaoIdInBag;
  
    string upCailiaoName;

    public GameObject danyaoButtons,readyToMakeDanyao;
    int dyN;

    /// <summary>
    /// Nine catalog items taken from allItems.items at indices 83 to 91 in Start, so the catalog
    /// needs at least 92 entries.
    /// </summary>
    Item[] danyao;

    public GameObject shops;
    int slotInShop_1,slotInShop_2;

    int jsN;

    int buyPrice;

    #region 初始化所有，并注册按钮回调
    void Start()
    {
        freshJyN = false;

        // Saves every 240 seconds, with the first save 240 seconds after the scene starts.
        InvokeRepeating("SaveGame", 240, 240);

        // Labels one map button per entry of mapNames by child index, so panelMapButtons needs at
        // least that many children. Buttons past index 26 also get blue text.
        for (int i = 0; i < mapNames.Length; i++)
        {
            panelMapButtons.transform.GetChild(i).GetChild(0).GetComponent<Text>().text = mapNames[i];
            if (i > 26)
            {
                panelMapButtons.transform.GetChild(i).GetChild(0).GetComponent<Text>().color = Color.blue;
            }
        }

        

        quit.onClick.AddListener(Quit);

        danyao = new Item[9] { allItems.items[83], allItems.items[84], allItems.items[85], allItems.items[86], allItems.items[87], allItems.items[88], allItems.items[89], allItems.items[90], allItems.items[91] };

        // Runs before the login time is appended below, so ReStart still sees the previous
        // session's last entry in getinTimes.
        ReStart();

        // Keeps getinTimes capped at 40 entries: below the cap it appends, and at the cap it drops
        // the oldest before appending. The stored value subtracts the tick count of the Unix epoch
        // from UTC ticks and divides by ten million to get Unix seconds, then subtracts 57600.
        // Update reads the last entry in the same units.
        if (playerData.getinTimes.Count < 40)
        {
            playerData.getinTimes.Add((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000 - 57600);
        }
        else
        {
            playerData.getinTimes.RemoveAt(0);
            playerData.getinTimes.Add((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000 - 57600);
        }
       //只需记录长度40的getin时间表，每次打开时看最后一位就行


        RefreshJyN();

        if(playerData.pname== "我不是吉艾姆")
        {
            playerData.wxztN += 2000;
            playerData.mrxN += 2000;
            playerData.jbgN += 2000;
            playerData.exp += 100000000;
            playerData.money += 10000000;
            playerData.dzExp += 100000;
            playerData.gold += 10000;
            MakeDanyaoNeed = 1;
        }
        // The three challenge labels always show the current count over a fixed 20.
        wuxingzhitas.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.wxztN.ToString()+"/20";
        jubaoges.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.jbgN.ToString() + "/20";
        murenxiangs.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.mrxN.ToString() + "/20";

        Zuobi();

        // Any nonzero changeTimeNum opens the canNotPlay panel. The rest of Start still runs.
        if (playerData.changeTimeNum > 0)
        {
            canNotPlay.SetActive(true);
        }

        // Skipped for a brand-new save with both level and exp at zero, so offline rewards only go
        // to existing characters.
        if (playerData.level != 0 || playerData.exp != 0)
        {
            OutGameGet();
        }

        playerData.hitBackTime = length / 30;

        moneyShow.transform.parent.parent.GetChild(4).GetChild(1).GetComponent<Text>().text = playerData.gold.ToString();

        menPaisShow.transform.parent.parent.parent.parent.GetChild(1).GetChild(1).GetComponent<Text>().text = playerData.menpai;
        menpaiSkills_1.transform.parent.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "当前历练：" + playerData.exp.ToString();

        showDzExp.text = "打造经验值：" + playerData.dzExp.ToString();
        showDzExp1.text = "打造经验值：" + playerData.dzExp.ToString();

        // Only children 1 through 4 of menPaisShow get the ToLearnSkill handler. Child 0 and any
        // child past 4 get none.
        for (int i = 0; i < menPaisShow.transform.childCount; i++)
        {
            if (i == 1 || i == 2 || i == 3 || i == 4)
            {
                menPaisShow.transform.GetChild(i).GetChild(4).GetComponent<Button>().onClick.AddListener(ToLearnSkill);
            }
        }

        for (int i = 0; i < menpaiSkills_1.transform.childCount; i++)
        {
            menpaiSkills_1.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_1);
        }

        for (int i = 0; i < menpaiSkills_0.transform.childCount; i++)
        {
            menpaiSkills_0.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_0);
        }

        for (int i = 0; i < menpaiSkills_2.transform.childCount; i++)
        {
            menpaiSkills_2.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_2);
        }

        for (int i = 0; i < menpaiSkills_3.transform.childCount; i++)
        {
            menpaiSkills_3.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_3);
        }

        for (int i = 0; i < menpaiSkills_4.transform.childCount; i++)
        {
            menpaiSkills_4.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_4);
        }

        for (int i = 0; i < menpaiSkills_5.transform.childCount; i++)
        {
            menpaiSkills_5.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_5);
        }

        for (int i = 0; i < menpaiSkills_6.transform.childCount; i++)
        {
            menpaiSkills_6.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_6);
        }

        for (int i = 0; i < menpaiSkills_7.transform.childCount; i++)
        {
            menpaiSkills_7.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_7);
        }

        for (int i = 0; i < menpaiSkills_8.transform.childCount; i++)
        {
            menpaiSkills_8.transform.GetChild(i).GetChild(5).GetComponent<Button>().onClick.AddListener(LearnTheSkill_8);
        }

        // Rows in menpaiSkills_7 and _8 also get a second button at child index 7, in addition to
        // the learn button at index 5 registered above.
        for (int i = 0; i < menpaiSkills_7.transform.childCount; i++)
        {
            menpaiSkills_7.transform.GetChild(i).GetChild(7).GetComponent<Button>().onClick.AddListener(GetM7num);
        }

        for (int i = 0; i < menpaiSkills_8.transform.childCount; i++)
        {
            menpaiSkills_8.transform.GetChild(i).GetChild(7).GetComponent<Button>().onClick.AddListener(GetM8num);
        }

        sellButton.onClick.AddListener(SellButtonOnClick);

        bInPutPname.onClick.AddListener(SetPname);

        // The first nine children of each of the four shop panels all call ToBuyKuilei. The
        // handler has to work out which button was pressed on its own.
        for(int i = 0; i < 9; i++)
        {
            kuileiShop_0.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ToBuyKuilei);
            kuileiShop_1.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ToBuyKuilei);
            kuileiShop_2.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ToBuyKuilei);
            kuileiShop_3.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ToBuyKuilei);
        }
        buyKuilei.transform.GetChild(4).GetChild(0).GetChild(3).GetComponent<Button>().onClick.AddListener(BuyKuilei);

        for (int i = 0; i < panelMapButtons.transform.childCount; i++)
        {
            panelMapButtons.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(RefreshMapName);
        }

        // Each challenge button gets WhichJy and then JyFight. A UnityEvent calls listeners in the
        // order they were added, so the selection is made before the fight starts. Five groups of
        // nine buttons are wired here.
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                wuxingzhitas.transform.GetChild(i).GetChild(1).GetChild(j).GetComponent<Button>().onClick.AddListener(WhichJy);
                wuxingzhitas.transform.GetChild(i).GetChild(1).GetChild(j).GetComponent<Button>().onClick.AddListener(JyFight);
            }
        }

        // Only the first group (index 0) of jubaoges and murenxiangs is wired, nine buttons each.
        for(int i = 0; i < 1; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                jubaoges.transform.GetChild(i).GetChild(1).GetChild(j).GetComponent<Button>().onClick.AddListener(WhichJy);
                jubaoges.transform.GetChild(i).GetChild(1).GetChild(j).GetComponent<Button>().onClick.AddListener(JyFight);
            }
        }
        

        for(int i = 0; i < 1; i++)
        {
            for (int j = 0; j < 9; j++)
            {
                murenxiangs.transform.GetChild(i).GetChild(1).GetChild(j).GetComponent<Button>().onClick.AddListener(WhichJy);
                murenxiangs.transform.GetChild(i).GetChild(1).GetChild(j).GetComponent<Button>().onClick.AddListener(JyFight);
            }
        }
        

        for (int i = 0; i < 6; i++)
        {
            equipsShow.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(Get_k);
        }

        buttonEquipToBag.onClick.AddListener(TakeOffEquipOnClick);

        for(int i = 0; i < 9; i++)
        {
            choseItemToMake.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ToChoseAmount);
        }

        for (int i = 0; i < 5; i++)
        {
            choseEquipToUp.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ReadyToUpEquip);
        }

        for (int i = 0; i < 9; i++)
        {
            danyaoButtons.transform.GetChild(i).GetComponent<Button>().onClick.AddListener(ToChoseDanyao);
        }

        // Both shops use twelve buttons under child 2 of their panel, each with its own selection
        // handler.
        for(int i = 0; i < 12; i++)
        {
            shops.transform.GetChild(0).GetChild(2).GetChild(i).GetComponent<Button>().onClick.AddListener(ChoseWhat_1);
            shops.transform.GetChild(1).GetChild(2).GetChild(i).GetComponent<Button>().onClick.AddListener(ChoseWhat_2);

        }

    }

    #endregion
 
    private void Update()
    {
        if (playerData.getinTimes.Count > 0)
        {
            if(!freshJyN)
            {
                // Converts both times to day numbers by dividing seconds by 86400 and flooring.
                // For example, a last entry of 90000 gives day 1 and a current 180000 gives day 2,
                // so the counts refill to 20. Start has already appended the current time, so this
                // only fires when midnight in these units passes during the running session.
                float lastDay = Mathf.Floor(playerData.getinTimes[playerData.getinTimes.Count - 1] / 86400);
                float today = Mathf.Floor(((DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000 - 57600) / 86400);
                if (lastDay < today)
                {
                    playerData.wxztN = 20;
                    playerData.mrxN = 20;
                    playerData.jbgN = 20;
                    wuxingzhitas.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.wxztN.ToString() + "/20";
                    jubaoges.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.jbgN.ToString() + "/20";
                    murenxiangs.transform.parent.parent.parent.parent.GetChild(1).GetChild(0).GetComponent<Text>().text = "挑战次数：" + playerData.mrxN.ToString() + "/20";
                    freshJyN = true;
                }
            }
        }
    }

    #region 每个物理帧处理战斗并刷新合成数量
    private void FixedUpdate()
    {
        // Fight steps run on the fixed timestep in a set order: player, then enemy, then the
        // kuilei if it has joined.
        if(isFighting||isFightJy)
        {
            PlayerFighting();
            EnemyFighting();
            if (kuileiJoinFight)
            {
                KuileiFight();
            }
        }
        
        if (choseAmount)
        {
            if (haveJcCailiao)
            {
                // Maximum batches is the material amount divided by makeNeedNum, then floored, and
                // the slider fraction of that is floored again. With 25 materials and makeNeedNum
                // 8 the maximum is 3, so a slider at 0.5 gives floor(1.5) = 1 batch.
                makeNum = (int)Mathf.Floor(readyToMake.transform.GetChild(0).GetComponent<Slider>().value * Mathf.Floor(playerData.bagItemsAmounts[itemUseId] / makeNeedNum));

                readyToMake.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "合成数量：" + makeNum;
                makeCost = makeCostOnce * makeNum;

                readyToMake.transform.GetChild(7).GetComponent<Text>().text = "当前拥有铜钱：" + playerData.money.ToString();
                readyToMake.transform.GetChild(8).GetComponent<Text>().text = "合成所需铜钱：" + makeCost.ToString();
                // The preview shows (clNum + 1) * 10 * makeNum. MakeIt computes the experience
                // actually awarded from the product's itemLevel and the success count instead.
                readyToMake.transform.GetChild(9).GetComponent<Text>().text = "预计获得经验：" + ((clNum + 1) * 10 * makeNum);
            }
        }
    }
    #endregion

    #region 退出游戏时，如果游戏场景退出，记录游戏退出时间
    private void OnApplicationQuit()
    {
        // Stored as plain Unix seconds, without the 57600 offset that the getinTimes entries
        // carry.
        playerData.leaveTimeSecond = (DateTime.Now.ToUniversalTime().Ticks - 621355968000000000) / 10000000;
        SaveGame();
    }
    #endregion


    #region 选择合成数量物品
    public void ToChoseAmount()
    {
        GetDazaoPro();
        // Materials per batch start at 8 and shrink by the skill bonus, rounded up. A
        // dazaoNeedDown of 0.2 gives ceil(6.4) = 7, and 0 gives 8.
        makeNeedNum = (int)Mathf.Ceil(8*(1-playerData.dazaoNeedDown));
        makeSuccessRate = 70 + (int)playerData.dazaoRateUp;
        choseAmount = true;
        haveJcCailiao = false;
        // Finds the pressed button by comparing the EventSystem's selected object with each of the
        // nine choices. If none matches, clNum keeps its previous value.
        for (int i =0; i < 9;i++)
        {
            if(EventSystem.current.currentSelectedGameObject==choseItemToMake.transform.GetChild(i).gameObject)
            {
                clNum = i;
            }
        }

        // Takes the first bag slot whose name matches the base material for this choice.
        for (int i = 0; i < playerData.bagItems.Count; i++)
        {
            if (playerData.bagItems[i].itemName == cailiaoJcName[clNum])
            {
                itemUse = playerData.bagItems[i];
                itemUseId = i;
                haveJcCailiao = true;
                break;
            }
        }

        if (haveJcCailiao)
        {
            makeCostOnce = playerData.bagItems[itemUseId].itemPrice * 10;
            // Having less than one batch of material shows the warning and clears choseAmount, so
            // FixedUpdate stops updating the preview.
            if (playerData.bagItemsAmounts[itemUseId] < makeNeedNum)
            {
                messageNotEnoughCl.SetActive(true);
                choseAmount = false;
                return;
            }

            readyToMake.SetActive(true);
            readyToMake.transform.GetChild(4).GetChild(0).GetComponent<Text>().text = "成功率：" + makeSuccessRate + "%";
            readyToMake.transform.GetChild(2).GetComponent<Text>().text = "准备合成【" + cailiaoName[clNum] + "】 需要材料：" + cailiaoJcName[clNum] + makeNeedNum.ToString() + "/个";

        }

        else
        {
            messageNotEnoughCl.SetActive(true);
            choseAmount = false;
        }


    }

    #endregion

    #region 合成物品
    public void MakeIt()
    {
        bool haveItem1 = false;

        int gotDzExp=0;

        // Looks for an existing slot of the product so the results can stack onto it.
        for (int i = 0; i < playerData.bagItems.Count; i++)
        {
            if(playerData.bagItems[i].itemName==cailiaoName[clNum])
            {
                haveItem1 = true;
                itemMakeId = i;
                break;
            }
        }

        // Looks up the product in the catalog by name. If nothing matches, itemMake keeps whatever
        // it held from an earlier call.
        for (int i = 0; i < allItems.items.Count; i++)
        {
            if (allItems.items[i].itemName == cailiaoName[clNum])
            {
                itemMake = allItems.items[i];
                break;
            }
        }

        int successNum = 0;
        // Each batch is rolled on its own; successNum counts successes, and each success yields one item.
        for (int i=0;i<makeNum;i++)
        {
            if (UnityEngine.Random.Range(0, 100) < makeSuccessRate)
            {
                successNum++;
            }
        }

        // Each failure counts double toward the experience. With itemLevel 2, makeNum 3 and 2
        // successes: 2 * 10 * (6 - 2) = 80.
        gotDzExp = itemMake.itemLevel * 10 * (2 * makeNum - successNum);

        // Money is only checked after the rolls. When it is short, nothing in playerData changes,
        // the rolls are thrown away and readyToMake stays open.
        if(playerData.money>=makeCost)
        {
            playerData.money -= makeCost;
            moneyShow.text = playerData.money.ToString();

            playerData.dzExp += gotDzExp;
            showDzExp.text = "打造经验值：" + playerData.dzExp.ToString();
            showDzExp1.text = "打造经验值：" + playerData.dzExp.ToString();

            // Stacks onto an existing slot if there is one; otherwise a new slot is appended when
            // any batch succeeded. The amount and item are added to the two parallel lists together
            // so the indices stay aligned.
            if (haveItem1)
            {
                playerData.bagItemsAmounts[itemMakeId] += successNum;
            }
            else if (successNum > 0)
            {
                playerData.bagItemsAmounts.Add(successNum);
                playerData.bagItems.Add(itemMake);
            }

            // Consumes makeNum * makeNeedNum of the base material, after the product has been
            // stacked or appended.
            ReduceItemInBag(itemUse, makeNum * makeNeedNum);

            showMakeResult.SetActive(true);
            showMakeResult.transform.GetChild(0).GetComponent<Text>().text = "合成" + makeNum + "次，获得【" + cailiaoName[clNum] + "】" + successNum + "个！" + "获得打造经验：" + gotDzExp;
            readyToMake.SetActive(false);
            choseAmount = false;

        }

        else
        {
            NotEnoughMoneyToMake.SetActive(true);
        }
    }
    #endregion

    #region 提升材料
    /// <summary>
    /// Scans the whole bag, so the last matching slot wins. As a side effect it stores that slot's
    /// index in upCailiaoIdInBag. With no match it returns 0 and leaves upCailiaoIdInBag unchanged.
    /// </summary>
    public int UpCailiaoAmountInBag(string name)
    {
        int amount = 0;
        for (int i = 0; i < playerData.bagItems.Count; i++)
        {
            if (playerData.bagItems[i].itemName == name)
            {
                upCailiaoIdInBag = i;
                amount=playerData.bagItemsAmounts[i];
            }
        }

        return amount;
    }

    #endregion

    #region 通过技能获得打造增益
    /// <summary>
    /// Rebuilds the crafting bonuses from zero each call, summing dazaoNeedDown and dazaoRateUp
    /// over the cunSkills entries with id 9, 10 or 11 that have isUse set. ToChoseAmount calls it
    /// first so its cost and rate use the current skills.
    /// </summary>
    public void GetDazaoPro()
    {
        playerData.dazaoRateUp = 0;
        playerData.dazaoNeedDown = 0;
        for (int i = 0; i < cunSkills.Count; i++)
        {
            if (cunSkills[i].id == 9 || cunSkills[i].id == 10 || cunSkills[i].id == 11)
            {
                if (cunSkills[i].isUse)
                {
                    playerData.dazaoNeedDown += cunSkills[i].dazaoNeedDown;
                    playerData.dazaoRateUp += cunSkills[i].dazaoRateUp;
                }
            }
        }
    }
    #endregion
}
