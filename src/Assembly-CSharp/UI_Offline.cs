/*
 * Shows the offline-earnings panel. On Start it takes the absolute time difference from GameData,
 * caps it by manager state, multiplies it by GameData's per-minute profit and shows the truncated
 * result. Each claim method (normal, double, or triple for 20 diamonds) recomputes that same
 * product from durTime and adds it times its multiplier as cash. It then stores the formatted
 * amount in showText, releases the UI lock, hides the mask and spawns a pooled coin-burst effect
 * that displays showText. Two seconds later an Invoke hides the effect and destroys the panel,
 * through Back2 for the double and triple paths or directly for the normal one.
 */
using System;
using CognitioConsulting.Numerics;
public class UI_Offline: UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform ScattersMoney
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
    /// Each claim method sets this to the formatted reward before spawning its effect, and the
    /// effect's Money label reads it, so the order matters.
    /// </summary>
    private string showText;//离线时间点击返回显示的文本
    /// <summary>
    /// Found under this panel as BT_useDiamond in Start; JudgementButton enables or disables it by
    /// diamond count.
    /// </summary>
    private UnityEngine.UI.Button clickButton;//立即获取钻石奖励触发原件
    /// <summary>
    /// Loaded from Resources in Start; the two sprites mark the diamond button as usable or not.
    /// </summary>
    private UnityEngine.Sprite canClick;
    private UnityEngine.Sprite cannotClick;

    public System.Double time;//经营时间
    /// <summary>
    /// Holds the offline duration after capping in Start; every claim multiplies it by
    /// ProfitPerMin, so it fixes the amount actually paid.
    /// </summary>
    public System.Double durTime;//经营时间

    /// <summary>
    /// Set in Awake to the most recently awakened panel.
    /// </summary>
    public static UI_Offline instance;
    public UnityEngine.UI.Text profitPerSecText;//每秒获得金币

    public UnityEngine.UI.Text profitText;//升级获得金币

    public UnityEngine.UI.Text diamondText;//钻石数量

    /// <summary>
    /// Backing field for ScattersMoney; it holds the last spawned effect so StopEff or StopEff2 can
    /// hide it.
    /// </summary>
    private UnityEngine.Transform scattersMoney;

    public UnityEngine.GameObject video;//广告面板

    public UnityEngine.UI.Text offlineProfitText;//离线获得金币数量

    public UnityEngine.UI.Button goToStore;//前往商店

    public UnityEngine.UI.Button getTwoTimes;//领取双倍奖励

    public UnityEngine.UI.Button getThreeTimes;//领取三倍奖励

    public UnityEngine.UI.Slider slider;//滑动条

    public UnityEngine.GameObject diamond;//钻石

    public UnityEngine.Sprite originalNoManager;

    public UnityEngine.Sprite originalHaveManager;

    public UnityEngine.Sprite noManager1;

    public UnityEngine.Sprite haveManager1;

    public UnityEngine.UI.Button noManager;

    public UnityEngine.UI.Button haveManager;

    public UnityEngine.UI.Button getManager;

    public UnityEngine.UI.Image choose1;

    public UnityEngine.UI.Image choose2;

    public UnityEngine.UI.Button bt_Back;

    public System.Int32 count;

    public System.Numerics.BigInteger profit;

    /// <summary>
    /// Raw absolute TimeDifference, kept before capping.
    /// </summary>
    public System.Single durationTime;



    private void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // JudgementButton at the end of Start depends on clickButton and both sprites being loaded
        // here first.
        this.canClick = UnityEngine.Resources.Load<UnityEngine.Sprite>("Texture/UI/offline_profit/cs_lxsy_hqan1");
        this.cannotClick = UnityEngine.Resources.Load<UnityEngine.Sprite>("Texture/UI/offline_profit/cs1");
        this.clickButton = base.transform.Find("BT_useDiamond").GetComponent<UnityEngine.UI.Button>();
        // BT_noManager is searched for across the whole scene, while BT_Manager and BT_useDiamond
        // are searched for only under this panel.
        this.noManager = UnityEngine.GameObject.Find("BT_noManager").GetComponent<UnityEngine.UI.Button>();
        this.haveManager = base.transform.Find("BT_Manager").GetComponent<UnityEngine.UI.Button>();
        this.offlineProfitText = UnityEngine.GameObject.Find("ProfitNumText").GetComponent<UnityEngine.UI.Text>();
        // The initial marker and slider value follow manager ownership in the same way as
        // HaveManager and NoManager: 5 with a manager, 1 without.
        if (GameData.instance.managerCount == 1)
        {
            this.choose2.gameObject.SetActive(true);
            this.choose1.gameObject.SetActive(false);
            this.slider.value = 5;
        }
        else
        {
            this.choose1.gameObject.SetActive(true);
            this.choose2.gameObject.SetActive(false);
            this.slider.value = 1;
        }
        // The slider value is converted by a factor of 60, e.g. 5 gives 300.
        this.time = this.slider.value * 60;

        this.durationTime = GameData.instance.TimeDifference;
        // A negative difference is flipped so the reward cannot be negative.
        if (this.durationTime < 0)
        {
            this.durationTime = -this.durationTime;
        }
        this.durTime = this.durationTime;
        // Under 120 the value is kept and 0.01 is added. Above 120, when managerCount is 1 it is
        // kept plus 0.01 up to 600 and clamped to 600 beyond that; otherwise it is clamped to 120.
        // E.g. 300 gives 300.01 with a manager and 120 without, and 900 gives 600 with a manager.
        // Exactly 120 matches neither branch and stays 120.
        if (this.durTime < 2f * 60f)
        {
            this.durTime = this.durTime + 0.01f;
        }
        else if (this.durTime > 2f * 60f)
        {
            if (GameData.instance.managerCount == 1)
            {
                if (this.durTime <= 10f * 60f)
                {
                    this.durTime = this.durTime + 0.01f;
                }
                else
                {
                    this.durTime = 10f * 60f;
                }
            }
            else
            {
                this.durTime = 2f * 60f;
            }
        }

        // The product is computed in BigDecimal and truncated with GetWholePart before formatting;
        // the claim methods repeat this exact expression, so the number shown equals the normal
        // reward.
        this.offlineProfitText.text = FormatChange.instance.NumberFormatChange(((BigDecimal)this.durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart().ToString());

        // The diamond button state is decided only once here, so it is not refreshed if the
        // diamond count changes while the panel is open.
        this.JudgementButton();
    }

    public void OnEnable()
    {
        // When IsFullScreen is 0 no mask is shown; otherwise a full-screen mask is shown in teal
        // and white, and the claim and close paths hide it again.
        if (MarketManager.Instance.IsFullScreen == 0)
            return;
        FullScreenMaskManager.Instance.Show(new UnityEngine.Color(0.011764706f, 0.6784314f, 0.6117647f, 1f), UnityEngine.Color.white);
    }

    private void Update()
    {
        // While the new-city tutorial flag is 1, the panel closes through Back, which pays the
        // normal reward. GetTimesProfit1 deactivates the object, and that stops further Update
        // calls.
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            this.Back();
        }
    }

    /// <summary>
    /// 切换到没有经理状态
    /// </summary>
    public void NoManager()
    {
        // Resets the slider to 1, both buttons to their original sprites and the marker to the
        // first choice, whatever the manager count.
        this.slider.value = 1;
        this.noManager.GetComponent<UnityEngine.UI.Image>().sprite = this.originalNoManager;
        this.haveManager.GetComponent<UnityEngine.UI.Image>().sprite = this.originalHaveManager;
        this.choose1.gameObject.SetActive(true);
        this.choose2.gameObject.SetActive(false);
    }
    /// <summary>
    /// 切换到有经理状态
    /// </summary>
    public void HaveManager()
    {
        // Only a player whose managerCount is 1 can switch. Otherwise the button component is
        // disabled, so further clicks do nothing. Neither toggle changes durTime, so neither
        // changes the reward.
        if (GameData.instance.managerCount == 1)
        {
            this.haveManager.enabled = true;
            this.slider.value = 5;
            this.noManager.GetComponent<UnityEngine.UI.Image>().sprite = this.noManager1;
            this.haveManager.GetComponent<UnityEngine.UI.Image>().sprite = this.haveManager1;
            this.choose2.gameObject.SetActive(true);
            this.choose1.gameObject.SetActive(false);
        }
        else
        {
            this.haveManager.enabled = false;
        }
    }
    /// <summary>
    /// 召唤经理
    /// </summary>
    public void GetManager()
    {
        // Hands off to CallManager while this panel stays open.
        UICalledManager.instance.CallManager();
    }

    /// <summary>
    /// 给点钱，顺便
    /// </summary>
    /// 领取双倍奖励
    public void GetTwoTimesProfit1()
    {
        // Pays twice the normal reward, e.g. durTime 120.01 and ProfitPerMin 50 give a whole part
        // of 6000 and a payment of 12000.
        GameData.instance.AddCash(((BigDecimal)this.durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 2);
        this.showText = FormatChange.instance.NumberFormatChange(((BigDecimal)this.durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 2 + "");
        // Setting OpenUIID to -1 and IsCanControol to true releases the UI lock so input reaches
        // the game again.
        UICalledManager.Instance.OpenUIID = -1;

        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // The panel is deactivated before the effect is spawned; the effect is a pooled object
        // parented under EffectManager, so it still shows.
        this.gameObject.SetActive(false);
        this.GetMoneyEffect();//通过离线金币抽取方式产生金币飞溅效果
    }

    /// <summary>
    /// 给钱
    /// </summary>
    /// 领取正常奖励
    public void GetTimesProfit1()
    {
        // Pays the product once, with no multiplier; Back also routes here.
        GameData.instance.AddCash(((BigDecimal)this.durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart());
        this.showText = FormatChange.instance.NumberFormatChange(((BigDecimal)this.durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() + "");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        this.gameObject.SetActive(false);

        // Uses GetMoneyEffect2, whose delayed StopEff2 destroys the panel without going through
        // Back2 or CheckTaskComplete.
        this.GetMoneyEffect2();//通过离线金币抽取方式产生金币飞溅效果
    }


    /// <summary>
    /// 领取金币效果
    /// </summary>
    public void GetMoneyEffect2()
    {
        // Takes a ScattersMoneyShow instance from VipCarManager's pool and keeps it in
        // ScattersMoney so StopEff2 can find it.
        this.ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");

        this.ScattersMoney.parent = MarketManager.Instance.EffectManager;
        // The effect is placed at the screen centre, projected through the main camera with z 0,
        // and given a fixed tilt.
        this.ScattersMoney.position = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0));
        this.ScattersMoney.eulerAngles = new UnityEngine.Vector3(135f, -45, 0);
        this.ScattersMoney.Find("ScattersMoney").GetComponent<UnityEngine.ParticleSystem>().Play();
        this.ScattersMoney.Find("Money").GetComponent<TMPro.TextMeshPro>().text = this.showText;
        // StopEff2 is called by its name as a string after 2 seconds, so renaming that method
        // breaks this call without a compile error.
        this.Invoke("StopEff2", 2f);
    }
    /// <summary>
    /// 视频广告
    /// </summary>
    public void GetTwoTimesProfit()
    {
        // Only passes 6 to BirdSDK and pays nothing itself; the double payout is in
        // GetTwoTimesProfit1, which this method does not call.
        SDKManager.Instance.BirdSDK(6);
    }

    /// <summary>
    /// 消耗钻石领取三倍奖励
    /// </summary>
    public void GetThreeTimesProfit()
    {
        // Spends 20 diamonds, the same threshold JudgementButton checks before enabling this
        // button, then pays three times the product.
        GameData.instance.AddDiamond(-20);
        GameData.instance.AddCash(((BigDecimal)this.durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 3);
        this.showText = FormatChange.instance.NumberFormatChange(((BigDecimal)this.durTime * (BigDecimal)GameData.instance.ProfitPerMin()).GetWholePart() * 3 + "");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        this.gameObject.SetActive(false);
        this.GetMoneyEffect();//通过离线金币抽取方式产生金币飞溅效果
    }
    /// <summary>
    /// 领取金币效果
    /// </summary>
    public void GetMoneyEffect()
    {
        this.ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");

        this.ScattersMoney.parent = MarketManager.Instance.EffectManager;
        this.ScattersMoney.position = UnityEngine.Camera.main.ScreenToWorldPoint(new UnityEngine.Vector3(UnityEngine.Screen.width / 2, UnityEngine.Screen.height / 2, 0));
        this.ScattersMoney.eulerAngles = new UnityEngine.Vector3(135f, -45, 0);
        this.ScattersMoney.Find("ScattersMoney").GetComponent<UnityEngine.ParticleSystem>().Play();
        this.ScattersMoney.Find("Money").GetComponent<TMPro.TextMeshPro>().text = this.showText;
        // StopEff, unlike StopEff2, closes through Back2, which also runs CheckTaskComplete.
        this.Invoke("StopEff", 2f);
    }

    //关闭获取金币showUI
    public void StopEff()
    {
        // The pooled effect is only deactivated, not destroyed.
        this.ScattersMoney.transform.gameObject.SetActive(false);
        //返回按钮
        this.Back2();
    }

    /// <summary>
    /// 关闭获取金币showUI
    /// </summary>
    public void StopEff2()
    {
        this.ScattersMoney.transform.gameObject.SetActive(false);
        // Destroys the panel directly, without the task check that Back2 performs.
        UnityEngine.Object.Destroy(this.gameObject);
    }
    /// <summary>
    /// 判断钻石数量是否满足20枚
    /// </summary>
    void JudgementButton()
    {
        // Starts disabled with the grey sprite and switches to enabled only when Diamond is at
        // least 20, so 19 stays disabled.
        this.clickButton.enabled = false;
        this.clickButton.GetComponent<UnityEngine.UI.Image>().sprite = this.cannotClick;
        if (GameData.instance.Diamond >= 20)
        {
            this.clickButton.enabled = true;
            this.clickButton.GetComponent<UnityEngine.UI.Image>().sprite = this.canClick;
        }
    }

    /// <summary>
    /// 关闭界面并返回
    /// </summary>
    public void Back2()
    {
        // Reached after the double and triple effects finish; it releases the lock, hides the
        // mask, checks tasks and destroys the panel.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.CheckTaskComplete();
        UnityEngine.Object.Destroy(this.gameObject);
    }

    /// <summary>
    /// bt返回经理的钱
    /// </summary>
    public void Back()
    {
        // Closes and then pays the normal reward through GetTimesProfit1, which releases the lock
        // and hides the mask again before spawning its effect.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        UI_MainMenu.Instance.CheckTaskComplete();
        this.GetTimesProfit1();
    }
}
