/*
 * Loads the butcher table from butcher.json under StreamingAssets into datalist, then derives this
 * item's per-second profit and upgrade-cost display value from its level. Start parses the JSON
 * through Init, fills datalist with TraversalData, then passes the item's id to GameData. Profit
 * is not called from Start and needs datalist filled first. Every lookup into GameData's per-item
 * arrays is indexed by Superman.ButcherId, and Profit writes its result back to AreaProfit at that
 * index. Awake publishes the instance through the static butcherData property.
 */
using System.Collections;
using System.Collections.Generic;
using CognitioConsulting.Numerics;
using LitJson;
using System.Numerics;
using UnityEngine;

public class ButcherData : MonoBehaviour
{

    public static ButcherData butcherData1;
    /// <summary>
    /// Each Awake overwrites the backing field, so this returns the most recently awakened
    /// instance.
    /// </summary>
    public static ButcherData butcherData
    {
        get { return butcherData1; }
        set { butcherData1 = value; }
    }
    public JsonData ButcherDataJ;

    public BigInteger updateCost;

    public int currentGrade;


    public BigInteger times;
    public BigInteger mapTimes = 1;
    public BigInteger profit;
    public int adTimes;
    public BigDecimal updateShowText;

    public List<Butcher> datalist = new List<Butcher>();

    private void Awake()
    {
        butcherData = this;
    }
    void Start()
    {
        // Init runs synchronously up to its first yield and blocks until butcher.json is read, so
        // ButcherDataJ is ready for TraversalData.
        StartCoroutine(Init());
        TraversalData();
        GameData.Instance.InitBaseCost((int)Superman.ButcherId);
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/butcher.json";
        string jsonStr = "";
        WWW www = new WWW(path);
        // Loops until the request reports completion before the text is read.
        while (!www.isDone) { }
        jsonStr = www.text;
        www.Dispose();
        ButcherDataJ = JsonMapper.ToObject(jsonStr);
        yield return 0;
    }


    void Update()
    {

    }

    /// <summary>
    /// 此方法用于遍历butcher.json，用来把里面的数据存储datalist当中
    /// </summary>
    public void TraversalData()
    {
        // Rows need integer id, grade and times fields, because LitJson's int cast throws on any
        // other type. Rows are appended, so repeated calls duplicate entries.
        for (int i = 0; i < ButcherDataJ.Count; i++)
        {
            datalist.Add(new Butcher((int)ButcherDataJ[i]["id"],
                                                          (int)ButcherDataJ[i]["grade"],
                                                          (int)ButcherDataJ[i]["times"],
                                                          ButcherDataJ[i]["name"].ToString(),
                                                          ButcherDataJ[i]["description"].ToString()));
        }
    }

    /// <summary>
    /// 更新升级工资cost输出，根据资金总数CashCount的变化而变化
    /// </summary>
    /// <returns></returns>
    public BigInteger UpdateCost()
    {
        // Uses this item's own cash entry, indexed by Superman.ButcherId.
        BigDecimal cashDecimal = GameData.Instance.CashDecimal[(int)Superman.ButcherId];

        // Under 100, the value keeps two decimals through a format-and-parse round trip, so 3.456
        // shows as 3.46. At 100 or more, only the whole part is kept, so 250.9 becomes 250.
        if (cashDecimal < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format("{0:F}", double.Parse(cashDecimal.ToString())));
        }
        else
        {
            updateShowText = cashDecimal.GetWholePart();
        }

        // Stores and returns the BigInteger conversion of the display value.
        return updateCost = (BigInteger)updateShowText;
    }

    public BigInteger Profit()
    {
        // Selects the multiplier from the band of GRADE thresholds that contains the level, with
        // the lower bound inclusive and the upper bound exclusive. Entries up to datalist[17] are
        // read. A level matching no band leaves times as it was after the previous call.
        if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[3].GRADE)
        {
            times = 6;
        }

        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[4].GRADE)
        {
            times = 12;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[5].GRADE)
        {
            times = 60;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[6].GRADE)
        {
            times = 300;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[7].GRADE)
        {
            times = 1500;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[8].GRADE)
        {
            times = 7500;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[9].GRADE)
        {
            times = 75000;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[10].GRADE)
        {
            times = 1125000;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[11].GRADE)
        {
            times = 33750000;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[12].GRADE)
        {
            times = 1518750000;
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[13].GRADE)
        {
            // Past this point the values exceed int range. The int literal is multiplied by parsed
            // BigInteger factors, so every product is a BigInteger. Each band's value is the
            // previous band's value times one more factor, e.g. 1518750000 * 60 here.
            times = 1518750000 * BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[14].GRADE)
        {
            times = 1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80");
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[15].GRADE)
        {
            times = 1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80") * BigInteger.Parse("300");
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[16].GRADE)
        {
            times = 1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80") * BigInteger.Parse("300") * BigInteger.Parse("900");
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] < datalist[17].GRADE)
        {
            times = 1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80") * BigInteger.Parse("300") * BigInteger.Parse("900") * BigInteger.Parse("2500");
        }
        else if (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] == datalist[17].GRADE)
        {
            // Only a level exactly equal to the last threshold reaches this band.
            times = 1518750000 * BigInteger.Parse("60") * BigInteger.Parse("80") * BigInteger.Parse("300") * BigInteger.Parse("900") * BigInteger.Parse("2500") * BigInteger.Parse("100000");
        }

        BigInteger totalTimes = times;
        // The base rate starts at 100 for level 1 and adds 13 per level, so level 5 gives 100 + 13
        // * 4 = 152.
        BigDecimal start = 100 + 13 * (GameData.instance.itemCurrentLevel[(int)Superman.ButcherId] - 1);
        // An adTimes of 0 makes the whole profit 0.
        BigDecimal AD = GameData.instance.adTimes * 1.0;
        // Adds one percent per point of epicTimes[18], so a value of 20 gives a factor of 1.2.
        BigDecimal epic = 1 + GameData.instance.epicTimes[18] * (BigDecimal)0.01f;
        // CityCounter is used as a 1-based index, so it must be at least 1.
        BigInteger area = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];

        BigDecimal profitDecimal = (BigDecimal)totalTimes * start * AD * area * epic;
        // Writes the truncated profit into this item's AreaProfit slot as well as returning it.
        GameData.instance.AreaProfit[(int)Superman.ButcherId] = profitDecimal.GetWholePart();

        return profit = profitDecimal.GetWholePart();
    }
}

/// <summary>
/// jsonData封装出的数据对象
/// </summary>
public class Butcher
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    public Butcher(int _id, int _grade, int _times, string _name, string _description)
    {
        this.ID = _id;
        this.GRADE = _grade;
        this.TIMES = _times;
        this.NAME = _name;
        this.DESCRIPTION = _description;
    }
}
