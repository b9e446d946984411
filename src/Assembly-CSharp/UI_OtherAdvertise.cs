/*
 * Offers a random bonus reward. Start calls RandomFunc, which sums per-counter profit from
 * GameData, draws a number from 1 to 100 and stores the result in randomTag, showing either a
 * scaled cash amount or 30 diamonds. GetReward only passes 5 to BirdSDK. GetReward1 pays the
 * result that matches randomTag, spawns a pooled effect labelled with the amount and records a
 * counter event; two seconds later StopEff hides the effect and destroys the panel. NoThanks
 * closes without paying.
 */
using System;
using CognitioConsulting.Numerics;
public class UI_OtherAdvertise: UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform ScattersItem
    {
        get
        {
            return this.scattersMoney;
        }
        set
        {
            this.scattersMoney = value;
        }
    }
    /// <summary>
    /// Set in Awake to the most recently awakened panel.
    /// </summary>
    public static UI_OtherAdvertise instance;
    public UnityEngine.UI.Text profitText;//获取的金币数量
    /// <summary>
    /// Starts as the summed per-counter profit from RandomFunc. GetReward1 replaces it with the
    /// amount actually paid, which GetMoney then displays.
    /// </summary>
    public System.Numerics.BigInteger profit;
    public UnityEngine.UI.Image ProfitLogo;
    public UnityEngine.Sprite Cash;
    public UnityEngine.Sprite Diamond;

    /// <summary>
    /// Values 0 to 6 choose a cash factor and 7 means 30 diamonds; RandomFunc sets it and
    /// GetReward1 pays from it.
    /// </summary>
    public System.Int32 randomTag;
    /// <summary>
    /// Backing field for ScattersItem, read by StopEff to hide the spawned effect.
    /// </summary>
    private UnityEngine.Transform scattersMoney;
    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        this.RandomFunc();
    }

    /// <summary>
    /// 随机赠送的奖励
    /// </summary>
    public void RandomFunc()
    {
        // Adds the truncated AreaProfit[i] times CustomerCapacity[i] for the first CounterNum
        // counters onto profit, so the total assumes profit starts at zero and RandomFunc runs
        // once.
        for (System.Int32 i = 0; i < GameData.instance.CounterNum; i++)
        {
            this.profit = this.profit + System.Numerics.BigInteger.Parse(((BigDecimal)GameData.instance.AreaProfit[i] * (BigDecimal)GameData.instance.CustomerCapacity[i]).GetWholePart().ToString());
        }

        // Range with int arguments excludes the upper bound, giving 1 to 100. Tags 0 to 6 each
        // cover 10 values and tag 7 covers 71 to 100, so diamonds come up in 30 draws out of 100.
        System.Int32 random = UnityEngine.Random.Range(1, 101);
        if (random > 0 && random <= 10)
        {
            // Each cash band hides the diamond logo, found by its scene path.
            UnityEngine.GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            // Cash is profit divided by 60, times the band's factor (90, 175 and so on up to 600),
            // e.g. profit 1200 with factor 90 shows 1800.
            this.profitText.text = FormatChange.instance.NumberFormatChange((BigDecimal.Parse(this.profit.ToString()) / 60 * 90).GetWholePart().ToString());
            this.randomTag = 0;
        }
        else if (random > 10 && random <= 20)
        {
            UnityEngine.GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            this.profitText.text = FormatChange.instance.NumberFormatChange((BigDecimal.Parse(this.profit.ToString()) / 60 * 175).GetWholePart().ToString());
            this.randomTag = 1;
        }
        else if (random > 20 && random <= 30)
        {
            UnityEngine.GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            this.profitText.text = FormatChange.instance.NumberFormatChange((BigDecimal.Parse(this.profit.ToString()) / 60 * 260).GetWholePart().ToString());
            this.randomTag = 2;
        }
        else if (random > 30 && random <= 40)
        {
            UnityEngine.GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            this.profitText.text = FormatChange.instance.NumberFormatChange((BigDecimal.Parse(this.profit.ToString()) / 60 * 345).GetWholePart().ToString());
            this.randomTag = 3;
        }
        else if (random > 40 && random <= 50)
        {
            UnityEngine.GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            this.profitText.text = FormatChange.instance.NumberFormatChange((BigDecimal.Parse(this.profit.ToString()) / 60 * 430).GetWholePart().ToString());
            this.randomTag = 4;
        }
        else if (random > 50 && random <= 60)
        {
            UnityEngine.GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            this.profitText.text = FormatChange.instance.NumberFormatChange((BigDecimal.Parse(this.profit.ToString()) / 60 * 515).GetWholePart().ToString());
            this.randomTag = 5;
        }
        else if (random > 60 && random <= 70)
        {
            UnityEngine.GameObject.Find("BG/ProfitLogoDiamond").SetActive(false);
            this.profitText.text = FormatChange.instance.NumberFormatChange((BigDecimal.Parse(this.profit.ToString()) / 60 * 600).GetWholePart().ToString());
            this.randomTag = 6;
        }
        else if (random > 70 && random <= 100)
        {
            // The diamond band hides the cash logo instead and shows a fixed 30.
            UnityEngine.GameObject.Find("BG/ProfitLogo").SetActive(false);
            this.profitText.text = "30";
            this.randomTag = 7;
        }

    }

    public void OnEnable()
    {
        // Only when IsFullScreen is 2 is the panel's own Image hidden and a translucent dark mask
        // shown through Show2 in its place.
        if (MarketManager.Instance.IsFullScreen != 2)
            return;
        this.gameObject.transform.GetComponent<UnityEngine.UI.Image>().enabled = false;
        FullScreenMaskManager.Instance.Show2(new UnityEngine.Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f), new UnityEngine.Color(0.08627451f, 0.078431375f, 0.078431375f, 0.41960785f));
    }

    public void GetReward1()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // Each case repeats RandomFunc's formula so the cash paid equals the number shown; profit
        // is overwritten with the paid amount.
        switch (this.randomTag)
        {
            case 0:
                this.profit = System.Numerics.BigInteger.Parse((BigDecimal.Parse(this.profit.ToString()) / 60 * 90).GetWholePart().ToString());
                GameData.instance.AddCash(this.profit);
                break;
            case 1:
                this.profit = System.Numerics.BigInteger.Parse((BigDecimal.Parse(this.profit.ToString()) / 60 * 175).GetWholePart().ToString());
                GameData.instance.AddCash(this.profit);
                break;
            case 2:
                this.profit = System.Numerics.BigInteger.Parse((BigDecimal.Parse(this.profit.ToString()) / 60 * 260).GetWholePart().ToString());
                GameData.instance.AddCash(this.profit);
                break;
            case 3:
                this.profit = System.Numerics.BigInteger.Parse((BigDecimal.Parse(this.profit.ToString()) / 60 * 345).GetWholePart().ToString());
                GameData.instance.AddCash(this.profit);
                break;
            case 4:
                this.profit = System.Numerics.BigInteger.Parse((BigDecimal.Parse(this.profit.ToString()) / 60 * 430).GetWholePart().ToString());
                GameData.instance.AddCash(this.profit);
                break;
            case 5:
                this.profit = System.Numerics.BigInteger.Parse((BigDecimal.Parse(this.profit.ToString()) / 60 * 515).GetWholePart().ToString());
                GameData.instance.AddCash(this.profit);
                break;
            case 6:
                this.profit = System.Numerics.BigInteger.Parse((BigDecimal.Parse(this.profit.ToString()) / 60 * 600).GetWholePart().ToString());
                GameData.instance.AddCash(this.profit);
                break;
            case 7:
                // The diamond case pays 30 diamonds and sets profit to 30 so the effect label
                // matches.
                this.profit = 30;
                GameData.instance.AddDiamond(30);
                break;
        }
        // GetMoney must run after the switch because it labels the effect with profit.
        this.GetMoney();
        // The counter is incremented, sent with event id 5 and then saved by writeUmengTimes.
        GameData.instance.UmengOtherNum++;
        SDKManager.Instance.UmengEventSDK("5", GameData.instance.UmengOtherNum + "");
        GameData.instance.writeUmengTimes();
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        this.gameObject.SetActive(false);
        // StopEff is called by its name as a string after 2 seconds.
        this.Invoke("StopEff", 2f);
    }

    public void GetReward()
    {
        // Pays nothing itself; the payout is in GetReward1.
        SDKManager.Instance.BirdSDK(5);
    }

    public void GetMoney()
    {
        // Tag 7 spawns the diamond effect and every other tag the money effect; both need children
        // named ScattersMoney and Money for the lookups below.
        if (this.randomTag == 7)
        {
            this.ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");
        }
        else
        {
            this.ScattersItem = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");
        }
        this.ScattersItem.parent = MarketManager.Instance.EffectManager;
        this.ScattersItem.position = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0));
        this.ScattersItem.eulerAngles = new UnityEngine.Vector3(135f, -45, 0);
        this.ScattersItem.Find("ScattersMoney").GetComponent<UnityEngine.ParticleSystem>().Play();
        // The label is the raw integer string, not passed through NumberFormatChange as the panel
        // text was.
        this.ScattersItem.Find("Money").GetComponent<TMPro.TextMeshPro>().text = this.profit.ToString();
    }

    //关闭获取金币showUI
    public void StopEff()
    {
        // Hides the pooled effect, then destroys the panel.
        this.ScattersItem.transform.gameObject.SetActive(false);
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public void NoThanks()
    {
        // Closes without paying or spawning an effect.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UnityEngine.Object.Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
