/*
 * Holds the electric appliance tier table and computes this shop's upgrade cost and income, using
 * slot 7 of the shared GameData arrays. Awake publishes the instance through the static property.
 * Start loads electricAppliance.json through the Init coroutine, fills datalist from it with
 * TraversalData, and then asks GameData to set up the base cost for slot 7. UpdateCost reads the
 * current cost from CashDecimal[7]. Profit picks a multiplier from the grade tiers in datalist,
 * combines it with the level, ad, epic and city factors, and writes the result both to
 * AreaProfit[7] and to profit.
 */
using CognitioConsulting.Numerics;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using LitJson;

/// <summary>
/// 电器数据类
/// </summary>
[System.Serializable]
public class ElectricApplianceData : MonoBehaviour
{

    public static ElectricApplianceData electricApplianceData1;

    public static ElectricApplianceData electricApplianceData
    {
        get
        {
            return electricApplianceData1;
        }
        set
        {
            electricApplianceData1 = value;
        }
    }

    public JsonData ElectricApplianceDataJ;

    // 电器
    public List<ElectricAppliance> datalist = new List<ElectricAppliance>();

    //升级所需花费
    public BigInteger updateCost = 0;

    //当前级数
    public int currentGrade;

    //倍
    public BigInteger times;

    //收益
    public BigInteger profit = 0;

    //cd倍数
    public int adTimes;

    //用来显示升级分支
    public BigDecimal updateShowText;

    //用来显示地图分支
    public BigInteger mapTimes = 1;

    private void Awake()
    {
        // Set in Awake so the static reference already points here before Start methods run for
        // objects loaded with the scene.
        electricApplianceData = this;
    }

    private void Start()
    {
        // Init reads and parses the file before its first yield, so ElectricApplianceDataJ is
        // ready for TraversalData. Both must finish before Profit is called, because Profit
        // indexes datalist.
        StartCoroutine(Init());

        TraversalData();

        // Slot 7 is the same index this class uses for CashDecimal, itemCurrentLevel and
        // AreaProfit.
        GameData.Instance.InitBaseCost(7);

    }

    // 加载全部数据
    private IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/electricAppliance.json";
        string everything = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        everything = www.text;
        www.Dispose();
        ElectricApplianceDataJ = JsonMapper.ToObject(everything);
        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TraversalData()
    {
        // Expects a JSON array whose elements carry integer id, grade and times plus name and
        // description. File order becomes list order, and Profit's tier checks only match as
        // intended when the grades rise from entry to entry.
        for (int i = 0; i < ElectricApplianceDataJ.Count; i++)
        {
            datalist.Add(new ElectricAppliance((int)ElectricApplianceDataJ[i]["id"],
                (int)ElectricApplianceDataJ[i]["grade"],
                (int)ElectricApplianceDataJ[i]["times"], ElectricApplianceDataJ[i]["name"].ToString(), ElectricApplianceDataJ[i]["description"].ToString()));
        }
    }

