/*
 * Loads the agricultural product table from AgriculturalProducts.json under StreamingAssets into
 * datalist, then turns the item's current level into a per-second profit and an upgrade-cost
 * display value. Start runs in a fixed order: Init parses the JSON, TraversalData copies each row
 * into an AgriculturalData, and Profit reads the GRADE thresholds from that list. Profit and
 * UpdateCost both read shared state from the GameData singleton at index 0, and Profit writes its
 * result back to AreaProfit[0]. Awake publishes the instance through the static
 * agriculturalProductsData property.
 */
using System.Collections;
using System.Collections.Generic;
using CognitioConsulting.Numerics;
using LitJson;
using System.Numerics;
using UnityEngine;

public class AgriculturalProductsData : MonoBehaviour
{
    public static AgriculturalProductsData agriculturalProductsData1;
    /// <summary>
    /// Each Awake overwrites the backing field, so this returns the most recently awakened
    /// instance.
    /// </summary>
    public static AgriculturalProductsData agriculturalProductsData
    {
        get { return agriculturalProductsData1; }
        set { agriculturalProductsData1 = value; }
    }
    public JsonData AgriculturalProductsDataJ;

    private BigInteger updateCost;
    public BigInteger UpdateCost1 { get { return updateCost; } set { updateCost = value; } }


    public BigInteger times;
    public BigInteger mapTimes = 1;
    public BigInteger profit;
    public int adTimes;
    public BigDecimal updateShowText;

    public List<AgriculturalData> datalist = new List<AgriculturalData>();

    private void Awake()
    {
        agriculturalProductsData = this;
    }

    void Start()
    {
        // StartCoroutine runs Init synchronously up to its first yield, and Init blocks until the
        // file is read. As a result, AgriculturalProductsDataJ is already filled when
        // TraversalData uses it on the next line.
        StartCoroutine(Init());
        TraversalData();
        Profit();
        GameData.Instance.InitBaseCost((int)Superman.AgriculturalProductsDataId);
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/AgriculturalProducts.json";
        string jsonStr = "";
        WWW www = new WWW(path);
        // Loops until the request reports completion, so the text is read only after the load has
        // finished.
        while (!www.isDone) { }
        jsonStr = www.text;
        www.Dispose();
        AgriculturalProductsDataJ = JsonMapper.ToObject(jsonStr);
        yield return 0;
    }

    void Update()
    {

    }

    /// <summary>
    /// 此方法用于遍历AgriculturalProducts.json，用来把里面的数据存储datalist当中
    /// </summary>
    public void TraversalData()
    {
        // Each row needs integer id, grade and times fields plus name and description. LitJson's
        // int cast throws if a value is not stored as an integer. Rows are appended, so calling
        // this twice duplicates the list.
        for (int i = 0; i < AgriculturalProductsDataJ.Count; i++)
        {
            datalist.Add(new AgriculturalData((int)AgriculturalProductsDataJ[i]["id"],
                                                          (int)AgriculturalProductsDataJ[i]["grade"],
                                                          (int)AgriculturalProductsDataJ[i]["times"],
                                                          AgriculturalProductsDataJ[i]["name"].ToString(),
                                                          AgriculturalProductsDataJ[i]["description"].ToString()));
        }
    }

    /// <summary>
    /// 更新升级工资cost输出，根据资金总数CashCount的变化而变化
    /// </summary>
    /// <returns></returns>
    public BigInteger UpdateCost()
    {
        BigDecimal cashDecimal = GameData.Instance.CashDecimal[0];
        // Below 100, the value is rounded to two decimals through a format-and-parse round trip,
        // so 42.567 becomes 42.57. At 100 or more, only the whole part is kept.
        if (cashDecimal < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format("{0:F}", double.Parse(cashDecimal.ToString())));
        }
        else
        {
            updateShowText = cashDecimal.GetWholePart();
        }

