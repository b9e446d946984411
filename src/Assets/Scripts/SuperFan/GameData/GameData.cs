/*
 * Holds the game's saved numbers and the economy formulas built on them. Awake loads every known
 * tag from the Easy Save 2 key, keeping a field's current value when its tag is missing, and
 * recomputes item prices. Start hands the loaded tutorial step and parking grades to Teach and
 * ParkingData, which hold them at runtime until they are read back on save. Update runs the boost
 * countdowns, raises the highest-ever records and refreshes AreaProfit, which ProfitPerMin and the
 * other formulas use. Every Write* method goes through Write, and WriteAll also runs on pause and
 * on quit.
 */
using System;
using System.Numerics;
using CognitioConsulting.Numerics;
using UnityEngine;
using Quaternion = UnityEngine.Quaternion;
using Vector3 = UnityEngine.Vector3;

/// <summary>
/// 游戏数据：存档与经济数值（挂在 UIScene 的对象上，Awake 时读档）
/// 存档用 Easy Save 2 的键 "GameData"：每个 Write* 写入自己的数值，并带上现金、钻石和存档时间
/// 下标 0-10 依次为 农产品、水果、肉铺、海鲜、饮料、化妆品、服饰、电器、电话、珠宝、汽车
/// </summary>
public class GameData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until GameData's Awake has run.
    /// </summary>
    public static GameData instance;
    public static GameData Instance { get { return instance; } set { instance = value; } }

    const string SaveKey = "GameData";

    #region 货币
    /// <summary>
    /// Saved and loaded as a decimal string under the tag Cash.
    /// </summary>
    public BigInteger Cash = 100;
    public int Diamond;
    #endregion

    #region 专区与商品
    public int[] itemCurrentLevel = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };    //各商品等级
    public int[] itemCurrentLevel1 = { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };   //各商品到过的最高等级（换城市后任务仍算数）
    public int CounterNum = 1;              //已建专区数
    public int CounterNum1 = 1;             //到过的最多专区数
    /// <summary>
    /// CounterNum 1 gives level 0, meaning only area 0 is built.
    /// </summary>
    public int CurMarketlv { get { return CounterNum - 1; } }   //超市等级 = 最后一个专区的下标
    public BigDecimal[] CashDecimal = new BigDecimal[11];      //各商品下一级的价格
    public BigInteger[] AreaProfit = new BigInteger[11];       //各专区每位顾客的利润（由各数据表的 Profit 写入）
    public int[] AreaServerdNum = new int[11];                 //各专区接待过的顾客数
    public string[] AreaName = { "农产品专区", "水果专区", "肉铺专区", "海鲜专区", "饮料专区", "化妆品专区", "服饰专区", "电器专区", "电话专区", "珠宝专区", "汽车专区" };
    //各专区接待一位顾客的秒数，每分钟客容量 = 60 / 秒数
    public static readonly int[] ServeSeconds = { 2, 3, 8, 10, 25, 120, 600, 1800, 7200, 14400, 28800 };
    /// <summary>
    /// Filled in Awake as 60 / ServeSeconds: area 0 serves 30 customers a minute, and area 10
    /// serves one every 480 minutes.
    /// </summary>
    public float[] CustomerCapacity = new float[11];
    //各商品 1 级升 2 级的价格，之后每级 ×1.03
    static readonly BigInteger[] BaseCost = { 4, 30, 200, 1000, 50000, 1000000, 1800000000, BigInteger.Pow(10, 15), 5 * BigInteger.Pow(10, 20), 16 * BigInteger.Pow(10, 21), 16 * BigInteger.Pow(10, 29) };
    public int ShopLvMax = 9;                                  //店面最高等级
    public float[] PosOffset = { 0f, 1f, -1f, 2f, -2f };       //各销售员、各队伍的横向偏移
    #endregion

    #region 城市
    /// <summary>
    /// Eight entries, so CanLvCity refuses any move once CityCounter reaches 8.
    /// </summary>
    public BigInteger[] MapTimes = { 1, 10, 100, 1000, 10000, 100000, 1000000, 10000000 };   //各城市的利润倍数
    public int CityCounter = 1;
    #endregion

    #region 收银员、停车场
    public int CashierNum = 1;
    public int[] CashierGrade = { 1, 1, 1, 1, 1, 1, 1, 1 };
    static readonly float[] CashierBase = { 5, 5, 7, 8, 10, 12, 14, 14 };   //各收银员 1 级每分钟结账人数
    public int serverdNum;
    public int parkingGrade = 1;            //停车场到过的最高等级
    /// <summary>
    /// Loaded values wait here until Start passes them to ParkingData, and TakeParking copies them
    /// back before saving.
    /// </summary>
    int parkingCurGrade = 1, parkingAdGrade = 1;
    #endregion

    #region 史诗升级、任务、统计
    public int[] epicTimes = new int[31];
    public int completeCount;
    public int TrackNum;
    public int managerCount;
    public int UmengBusNum, UmengCheckOutNum, UmengFastCashierNum, UmengOtherNum, UmengVIPNum;
    public int CurVipcarShowNum, CurExtraCustomers, CurExpressCheckoutNum, CurExpressLaneNum, ADcount;
    public string ProfitText;
    #endregion

    #region 加成
    public int adTimes = 1;                 //看视频后的利润倍数
    public float AdDurantionTime;           //看视频加成剩余秒数
    public bool ExpressCheckout;            //迅速结账中
    public float ExpressCheckoutCountDown;  //迅速结账剩余秒数
    public float FastSettlement = 1f;       //迅速结账时接待一位顾客的秒数
    public bool FastTrackCashier;           //快速收银中
    public float FastTrackCashierCountDown; //快速收银剩余秒数
    public float FastTrackCashierTime = 1f; //快速收银时结账一位顾客的秒数
    #endregion

    #region 设置、引导
    public bool IsMusicOn = true;
    public bool IsSoundOn = true;
    public bool IsOPPO = false;
    public bool VideoRecordingTest = false;
    public bool IsTeaching;
    public int FirstOpenAd = 1;
    public int FixWidht;
    /// <summary>
    /// Loaded tutorial step, held here until Start passes it to Teach.
    /// </summary>
    int teachStatus;
    public string[] DialogText = {
        "欢迎来到你的超市！我来带你熟悉经营。", "看，第一位顾客开车来了！", "顾客停好车后，会走进超市选购商品。",
        "店员正在接待顾客，圆圈走满就卖出一件商品。", "顾客到收银台结账，圆圈走满就收到钱。", "结账完成，我们赚到钱了！",
        "更多的顾客正在赶来。", "点击农产品专区，看看里面的商品。", "点击农产品专区。", "点击升级按钮，提升商品等级。",
        "干得好！商品等级越高，每位顾客带来的利润越多。", "点击关闭按钮，回到超市。", "车位的多少决定了能同时来多少顾客。",
        "点击停车场看看吧。", "点击停车场。", "点击升级按钮，增加车位。", "车位增加了，能停下更多的车。",
        "投放广告能吸引更多的顾客。", "点击广告的升级按钮，把广告升到3级。", "很好！每分钟会有更多的车辆到来。", "点击关闭按钮，回到超市。",
        "顾客越来越多，收银台排起了长队。", "点击收银台，再雇一位收银员吧。", "点击收银台。", "点击雇佣按钮。",
        "点击关闭按钮，回到超市。", "两位收银员一起结账，排队的顾客少多了。", "一辆送货卡车开过来了！点击卡车领取奖励。", "",
        "卡车会不时送来奖励，记得点击哦。", "继续提升商品等级，赚更多的钱吧。", "完成任务可以领取现金和钻石。",
        "钻石可以用来购买史诗升级。", "你已经学会经营超市了，加油！", "", "办公室开放了，点击办公室看看吧。", "",
        "点击这里。", "点击关闭按钮，回到超市。", "经理能帮你照看超市，离线时也能多赚钱。", "欢迎来到新的城市！",
        "新城市的利润倍数更高，商品能卖出更高的价钱。", "超市在这里重新开张，商品等级和专区从头开始。", "专区建得够多，还能搬到下一座城市。",
        "点击新城市按钮，看看搬迁的条件。", "建成足够的专区后就能再次搬迁。", "重新建设你的超市吧。", "完成任务、点击卡车和VIP车都能多赚钱。", "祝你生意兴隆！", "" };
    //对话的表情：-1 为操作提示（不显示人物和确定按钮）
    public int[] FaceExpression = {
        1, 0, 0, -1, -1, 2, 1, 0, 0, -1, 2, -1, 0, 0, -1, -1, 1, 0, -1, 2, -1, 3, 0, -1, -1,
        -1, 1, 0, -1, 2, 0, 0, 0, 2, -1, 0, -1, -1, -1, 1, 2, 0, 3, 0, -1, 2, 1, 0, 2, -1 };
    #endregion

    /// <summary>
    /// 离开游戏的分钟数（上次存档到这次启动）
    /// </summary>
    public int TimeDifference;
    /// <summary>
    /// One rotation shared by all callers: Rotate_Func turns toward whichever target was last given
    /// to Init_LookAtRotate.
    /// </summary>
    Quaternion lookRotate = Quaternion.identity;

    void Awake()
    {
        instance = this;
        FixWidht = Screen.width;
        for (int i = 0; i < 11; i++) CustomerCapacity[i] = 60f / ServeSeconds[i];
        if (ES2.Exists(SaveKey))
        {
            using (ES2Reader r = ES2Reader.Create(SaveKey))
            {
                // The current Cash, also turned into text, is the fallback when the tag is
                // missing.
                Cash = BigInteger.Parse(Get(r, "Cash", Cash.ToString()));
                Diamond = Get(r, "Diamond", Diamond);
                itemCurrentLevel = Get(r, "itemCurrentLevel", itemCurrentLevel);
                itemCurrentLevel1 = Get(r, "itemCurrentLevel1", itemCurrentLevel1);
                CounterNum = Get(r, "CounterNum", CounterNum);
                CounterNum1 = Get(r, "CounterNum1", CounterNum1);
                AreaServerdNum = Get(r, "AreaServerdNum", AreaServerdNum);
                CityCounter = Get(r, "CityCounter", CityCounter);
                CashierNum = Get(r, "CashierNum", CashierNum);
                CashierGrade = Get(r, "CashierGrade", CashierGrade);
                serverdNum = Get(r, "serverdNum", serverdNum);
                // ParkingGrade holds the current grade and parkingGrade the highest reached;
                // WriteAll writes both under these same tags.
                parkingCurGrade = Get(r, "ParkingGrade", parkingCurGrade);
                parkingAdGrade = Get(r, "AdGrade", parkingAdGrade);
                parkingGrade = Get(r, "parkingGrade", parkingGrade);
                epicTimes = Get(r, "epicTimes", epicTimes);
                completeCount = Get(r, "completeCount", completeCount);
                TrackNum = Get(r, "TrackNum", TrackNum);
                managerCount = Get(r, "managerCount", managerCount);
                // Five counters are saved as one array in a fixed order that matches
                // writeUmengTimes and WriteAll; CurNum likewise matches WriteCurrentShowTime.
                int[] umeng = Get(r, "Umeng", new int[5]);
                UmengBusNum = umeng[0]; UmengCheckOutNum = umeng[1]; UmengFastCashierNum = umeng[2]; UmengOtherNum = umeng[3]; UmengVIPNum = umeng[4];
                int[] cur = Get(r, "CurNum", new int[5]);
                CurVipcarShowNum = cur[0]; CurExtraCustomers = cur[1]; CurExpressCheckoutNum = cur[2]; CurExpressLaneNum = cur[3]; ADcount = cur[4];
                adTimes = Get(r, "adTimes", adTimes);
                AdDurantionTime = Get(r, "AdDurantionTime", AdDurantionTime);
                IsMusicOn = Get(r, "IsMusicOn", IsMusicOn);
                IsSoundOn = Get(r, "IsSoundOn", IsSoundOn);
                teachStatus = Get(r, "TeachStatus", teachStatus);
                FirstOpenAd = Get(r, "FirstOpenAd", FirstOpenAd);
                if (r.TagExists("LastTime"))
                {
                    // LastTime holds DateTime.Now ticks written by Write; a save 90.7 minutes old
                    // gives 90, because the cast drops the fraction.
                    TimeDifference = (int)(DateTime.Now - new DateTime(r.Read<long>("LastTime"))).TotalMinutes;
                }
            }
        }
        // Prices are recomputed after loading so they match the loaded item levels, or level 1
        // when there is no save.
        for (int i = 0; i < 11; i++) InitBaseCost(i);
    }

    T Get<T>(ES2Reader r, string tag, T value)
    {
        // Returns the fallback when the tag is absent, so a save lacking a tag keeps that field's
        // initializer.
        return r.TagExists(tag) ? r.Read<T>(tag) : value;
    }

    /// <summary>
    /// 读档的引导步骤和停车场等级交给引导管家和停车场数据
    /// </summary>
    void Start()
    {
        // Done in Start so Teach and ParkingData have had their own Awake; each step is skipped if
        // its instance is still null.
        if (Teach.Instance != null) Teach.Instance.CurTeachStatus = teachStatus;
        if (ParkingData.parkingData != null)
        {
            ParkingData.parkingData.currentGrade = parkingCurGrade;
            ParkingData.parkingData.currentAdGrade = parkingAdGrade;
            ParkingData.parkingData.ShowSpaceNum();
        }
    }

    void Update()
    {
        // The countdown is only decremented while its flag is on, since && stops at a false flag.
        if (ExpressCheckout && (ExpressCheckoutCountDown -= Time.deltaTime) <= 0)
        {
            ExpressCheckout = false;
            ExpressCheckoutCountDown = 0;
        }
        if (FastTrackCashier && (FastTrackCashierCountDown -= Time.deltaTime) <= 0)
        {
            FastTrackCashier = false;
            FastTrackCashierCountDown = 0;
        }
        // The highest-ever records only grow, so they outlast the resets in
        // MarketManager.updateCity.
        for (int i = 0; i < 11; i++) itemCurrentLevel1[i] = Mathf.Max(itemCurrentLevel1[i], itemCurrentLevel[i]);
        CounterNum1 = Mathf.Max(CounterNum1, CounterNum);
        if (ParkingData.parkingData != null) parkingGrade = Mathf.Max(parkingGrade, ParkingData.parkingData.currentGrade);
        // Profit is recomputed every frame for the built areas.
        RefreshProfit();
    }

    #region 经济
    public void AddCash(BigInteger num)
    {
        Cash += num;
    }

    /// <summary>
    /// 看完视频的奖励现金，随即存档
    /// </summary>
    public void Addcash1(BigInteger num)
    {
        AddCash(num);
        WriteCashAndDaimond();
    }

    public void AddDiamond(int num)
    {
        Diamond += num;
    }

    /// <summary>
    /// 商品 idx 下一级的价格：BaseCost × 1.03^(等级-1)，保留两位小数
    /// </summary>
    public void InitBaseCost(int idx)
    {
        int n = itemCurrentLevel[idx] - 1;
        // Integer math in cents: area 0 at level 3 gives n = 2 and 4 × 100 × 10609 / 10000 = 424
        // cents, so 4.24, with the division truncating.
        BigInteger cents = BaseCost[idx] * 100 * BigInteger.Pow(103, n) / BigInteger.Pow(100, n);
        CashDecimal[idx] = (BigDecimal)cents / 100;
    }

    /// <summary>
    /// 按当前等级、加成重算已建专区的每位顾客利润
    /// </summary>
    void RefreshProfit()
    {
        // A table's Profit runs only once its datalist holds exactly 18 rows; areas at or past
        // CounterNum are skipped.
        for (int i = 0; i < CounterNum && i < 11; i++)
        {
            switch (i)
            {
                case 0: if (AgriculturalProductsData.agriculturalProductsData != null && AgriculturalProductsData.agriculturalProductsData.datalist.Count == 18) AgriculturalProductsData.agriculturalProductsData.Profit(); break;
                case 1: if (FruitData.fruitData != null && FruitData.fruitData.datalist.Count == 18) FruitData.fruitData.Profit(); break;
                case 2: if (ButcherData.butcherData != null && ButcherData.butcherData.datalist.Count == 18) ButcherData.butcherData.Profit(); break;
                case 3: if (SeafoodData.seafoodData != null && SeafoodData.seafoodData.datalist.Count == 18) SeafoodData.seafoodData.Profit(); break;
                case 4: if (DrinkData.drinkData != null && DrinkData.drinkData.datalist.Count == 18) DrinkData.drinkData.Profit(); break;
                case 5: if (CosmeticsData.cosmeticsData != null && CosmeticsData.cosmeticsData.datalist.Count == 18) CosmeticsData.cosmeticsData.Profit(); break;
                case 6: if (DressData.dressData != null && DressData.dressData.datalist.Count == 18) DressData.dressData.Profit(); break;
                case 7: if (ElectricApplianceData.electricApplianceData != null && ElectricApplianceData.electricApplianceData.datalist.Count == 18) ElectricApplianceData.electricApplianceData.Profit(); break;
                case 8: if (TelephoneData.telephoneData != null && TelephoneData.telephoneData.datalist.Count == 18) TelephoneData.telephoneData.Profit(); break;
                case 9: if (JewelryData.jewelryData != null && JewelryData.jewelryData.datalist.Count == 18) JewelryData.jewelryData.Profit(); break;
                case 10: if (VehicleData.vehicleData != null && VehicleData.vehicleData.datalist.Count == 18) VehicleData.vehicleData.Profit(); break;
            }
        }
    }

    /// <summary>
    /// 每分钟利润：已建专区 每位顾客利润 × 每分钟客容量 之和
    /// </summary>
    public BigInteger ProfitPerMin()
    {
        RefreshProfit();
        BigDecimal sum = 0;
        // Profit per customer times customers per minute: AreaProfit 10 in area 0, with 2 seconds
        // per customer, adds 300.
        for (int i = 0; i < CounterNum; i++) sum += (BigDecimal)AreaProfit[i] * 60 / ServeSeconds[i];
        return sum.GetWholePart();
    }

    /// <summary>
    /// 不计看视频倍数的每分钟利润
    /// </summary>
    public BigInteger FixProfitPerMin()
    {
        // Integer division: 301 with adTimes 2 gives 150.
        return ProfitPerMin() / adTimes;
    }

    /// <summary>
    /// 全部专区每分钟能接待的顾客数
    /// </summary>
    public float CustomeSum
    {
        get
        {
            float sum = 0;
            // CounterNum 2 gives 30 + 20 = 50 customers a minute.
            for (int i = 0; i < CounterNum; i++) sum += CustomerCapacity[i];
            return sum;
        }
    }

    /// <summary>
    /// 收银员结账一位顾客的秒数：每分钟人数 = 基数 × (1 + 0.02 × (等级-1) × (1 + 史诗14 × 5%))
    /// </summary>
    public float CashierHandleTime(int id)
    {
        // Cashier 0 at grade 1 takes 60 / 5 = 12 s per customer; at grade 11 with epicTimes[13] at
        // 0 it handles 6 a minute, or 10 s each.
        return 60f / (CashierBase[id] * (1 + 0.02f * (CashierGrade[id] - 1) * (1 + epicTimes[13] * 0.05f)));
    }

    /// <summary>
    /// 能否搬到下一座城市：还有城市，且已建专区数不少于 城市序号+3
    /// </summary>
    public bool CanLvCity()
    {
        // In city 1 this needs at least 4 built areas; city 8 can never move.
        return CityCounter < MapTimes.Length && CounterNum >= CityCounter + 3;
    }

    public void ExpressCheckoutIsTrue()
    {
        ExpressCheckout = true;
        // Each activation restarts the timer at 120 s without adding to the time left, and counts
        // one use.
        ExpressCheckoutCountDown = 120;
        CurExpressCheckoutNum++;
    }

    public void FastTrackCashierIsTrue()
    {
        FastTrackCashier = true;
        // Restarts the timer at 60 s on every activation and counts one use.
        FastTrackCashierCountDown = 60;
        CurExpressLaneNum++;
    }
    #endregion

    #region 车辆转向
    public void Init_LookAtRotate(Transform tf, Vector3 target)
    {
        Vector3 dir = target - tf.position;
        // Yaw in degrees from Atan2(x, z): a target straight along +x gives 90. A target with no
        // horizontal offset keeps the previous rotation.
        if (dir.x != 0 || dir.z != 0) lookRotate = Quaternion.Euler(0, (float)(Math.Atan2(dir.x, dir.z) * 180 / Math.PI), 0);
    }

    public void Rotate_Func(Transform tf)
    {
        // Called each frame, this closes a share of the remaining angle proportional to frame
        // time, so the turn slows as it nears the target.
        tf.rotation = Quaternion.Slerp(tf.rotation, lookRotate, Time.deltaTime * 10);
    }
    #endregion

    #region 店铺存档（ES2 键 Shop/shop_类型）
    public void LoadTempArray(Shop shop, int shopType)
    {
        shop.ShopType = shopType;
        shop.InitShop();
    }

    public void LoadShop(ES2Reader reader, Shop shop)
    {
        // The using block disposes the caller's reader, so the reader cannot be used after this
        // call; Creator runs only once it is closed.
        using (reader)
        {
            shop.Lv = reader.Read<int>("Lv");
            shop.SalespersonNum = reader.Read<int>("SalespersonNum");
        }
        shop.Creator();
    }
    #endregion

    #region 存档
    void Write(params object[] tagValue)
    {
        using (ES2Writer w = ES2Writer.Create(SaveKey))
        {
            // Arguments alternate tag and value: each tag sits at an even index with its value
            // right after it.
            for (int i = 0; i < tagValue.Length; i += 2) w.Write(tagValue[i + 1], (string)tagValue[i]);
            // Cash is written as a string, the form Awake parses back.
            w.Write(Cash.ToString(), "Cash");
            w.Write(Diamond, "Diamond");
            w.Write(DateTime.Now.Ticks, "LastTime");
            w.Save();
        }
    }

    public void WriteCashAndDaimond() { Write(); }
    public void WriteAdTimes() { Write("adTimes", adTimes); }
    public void WriteADtime() { Write("AdDurantionTime", AdDurantionTime); }
    public void WriteAreaServerdNum() { Write("AreaServerdNum", AreaServerdNum); }
    public void WriteCashiers() { Write("CashierNum", CashierNum, "CashierGrade", CashierGrade, "serverdNum", serverdNum); }
    public void WriteCompleteCount() { Write("completeCount", completeCount); }
    public void WriteCurrentShowTime() { Write("CurNum", new[] { CurVipcarShowNum, CurExtraCustomers, CurExpressCheckoutNum, CurExpressLaneNum, ADcount }); }
    public void WriteEpicGrade() { Write("epicTimes", epicTimes); }
    public void WriteMusicAndSound() { Write("IsMusicOn", IsMusicOn, "IsSoundOn", IsSoundOn); }
    public void WriteTrackNum() { Write("TrackNum", TrackNum); }
    public void writeUmengTimes() { Write("Umeng", new[] { UmengBusNum, UmengCheckOutNum, UmengFastCashierNum, UmengOtherNum, UmengVIPNum }); }

    public void WriteTeachStatus()
    {
        // Reads Teach.Instance directly, so Teach must exist when this is called.
        teachStatus = Teach.Instance.CurTeachStatus;
        Write("TeachStatus", teachStatus);
    }

    public void WriteParkingInfo()
    {
        // TakeParking first pulls the live grades so the saved values are current; without
        // ParkingData, the loaded ones are saved.
        TakeParking();
        Write("ParkingGrade", parkingCurGrade, "AdGrade", parkingAdGrade, "parkingGrade", parkingGrade);
    }

    void TakeParking()
    {
        if (ParkingData.parkingData == null) return;
        parkingCurGrade = ParkingData.parkingData.currentGrade;
        parkingAdGrade = ParkingData.parkingData.currentAdGrade;
        parkingGrade = Mathf.Max(parkingGrade, parkingCurGrade);
    }

    /// <summary>
    /// 全部存档
    /// </summary>
    public void WriteAll()
    {
        if (Teach.Instance != null) teachStatus = Teach.Instance.CurTeachStatus;
        TakeParking();
        // Writes every tag Awake reads, with the same array orders for Umeng and CurNum.
        Write("ParkingGrade", parkingCurGrade, "AdGrade", parkingAdGrade, "parkingGrade", parkingGrade, "itemCurrentLevel", itemCurrentLevel, "itemCurrentLevel1", itemCurrentLevel1, "CounterNum", CounterNum, "CounterNum1", CounterNum1,
            "CityCounter", CityCounter, "AreaServerdNum", AreaServerdNum, "CashierNum", CashierNum, "CashierGrade", CashierGrade, "serverdNum", serverdNum,
            "epicTimes", epicTimes, "completeCount", completeCount, "TrackNum", TrackNum, "managerCount", managerCount, "adTimes", adTimes,
            "AdDurantionTime", AdDurantionTime, "IsMusicOn", IsMusicOn, "IsSoundOn", IsSoundOn, "TeachStatus", teachStatus, "FirstOpenAd", FirstOpenAd,
            "Umeng", new[] { UmengBusNum, UmengCheckOutNum, UmengFastCashierNum, UmengOtherNum, UmengVIPNum },
            "CurNum", new[] { CurVipcarShowNum, CurExtraCustomers, CurExpressCheckoutNum, CurExpressLaneNum, ADcount });
    }

    void OnApplicationPause(bool pause)
    {
        // Saves when the app goes to the background; the call with false on resume does nothing.
        if (pause) WriteAll();
    }

    void OnApplicationQuit()
    {
        WriteAll();
    }
    #endregion
}