    public BigInteger UpdateCost()
    {
        // Below 100 the cost is kept with decimals through the fixed-point "F" format, for example
        // 12.345 shows as 12.35 in a culture with two decimal digits. From 100 upward only the
        // whole part is kept.
        if (GameData.Instance.CashDecimal[7] < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format("{0:F}", double.Parse(GameData.Instance.CashDecimal[7].ToString())));
        }
        else
        {
            updateShowText = GameData.Instance.CashDecimal[7].GetWholePart();
        }
        // updateCost and the return value are both updateShowText converted to BigInteger.
        return updateCost = (BigInteger)updateShowText;
    }

    public BigInteger Profit()
    {
        // Level L falls in tier k when datalist[k].GRADE <= L < datalist[k+1].GRADE. For example,
        // with grades 1 and 25 for the first two entries, level 10 gives times 1. Below
        // datalist[0].GRADE or above datalist[17].GRADE no branch matches, and times keeps its
        // value from the previous call. Later branches index up to datalist[17], so the table
        // needs 18 entries once the level gets that far.
        if (GameData.instance.itemCurrentLevel[7] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[4].GRADE)
        {
            times = 24;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[5].GRADE)
        {
            times = 144;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[6].GRADE)
        {
            times = 1152;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[7].GRADE)
        {
            times = 11520;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[8].GRADE)
        {
            times = 115200;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[9].GRADE)
        {
            times = 1382400;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[10].GRADE)
        {
            times = 34560000;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[11].GRADE)
        {
            times = 1036800000;
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[12].GRADE)
        {
            // 1036800000 still fits in an int, but from here on it is multiplied by a BigInteger,
            // so the product is a BigInteger. 1036800000 * 45 = 46656000000, which is past the int
            // range.
            times = 1036800000 * BigInteger.Parse("45");
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[13].GRADE)
        {
            times = 1036800000 * BigInteger.Parse("45") * BigInteger.Parse("70");
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[14].GRADE)
        {
            times = 1036800000 * BigInteger.Parse("45") * BigInteger.Parse("70") * BigInteger.Parse("95");
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[15].GRADE)
        {
            times = 1036800000 * BigInteger.Parse("45") * BigInteger.Parse("70") * BigInteger.Parse("95") * BigInteger.Parse("150");
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[16].GRADE)
        {
            times = 1036800000 * BigInteger.Parse("45") * BigInteger.Parse("70") * BigInteger.Parse("95") * BigInteger.Parse("150") * BigInteger.Parse("500");
        }
        else if (GameData.instance.itemCurrentLevel[7] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[7] < datalist[17].GRADE)
        {
            times = 1036800000 * BigInteger.Parse("45") * BigInteger.Parse("70") * BigInteger.Parse("95") * BigInteger.Parse("150") * BigInteger.Parse("500") * BigInteger.Parse("1500");
        }
        else if (GameData.instance.itemCurrentLevel[7] == datalist[17].GRADE)
        {
            // The top tier matches only the exact final grade.
            times = 1036800000 * BigInteger.Parse("45") * BigInteger.Parse("70") * BigInteger.Parse("95") * BigInteger.Parse("150") * BigInteger.Parse("500") * BigInteger.Parse("1500") * BigInteger.Parse("12000");
        }
        BigInteger baseProfit = times;
        // The level factor grows linearly: 5e14 at level 1 plus 2e14 for each further level, so
        // level 3 gives 9e14.
        BigDecimal tempProfit = BigInteger.Parse("500000000000000") + BigInteger.Parse("200000000000000") * (GameData.instance.itemCurrentLevel[7] - 1);
        BigDecimal adProfit = GameData.instance.adTimes * 1.0d;
        // A value of 20 in epicTimes[18] makes this factor 1.2.
        BigDecimal epicTimes = 1 + (BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter is read as 1-based, so city 1 uses MapTimes[0].
        BigInteger cityTimes = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // With times 1, level 3, adTimes 2 and city and epic factors of 1, this gives 1 * 9e14 * 2
        // * 1 * 1 = 1.8e15.
        BigDecimal pProfit = baseProfit * tempProfit * adProfit * cityTimes * epicTimes;

        // The whole part goes into the shared AreaProfit slot as well as into the profit field and
        // the return value.
        GameData.instance.AreaProfit[7] = pProfit.GetWholePart();
        return profit = pProfit.GetWholePart();
    }


}

//电器
public class ElectricAppliance
{
    /// <summary>
    /// id
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// grade
    /// </summary>
    public int GRADE { get; set; }

    /// <summary>
    /// 倍率
    /// </summary>
    public int TIMES { get; set; }

    /// <summary>
    /// 名字
    /// </summary>
    public string NAME { get; set; }

    /// <summary>
    /// 描述
    /// </summary>
    public string DESCRIPTION { get; set; }

    public ElectricAppliance(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
