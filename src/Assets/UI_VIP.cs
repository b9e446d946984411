/*
 * Shows a reward offer whose value is rolled once when the panel starts, then pays it out or
 * dismisses it. RandomFunc sums AreaProfit[i] * CustomerCapacity[i] over the first CounterNum
 * counters into profit and rolls 1 to 100. It uses epicTimes[17] to decide which tiers are still
 * possible, writes the chosen tier to VipCarManager.Instance.RandomTag and shows it in profitText.
 * GetReward1 reads that tag back, scales profit the same way and credits cash, or 30 diamonds for
 * tag 7. The caller registers follow-up coroutines with GetBackCall, and whichever of NoThanks or
 * GetReward1 runs starts its coroutine on UICalledManager and destroys the panel.
 */
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using CognitioConsulting.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UI_VIP : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Reassigned on every Awake, so it always refers to the most recently awoken panel; destroying
    /// the panel here does not reset it.
    /// </summary>
    public static UI_VIP instance;
    public UnityEngine.UI.Text profitText; //盈利数量
    public UnityEngine.UI.Text profitUnitText; //盈利单位
    public UnityEngine.UI.Button BT_noThanks; //不需要按钮
    public UnityEngine.UI.Button BT_watchVideo; //领取按钮
    /// <summary>
    /// Base amount summed in RandomFunc; GetReward1 overwrites it with the scaled payout just
    /// before crediting it.
    /// </summary>
    public System.Numerics.BigInteger profit; //盈利
    public UnityEngine.UI.Image ProfitLogo;
    public UnityEngine.Sprite Cash;
    public UnityEngine.Sprite Diamond;

    /// <summary>
    /// Follow-up coroutines supplied through GetBackCall; when one is null the matching button
    /// simply closes the panel with no follow-up.
    /// </summary>
    private IEnumerator enumerator;
    private IEnumerator cancleEnumerator;

    public IEnumerator OkEnumerator
    {
        get { return enumerator; }
        set { enumerator = value; }
    }

    public IEnumerator CancleEnumerator
    {
        get { return cancleEnumerator; }
        set { cancleEnumerator = value; }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Unity calls Start after Awake and OnEnable, so the offer is rolled once, on the first frame
    /// the panel is active.
    /// </summary>
    void Start()
    {
        RandomFunc();
    }


    void Update()
    {
    }

    /// <summary>
    /// Only when IsFullScreen equals 2 does this hide the panel's own background Image and show the
    /// shared full-screen mask instead. Both colour arguments are the same dark translucent colour,
    /// RGB 22, 20, 20 with alpha 107/255 (about 0.42). In every other mode the panel keeps its own
    /// Image, and the later Hide calls undo the mask.
    /// </summary>
    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }

        transform.GetComponent<Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new Color(22 / 255f, 20 / 255f, 20 / 255f, 107 / 255f),
            new Color(22 / 255f, 20 / 255f, 20 / 255f, 107 / 255f));
    }

    /// <summary>
    /// Must be called before the player presses a button, because NoThanks and GetReward1 read the
    /// stored coroutines only at that moment; either argument may be null.
    /// </summary>
    public void GetBackCall(IEnumerator cancle, IEnumerator ok)
    {
        CancleEnumerator = cancle;
        OkEnumerator = ok;
    }

    //不需要按钮
    public void NoThanks()
    {
        // Same three resets as in GetReward1: the open UI id returns to -1, IsCanControol returns
        // to true and the full-screen mask is hidden.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        if (CancleEnumerator != null)
        {
            UICalledManager.Instance.StartCoroutine(CancleEnumerator);  //面板随即销毁，回调在常驻的界面管理器上运行
        }

        // The panel is destroyed only after the cancel coroutine has been handed to
        // UICalledManager.
        Destroy(gameObject);
    }

    /// <summary>
    /// Pays the reward that RandomFunc chose. Each cash tag k from 0 to 6 multiplies profit / 60 by
    /// 90 + 85k, so the multipliers are 90, 175, 260, 345, 430, 515 and 600. For example, profit
    /// 1200 with tag 2 pays 1200 / 60 * 260 = 5200. Tag 7 gives 30 diamonds and leaves profit
    /// unchanged. Any other tag credits nothing but still runs the bookkeeping below.
    /// </summary>
    public void GetReward1()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        switch (VipCarManager.Instance.RandomTag)
        {
            case 0:
                // Profit goes through strings into BigDecimal so the division by 60 is not done in
                // integers; GetWholePart then drops the fraction before converting back to
                // BigInteger. RandomFunc displayed the same formula, so the credited sum matches
                // the shown text as long as profit and RandomTag are unchanged in between.
                profit = BigInteger.Parse(((BigDecimal.Parse(profit.ToString()) / 60) * 90).GetWholePart().ToString());
                GameData.instance.AddCash(profit);
                break;
            case 1:
                profit = BigInteger.Parse(((BigDecimal.Parse(profit.ToString()) / 60) * 175).GetWholePart().ToString());
                GameData.instance.AddCash(profit);
                break;
            case 2:
                profit = BigInteger.Parse(((BigDecimal.Parse(profit.ToString()) / 60) * 260).GetWholePart().ToString());
                GameData.instance.AddCash(profit);
                break;
            case 3:
                profit = BigInteger.Parse(((BigDecimal.Parse(profit.ToString()) / 60) * 345).GetWholePart().ToString());
                GameData.instance.AddCash(profit);
                break;
            case 4:
                profit = BigInteger.Parse(((BigDecimal.Parse(profit.ToString()) / 60) * 430).GetWholePart().ToString());
                GameData.instance.AddCash(profit);
                break;
            case 5:
                profit = BigInteger.Parse(((BigDecimal.Parse(profit.ToString()) / 60) * 515).GetWholePart().ToString());
                GameData.instance.AddCash(profit);
                break;
            case 6:
                profit = BigInteger.Parse(((BigDecimal.Parse(profit.ToString()) /60)*600).GetWholePart().ToString());
                GameData.instance.AddCash(profit);
                break;
            case 7:
                GameData.instance.AddDiamond(30);
                break;
        }

        // Every claim, whether cash or diamonds, increments UmengVIPNum, reports the new count as
        // event "3" and then calls writeUmengTimes.
        GameData.instance.UmengVIPNum++;
        SDKManager.Instance.UmengEventSDK("3", GameData.instance.UmengVIPNum.ToString());
        GameData.instance.writeUmengTimes();

        // The task check runs after the currency has been added, so it sees the new totals.
        UI_MainMenu.Instance.CheckTaskComplete();

        // Unity defers Destroy to the end of the frame, so the lines below still run. The
        // coroutine runs on UICalledManager and is not stopped when this panel disappears.
        Destroy(gameObject);
        if (OkEnumerator != null)
        {
            UICalledManager.Instance.StartCoroutine(OkEnumerator);
        }
    }

    /// <summary>
    /// This only calls BirdSDK(3); the reward itself is paid in GetReward1, not here.
    /// </summary>
    public void GetReward()
    {
        SDKManager.Instance.BirdSDK(3);
    }

    /// <summary>
    /// Computes profit and rolls the tier. epicTimes[17] acts as a floor: at value n the cash tiers
    /// below n are removed. Each remaining cash tier keeps a 10-wide slice of the roll, starting at
    /// 1 from the lowest tier, and everything above goes to tag 7 (30 diamonds). For example, at 0
    /// diamonds cover 71 to 100 (30%). At 3, tiers 3 to 6 take 1 to 40 and diamonds take 41 to 100
    /// (60%). At 7, diamonds are certain.
    /// </summary>
    public void RandomFunc()
    {
        // profit is added to with +=, so a second call on the same panel adds the whole sum again;
        // with CounterNum 0 it stays as it was.
        for (int i = 0;
            i < GameData.instance.CounterNum;
            i++)
        {
            // Each counter contributes AreaProfit[i] * CustomerCapacity[i], truncated to a whole
            // number, for example 3 and 4 add 12; both need at least CounterNum entries.
            profit += BigInteger.Parse(((BigDecimal)GameData.instance.AreaProfit[i]*(BigDecimal)GameData.instance.CustomerCapacity[i]).GetWholePart().ToString());
        }

        // With int arguments Random.Range excludes the upper bound, so random is 1 to 100
        // inclusive and each 10-wide band is a 10% chance.
        int random = Random.Range(1, 101);
        // Value 0 keeps every cash tier from 0 to 6 in play.
        if (GameData.instance.epicTimes[17] == 0)
        {
            if (random > 0 && random <= 10)
            {
                // GameObject.Find takes a hierarchy path. Cash branches hide the diamond logo and
                // the diamond branch hides the cash logo, so only one icon stays visible.
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                // The shown amount is profit / 60 * 90 for tag 0, formatted by NumberFormatChange;
                // GetReward1 repeats this calculation rather than parsing the text.
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60)*90).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 0;
            }
            else if (random > 10 && random <= 20)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) *175).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 1;
            }
            else if (random > 20 && random <= 30)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 260).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 2;
            }
            else if (random > 30 && random <= 40)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60)*345).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 3;
            }
            else if (random > 40 && random <= 50)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 430).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 4;
            }
            else if (random > 50 && random <= 60)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 515).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 5;
            }
            else if (random > 60 && random <= 70)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 600).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 6;
            }
            else if (random > 70 && random <= 100)
            {
                // The widest band: a fixed 30 diamonds regardless of profit, matching
                // AddDiamond(30) in GetReward1.
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }

        else if (GameData.instance.epicTimes[17] == 1)
        {
            // At 1 the lowest tier is gone: tags 1 to 6 take 1 to 60 and diamonds take 61 to 100
            // (40%).
            if (random > 0 && random <= 10)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 175).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 1;
            }
            else if (random > 10 && random <= 20)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) /60)*260).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 2;
            }
            else if (random > 20 && random <= 30)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) /60)*345).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 3;
            }
            else if (random > 30 && random <= 40)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) /60)*430).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 4;
            }
            else if (random > 40 && random <= 50)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 515).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 5;
            }
            else if (random > 50 && random <= 60)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) *600).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 6;
            }
            else if (random > 60 && random <= 100)
            {
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }

        else if (GameData.instance.epicTimes[17] == 2)
        {
            // At 2, tags 2 to 6 take 1 to 50 and diamonds take 51 to 100 (50%).
            if (random > 0 && random <= 10)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) *260).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 2;
            }
            else if (random > 10 && random <= 20)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 345).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 3;
            }
            else if (random > 20 && random <= 30)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60)*430).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 4;
            }
            else if (random > 30 && random <= 40)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) *515).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 5;
            }
            else if (random > 40 && random <= 50)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 600).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 6;
            }
            else if (random > 50 && random <= 100)
            {
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }

        else if (GameData.instance.epicTimes[17] == 3)
        {
            if (random > 0 && random <= 10)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) *345).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 3;
            }
            else if (random > 10 && random <= 20)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) *430).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 4;
            }
            else if (random > 20 && random <= 30)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 515).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 5;
            }
            else if (random > 30 && random <= 40)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 600).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 6;
            }
            else if (random > 40 && random <= 100)
            {
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }

        else if (GameData.instance.epicTimes[17] == 4)
        {
            // At 4, only tags 4, 5 and 6 remain, on 1 to 30, leaving 70% for diamonds.
            if (random > 0 && random <= 10)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 430).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 4;
            }
            else if (random > 10 && random <= 20)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 515).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 5;
            }
            else if (random > 20 && random <= 30)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 600).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 6;
            }
            else if (random > 30 && random <= 100)
            {
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }

        else if (GameData.instance.epicTimes[17] == 5)
        {
            // At 5, tags 5 and 6 take 1 to 20 and diamonds take 80%.
            if (random > 0 && random <= 10)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 515).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 5;
            }
            else if (random > 10 && random <= 20)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 600).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 6;
            }
            else if (random > 20 && random <= 100)
            {
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }

        else if (GameData.instance.epicTimes[17] == 6)
        {
            // At 6, only the 600 multiplier remains, with a 10% chance.
            if (random > 0 && random <= 10)
            {
                GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
                profitText.text = FormatChange.instance
                    .NumberFormatChange(((BigDecimal.Parse(profit.ToString()) / 60) * 600).GetWholePart().ToString())
                    .ToString();
                VipCarManager.Instance.RandomTag = 6;
            }
            else if (random > 10 && random <= 100)
            {
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }


        else if (GameData.instance.epicTimes[17] == 7)
        {
            // At 7 no cash tier is left, so every roll lands on diamonds.
            if (random > 0 && random <= 100)
            {
                GameObject.Find("BG/ProfitLogo").SetActive(false);
                profitText.text = "30";
                VipCarManager.Instance.RandomTag = 7;
            }
        }

        // For an epicTimes[17] outside 0 to 7 no branch runs. RandomTag then keeps its previous
        // value, and profitText keeps its existing text, which is copied here either way.
        GameData.Instance.ProfitText = profitText.text;
    }

    public void LoadRewardData()
    {
    }
}
