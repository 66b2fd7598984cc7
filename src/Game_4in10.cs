/*
 * Runs a timed pick-four lottery: the player toggles up to four of ten symbol buttons, then pays a
 * money or exp stake of 1000, 10000 or 100000. Paying zeroes the timers that Update advances each
 * frame; WinNumsB spins the four reels for two seconds, then settles them on distinct symbols. In
 * the 2.3–5 second window Update counts matching picks and pays once, guarded by haveGet, with
 * WinEquip adding a bag prize on four matches. The save is loaded in OnEnable and written after
 * each payout; children are found by fixed index, so the hierarchy order must match.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Game_4in10 : MonoBehaviour
{
    public GameObject showResult;
    public GameObject NotEnoughMoney;
    /// <summary>
    /// Seconds since the stake was paid; starting at 10 keeps it outside the 2.3–5 payout window,
    /// so no payout can happen until a stake resets it to 0.
    /// </summary>
    private float tTime = 10f;
    /// <summary>
    /// Seconds since the last reel shuffle; the spin changes the symbols each time this reaches
    /// 0.05.
    /// </summary>
    private float time=0f;
    /// <summary>
    /// Label of the currently selected symbol button, written by Update and read by ChoseNums.
    /// </summary>
    private string chosenNum;
    /// <summary>
    /// Number of the player's picks found among the reels; it is reset only in MoneyOrExp.
    /// </summary>
    private int cNum;
    /// <summary>
    /// Stake currency for the round, "exp" or "money"; num holds the stake amount that goes with
    /// it.
    /// </summary>
    string moneyOrExp = "";
    int num;
    /// <summary>
    /// Replaced by the loaded save in OnEnable; every balance and bag list change in this class
    /// goes through it.
    /// </summary>
    private PlayerData playerData = new PlayerData();
    private List<string> winNums = new List<string>();
    private List<string> pNums = new List<string>();
    private List<string> nums = new List<string>();
    /// <summary>
    /// Set once the current round has paid out, so the payout does not repeat on every frame of the
    /// window.
    /// </summary>
    private bool haveGet;
    /// <summary>
    /// Set once WinNumsB has settled the reels; Update stops calling WinNumsB until a new stake
    /// clears it.
    /// </summary>
    private bool winNumsOk;

    public AllItems allItems;
    // Start is called before the first frame update
    public void Start()
    {
        // Children 6–15 are the ten symbol buttons, each toggling a pick; the six stake buttons at
        // children 4, 26, 30 (exp) and 19, 24, 31 (money) share MoneyOrExp, which tells them apart
        // by the selected object.
        for (int i = 0; i < 10; i++)
        {
            transform.GetChild(6 + i).GetComponent<Button>().onClick.AddListener(ChoseNums);
        }
        transform.GetChild(4).GetComponent<Button>().onClick.AddListener(MoneyOrExp);
        transform.GetChild(26).GetComponent<Button>().onClick.AddListener(MoneyOrExp);
        transform.GetChild(19).GetComponent<Button>().onClick.AddListener(MoneyOrExp);
        transform.GetChild(24).GetComponent<Button>().onClick.AddListener(MoneyOrExp);
        transform.GetChild(30).GetComponent<Button>().onClick.AddListener(MoneyOrExp);
        transform.GetChild(31).GetComponent<Button>().onClick.AddListener(MoneyOrExp);
    }
    /// <summary>
    /// Sets currency and amount from whichever stake button is selected, e.g. child 24 gives money
    /// at 10000, then tries to pay. If no stake button matches, the previous round's currency and
    /// amount are kept.
    /// </summary>
    public void MoneyOrExp()
    {
        // The last round's matches are cleared before the balance check; its payout and reels are
        // cleared only once the stake is paid, in BeginMoney or BeginExp.
        winNums.Clear();
        cNum = 0;
        if (EventSystem.current.currentSelectedGameObject == transform.GetChild(4).gameObject)
        {
            moneyOrExp = "exp";
            num = 1000;
        }
        if (EventSystem.current.currentSelectedGameObject == transform.GetChild(26).gameObject)
        {
            moneyOrExp = "exp";
            num = 10000;
        }
        if (EventSystem.current.currentSelectedGameObject == transform.GetChild(30).gameObject)
        {
            moneyOrExp = "exp";
            num = 100000;
        }
        if (EventSystem.current.currentSelectedGameObject == transform.GetChild(19).gameObject)
        {
            moneyOrExp = "money";
            num = 1000;
        }
        if (EventSystem.current.currentSelectedGameObject == transform.GetChild(24).gameObject)
        {
            moneyOrExp = "money";
            num = 10000;
        }
        if (EventSystem.current.currentSelectedGameObject == transform.GetChild(31).gameObject)
        {
            moneyOrExp = "money";
            num = 100000;
        }
        // Any value other than "exp" takes the money path.
        if (moneyOrExp == "exp")
        {
            BeginExp();
        }
        else
        {
            BeginMoney();
        }
    }
    /// <summary>
    /// Pays only if money covers the stake, and an equal balance is enough. Paying shows the
    /// overlay at parent child 4, refreshes the money label, clears both round flags and zeroes
    /// both timers, which starts the spin in Update. The deduction is saved only at payout.
    /// </summary>
    public void BeginMoney()
    {
        if (playerData.money >= num)
        {
            transform.parent.GetChild(4).gameObject.SetActive(true);
            playerData.money = playerData.money - num;
            transform.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money.ToString();
            winNumsOk=false;
            haveGet = false;
            tTime = 0f;
            time = 0f;
        }
        else
        {
            NotEnoughMoney.SetActive(true);
        }
    }
    /// <summary>
    /// Same flow as BeginMoney, but it charges exp and refreshes the exp label at child 3.
    /// </summary>
    public void BeginExp()
    {
        if (playerData.exp >= num)
        {
            transform.parent.GetChild(4).gameObject.SetActive(true);
            playerData.exp = playerData.exp - num;
            transform.parent.parent.parent.GetChild(3).GetChild(0).GetComponent<Text>().text = "历练：" + playerData.exp.ToString();
            winNumsOk=false;
            haveGet = false;
            tTime = 0f;
            time = 0f;
        }
        else
        {
            NotEnoughMoney.SetActive(true);
        }
    }
    public void ChoseNums()//获取选择的数字并添加到列表
    {
        // Toggle rule: a symbol already picked is removed, and a new one is added while fewer than
        // four are held; at four, child 16 is activated and the list is unchanged. pNums therefore
        // stays free of duplicates and at most four long.
        if (pNums.Count > 0)
        {
            if (pNums.Contains(chosenNum))
            {
                pNums.RemoveAt(pNums.IndexOf(chosenNum));
            }
            else
            {
                if (pNums.Count < 4)
                {
                    pNums.Add(chosenNum);
                }
                else
                {
                    transform.GetChild(16).gameObject.SetActive(true);
                }
            }
        }
        else
        {
            pNums.Add(chosenNum);
        }
        // Display string lists the picks in order, each bracketed, e.g. picks X and Y show as
        // 【X】【Y】; an empty list shows the fixed placeholder.
        string pnums="无";
        if (pNums.Count > 0)
        {
            pnums = "";
            for (int i = 0; i < pNums.Count; i++)
            {
                pnums = pnums + "【" + pNums[i] + "】";
            }
        }
        else
        {
            pnums = "无";
        }
        transform.GetChild(5).GetChild(1).GetComponent<Text>().text = pnums;
    }
    /// <summary>
    /// Spins the reels while tTime ≤ 2; afterwards, on each frame, any reel that equals an earlier
    /// reel is re-rolled, so repeats thin out over several frames.
    /// </summary>
    public void WinNumsA()//生成结果的方法1：转四次停四次
    {
        if (tTime <= 2)
        {
            if (time >= 0.05f)
            {
                ChangeChar(transform.GetChild(0).GetChild(0).GetComponent<Text>());
                ChangeChar(transform.GetChild(1).GetChild(0).GetComponent<Text>());
                ChangeChar(transform.GetChild(2).GetChild(0).GetComponent<Text>());
                ChangeChar(transform.GetChild(3).GetChild(0).GetComponent<Text>());
                time = 0;
            }
        }
        else
        {
            if (transform.GetChild(0).GetChild(0).GetComponent<Text>().text != "?")
            {
                if (transform.GetChild(1).GetChild(0).GetComponent<Text>().text == transform.GetChild(0).GetChild(0).GetComponent<Text>().text)
                {
                    ChangeChar(transform.GetChild(1).GetChild(0).GetComponent<Text>());
                }
                if (transform.GetChild(2).GetChild(0).GetComponent<Text>().text == transform.GetChild(1).GetChild(0).GetComponent<Text>().text || transform.GetChild(2).GetChild(0).GetComponent<Text>().text == transform.GetChild(0).GetChild(0).GetComponent<Text>().text)
                {
                    ChangeChar(transform.GetChild(2).GetChild(0).GetComponent<Text>());
                }
                if (transform.GetChild(3).GetChild(0).GetComponent<Text>().text == transform.GetChild(2).GetChild(0).GetComponent<Text>().text ||
                    transform.GetChild(3).GetChild(0).GetComponent<Text>().text == transform.GetChild(1).GetChild(0).GetComponent<Text>().text ||
                    transform.GetChild(3).GetChild(0).GetComponent<Text>().text == transform.GetChild(0).GetChild(0).GetComponent<Text>().text)
                {
                    ChangeChar(transform.GetChild(3).GetChild(0).GetComponent<Text>());
                }
            }
        }
    }
    public void WinNumsB()//生成结果的方法2：转几次停几次，不重复
    {
        // Pool of the ten symbols, rebuilt on each call because the settle step removes entries
        // from it.
        nums.Clear();
        nums.Add("甲");nums.Add("乙");nums.Add("丙");
        nums.Add("丁");nums.Add("戊");nums.Add("己");
        nums.Add("庚");nums.Add("辛");nums.Add("壬");
        nums.Add("癸");
        // Spin phase: while tTime ≤ 2, all four reels get a fresh random symbol whenever time
        // reaches 0.05, at most about 40 shuffles.
        if (tTime <= 2)
        {
            if (time >= 0.05f)
            {
                ChangeChar(transform.GetChild(0).GetChild(0).GetComponent<Text>());
                ChangeChar(transform.GetChild(1).GetChild(0).GetComponent<Text>());
                ChangeChar(transform.GetChild(2).GetChild(0).GetComponent<Text>());
                ChangeChar(transform.GetChild(3).GetChild(0).GetComponent<Text>());
                time = 0;
            }
        }
        else
        {
            // Settle step: reel 0 keeps its last spin symbol, which is removed from the pool, then
            // reels 1–3 are drawn from what remains (9, 8, then 7 left, matching each exclusive
            // Random.Range bound), so all four differ. The "?" check skips settling on blanked
            // reels.
            if (transform.GetChild(0).GetChild(0).GetComponent<Text>().text != "?")
            {
                nums.RemoveAt(nums.IndexOf(transform.GetChild(0).GetChild(0).GetComponent<Text>().text));
                transform.GetChild(1).GetChild(0).GetComponent<Text>().text = nums[Random.Range(0, 9)];
                nums.RemoveAt(nums.IndexOf(transform.GetChild(1).GetChild(0).GetComponent<Text>().text));
                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = nums[Random.Range(0, 8)];
                nums.RemoveAt(nums.IndexOf(transform.GetChild(2).GetChild(0).GetComponent<Text>().text));
                transform.GetChild(3).GetChild(0).GetComponent<Text>().text = nums[Random.Range(0, 7)];
                winNumsOk = true;
            }
        }
    }
    /// <summary>
    /// Writes the whole playerData through a new SaveManager; it is called after each payout.
    /// </summary>
    public void SaveGame()
    {
        SaveManager save = new SaveManager();
        save.SaveGame(playerData);
    }
    /// <summary>
    /// Reloads the save each time the panel is enabled, replacing playerData and refreshing the
    /// money and exp labels.
    /// </summary>
    public void OnEnable()//加载数据
    {
        SaveManager save = new SaveManager();
        playerData = save.LoadGame();
        transform.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money.ToString();
        transform.parent.parent.parent.GetChild(3).GetChild(0).GetComponent<Text>().text = "历练：" + playerData.exp.ToString();
    }
    
    public void Update()
    {
        // Stores the label of whichever symbol button is selected, for ChoseNums to read.
        for (int i = 0; i < 10; i++)
        {
            if (EventSystem.current.currentSelectedGameObject == transform.GetChild(6 + i).gameObject)
            {
                chosenNum = transform.GetChild(6 + i).GetChild(0).GetComponent<Text>().text;
                break;
            }
        }
        time += Time.deltaTime;
        tTime += Time.deltaTime;
        if(winNumsOk==false)
        {
            WinNumsB();
        }
        // The window opens 0.3 s after the reels settle at 2 s. Payout runs on its first frame,
        // when cNum holds only this round's matches, e.g. picks A, B, C against reels A, C, D, E
        // give 2.
        if (tTime >= 2.3 && tTime < 5)//转两秒停三秒
        {
            // winNums is rebuilt, and its matches added to cNum, every frame in this window. cNum is not
            // reset here, so it keeps growing after payout, but haveGet keeps the payout to once.
            winNums.Clear();
            winNums.Add(transform.GetChild(0).GetChild(0).GetComponent<Text>().text);
            winNums.Add(transform.GetChild(1).GetChild(0).GetComponent<Text>().text);
            winNums.Add(transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
            winNums.Add(transform.GetChild(3).GetChild(0).GetComponent<Text>().text);
            // Reels and picks are each distinct, so one frame adds at most 4.
            for (int i = 0; i < pNums.Count; i++)
            {
                if (winNums.Contains(pNums[i]))
                {
                    cNum++;
                }
            }
            if (haveGet == false)
            {
                transform.parent.GetChild(4).gameObject.SetActive(false);
                // Zero to two matches pay nothing. The stake was already taken, so three matches
                // net four times the stake (10000 staked returns 50000), and four matches pay 150
                // times plus WinEquip.
                switch (cNum)
                {
                    case 0:
                        showResult.transform.GetChild(0).GetComponent<Text>().text = "很遗憾，你没有中奖！相信好运马上来到，再玩一把吧！";
                        break;
                    case 1:
                        showResult.transform.GetChild(0).GetComponent<Text>().text = "很遗憾，你没有中奖！相信好运马上来到，再玩一把吧！";
                        break;
                    case 2:
                        showResult.transform.GetChild(0).GetComponent<Text>().text = "很遗憾，你没有中奖！相信好运马上来到，再玩一把吧！";
                        break;
                    case 3:
                        showResult.transform.GetChild(0).GetComponent<Text>().text = "恭喜您中了三个号码，您将获得五倍本金的奖励！";
                        if (moneyOrExp == "money")
                        {
                            playerData.money += 5 * num;
                        }
                        else
                        {
                            playerData.exp += 5 * num;
                        }
                        break;
                    case 4:
                        showResult.transform.GetChild(0).GetComponent<Text>().text = "恭喜您中了四个号码，您将获得一百五十倍本金的奖励！并随机获得稀有装备或大量材料！【去背包查看】";
                        if (moneyOrExp == "money")
                        {
                            playerData.money += 150 * num;
                        }
                        else
                        {
                            playerData.exp += 150 * num;
                        }
                        WinEquip();
                        break;
                    default:
                        break;
                }
                // Result panel, both labels and the save are updated once per round; haveGet stays
                // true until the next stake.
                showResult.SetActive(true);
                transform.parent.parent.parent.GetChild(2).GetChild(0).GetComponent<Text>().text = "铜钱：" + playerData.money.ToString();
                transform.parent.parent.parent.GetChild(3).GetChild(0).GetComponent<Text>().text ="历练：" + playerData.exp.ToString();
                haveGet = true;
                SaveGame();
            }
        }
        else
        {
            // From 9 s on, the reels read "?" on every frame until the next stake restarts the
            // spin.
            if (tTime > 9)
            {
                transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "?";
                transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "?";
                transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "?";
                transform.GetChild(3).GetChild(0).GetComponent<Text>().text = "?";
            }
        }
        // Both timers fold back to 10 past 60 s, which keeps the floats small while staying past
        // the 9 s blanking point and outside the payout window.
        if (tTime > 60)
        {
            tTime = 10;
        }
        if (time > 60)
        {
            time = 10;
        }
    }
    public void WinEquip()
    {
        // Candidates come from allItems by stake: 1000 takes itemLevel 3–6, 10000 takes 7–8 and
        // 100000 takes 9, and names containing the excluded character are skipped. At least one
        // candidate must exist, because an empty list makes candidates[0] throw.
        List<Item> candidates=new List<Item>();
        if (num==1000)
        {
            for (int i = 0; i < allItems.items.Count; i++)
            {
                if (allItems.items[i].itemLevel ==3 || allItems.items[i].itemLevel == 4 || allItems.items[i].itemLevel == 5 || allItems.items[i].itemLevel == 6)
                {
                    if (allItems.items[i].itemName.Contains("丹")==false)
                    {
                        candidates.Add(allItems.items[i]);
                    }
                }
            }
        }
        if (num == 10000)
        {
            for (int i = 0; i < allItems.items.Count; i++)
            {
                if (allItems.items[i].itemLevel == 7 || allItems.items[i].itemLevel == 8)
                {
                    if (allItems.items[i].itemName.Contains("丹") == false)
                    {
                        candidates.Add(allItems.items[i]);
                    }
                }
            }
        }
        if (num == 100000)
        {
            for (int i = 0; i < allItems.items.Count; i++)
            {
                if (allItems.items[i].itemLevel == 9)
                {
                    if (allItems.items[i].itemName.Contains("丹") == false)
                    {
                        candidates.Add(allItems.items[i]);
                    }
                }
            }
        }
        int ln = Random.Range(0, candidates.Count);
        // An itemKind below 6 adds a bag equipment entry across four parallel lists kept in step:
        // the item, grade 4, a qh roll and a wuxing roll of 1–5. Any other kind adds 400 of the
        // item as a stack.
        if (candidates[ln].itemKind < 6)
        {
            playerData.bagEquips.Add(candidates[ln]);
            playerData.bagEquipsGrade.Add(4);
            int randomqh = Random.Range(0, 100);
            int qh;
            // randomqh is 0–99: 98–99 give 10 (2%), 88–97 give 9 (10%), 68–87 give 8 (20%) and
            // 0–67 give 7 (68%).
            if (randomqh > 97)
            {
                qh = 10;
            }
            else if (randomqh > 87)
            {
                qh = 9;
            }
            else if (randomqh > 67)
            {
                qh = 8;
            }
            else
            {
                qh = 7;
            }
            playerData.bagEquipsQh.Add(qh);
            playerData.bagEquipsWuxing.Add(Random.Range(1, 6));
        }
        else
        {
            AddClToBag(candidates[ln],400);
        }
    }
    /// <summary>
    /// Adds n to the first bagItems entry with the same itemName, matched by name rather than
    /// reference, e.g. 100 held plus 400 gives 500. Otherwise it appends the item and n to the
    /// parallel lists so their indexes stay aligned; the empty-bag branch makes the same append.
    /// </summary>
    public void AddClToBag(Item item,int n)
    {
        bool added = false;
        int index = 0;
        if (playerData.bagItems.Count > 0)
        {
            for (int i = 0; i < playerData.bagItems.Count; i++)
            {
                if (item.itemName == playerData.bagItems[i].itemName)
                {
                    added = true;
                    index = i;
                    break;
                }
            }
            if (added)
            {
                playerData.bagItemsAmounts[index] = playerData.bagItemsAmounts[index] + n;
            }
            else
            {
                playerData.bagItemsAmounts.Add(n);
                playerData.bagItems.Add(item);
            }
        }
        else
        {
            playerData.bagItemsAmounts.Add(n);
            playerData.bagItems.Add(item);
        }
    }
    /// <summary>
    /// Random.Range with ints excludes the upper bound, so values 0–9 each map to one of the ten
    /// symbols and the default case is never reached.
    /// </summary>
    public void ChangeChar(Text text)
    {
        switch (Random.Range(0, 10))
        {
            case 0:
                text.text = "甲";
                break;
            case 1:
                text.text = "乙";
                break;
            case 2:
                text.text = "丙";
                break;
            case 3:
                text.text = "丁";
                break;
            case 4:
                text.text = "戊";
                break;
            case 5:
                text.text = "己";
                break;
            case 6:
                text.text = "庚";
                break;
            case 7:
                text.text = "辛";
                break;
            case 8:
                text.text = "壬";
                break;
            case 9:
                text.text = "癸";
                break;
            default:break;
        }
    }
}