        // updateShowText keeps the rounded or whole value for display, while the stored and
        // returned cost is its BigInteger conversion.
        return updateCost = (BigInteger)updateShowText;
    }

    /// <summary>
    /// 利润输出：每秒为玩家创造的利润（一个人工作一秒钟的分红）
    /// profit 等级间start()倍数 x 等级间times倍数 x 广告投放获得的倍数 x mapTimes 总倍数 x 神话称号独有倍数（18）
    /// </summary>
    /// <returns></returns>
    public BigInteger Profit()
    {
        // Finds the band of datalist GRADE thresholds that contains the level, with the lower
        // bound inclusive and the upper bound exclusive, and picks that band's multiplier. Entries
        // up to index 17 are read as the level climbs, so the list needs at least 18 rows.
        if (GameData.instance.itemCurrentLevel[0] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[3].GRADE)
        {
            times = 6;
        }

        else if (GameData.instance.itemCurrentLevel[0] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[4].GRADE)
        {
            times = 24;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[5].GRADE)
        {
            times = 120;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[6].GRADE)
        {
            times = 480;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[7].GRADE)
        {
            times = 2400;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[8].GRADE)
        {
            times = 14400;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[9].GRADE)
        {
            times = 115200;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[10].GRADE)
        {
            times = 1152000;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[11].GRADE)
        {
            times = 23040000;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[12].GRADE)
        {
            times = 691200000;
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[13].GRADE)
        {
            // From here the multipliers exceed int range. Multiplying the int literal by a parsed
            // BigInteger makes the whole product a BigInteger. Each band's value is the previous
            // band's value times one more factor, e.g. 691200000 * 50 here.
            times = 691200000 * BigInteger.Parse("50");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[14].GRADE)
        {
            times = 691200000 * BigInteger.Parse("50") * BigInteger.Parse("200");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[15].GRADE)
        {
            times = 691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[16].GRADE)
        {
            times = 691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300") * BigInteger.Parse("1250");
        }
        else if (GameData.instance.itemCurrentLevel[0] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[0] < datalist[17].GRADE)
        {
            times = 691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300") * BigInteger.Parse("1250") * BigInteger.Parse("3800");
        }
        else if (GameData.instance.itemCurrentLevel[0] == datalist[17].GRADE)
        {
            // Only a level exactly equal to the last threshold reaches this band.
            times = 691200000 * BigInteger.Parse("50") * BigInteger.Parse("200") * BigInteger.Parse("300") * BigInteger.Parse("1250") * BigInteger.Parse("3800") * BigInteger.Parse("150000");
        }

        // If no band matched, times keeps its value from the previous call. This happens for
        // levels below datalist[0].GRADE or above datalist[17].GRADE.
        BigInteger totalTimes = times;
        // The base rate starts at 2 for level 1 and adds 0.2 per level, so level 11 gives 2 + 0.2
        // * 10 = 4.
        BigDecimal start = 2 + 0.2f * (GameData.instance.itemCurrentLevel[0] - 1);
        // An adTimes of 0 makes the whole profit 0.
        BigDecimal AD = GameData.instance.adTimes * 1.0;
        // CityCounter is used as a 1-based index here, so it must be at least 1.
        BigInteger area = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Adds one percent per point of epicTimes[18], so a value of 50 gives a factor of 1.5.
        BigDecimal epic = 1 + GameData.instance.epicTimes[18] * (BigDecimal)0.01f;

        BigDecimal profitDecimal = (BigDecimal)totalTimes * start * AD * area * epic;
        // Writes the truncated profit into GameData as well as returning it.
        GameData.instance.AreaProfit[0] = profitDecimal.GetWholePart();
        return profit = profitDecimal.GetWholePart();
    }
}

/// <summary>
/// jsonData封装出的数据对象
/// </summary>
public class AgriculturalData
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    public AgriculturalData(int _id, int _grade, int _times, string _name, string _description)
    {
        this.ID = _id;
        this.GRADE = _grade;
        this.TIMES = _times;
        this.NAME = _name;
        this.DESCRIPTION = _description;
    }
}
