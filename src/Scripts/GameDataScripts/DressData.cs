/*
 * Reads the dress tier table from dress.json in StreamingAssets and derives the upgrade cost and
 * the income for the item at slot 6 of GameData's arrays. Awake stores the instance in the static
 * dressData property. Start runs Init, which finishes parsing before its first yield, and then
 * fills datalist through TraversalData. UpdateCost converts GameData.CashDecimal[6] into a display
 * value and a BigInteger cost. Profit maps itemCurrentLevel[6] to a tier multiplier by grade band,
 * multiplies it with level-based income and shared GameData factors, and stores the whole result
 * in AreaProfit[6].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;
using CognitioConsulting.Numerics;

public class DressData : MonoBehaviour
{
    /// <summary>
    /// Backing field of dressData, overwritten by each instance's Awake.
    /// </summary>
    public static DressData dressData1;
    public static DressData dressData { get => dressData1; set => dressData1 = value; }

    private void Awake()
    {
        dressData = this;
    }
    /// <summary>
    /// JSON array from dress.json, read by index in TraversalData; every element must carry the
    /// five fields cast there.
    /// </summary>
    public JsonData DressDataJ;
    public List<Dress> datalist = new List<Dress>();
    public BigInteger updateCost;
    public int currentGrade;
    /// <summary>
    /// Holds the last tier multiplier Profit picked, so it keeps its old value when the level falls
    /// outside every band.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public BigInteger mapTimes = 1;
    public int adTimes;
    public CognitioConsulting.Numerics.BigDecimal updateShowText;

    void Start()
    {
        // The coroutine body up to its first yield runs inside this call, and Init only yields
        // after DressDataJ is assigned, which TraversalData depends on.
        StartCoroutine(Init());
        TraversalData();
        // Slot index 6 ties this component to CashDecimal[6], itemCurrentLevel[6] and
        // AreaProfit[6].
        GameData.Instance.InitBaseCost(6);
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/dress.json";
        string jsonData = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        jsonData = www.text;
        www.Dispose();
        DressDataJ = JsonMapper.ToObject(jsonData);
        yield return 0;
    }

    void Update()
    {

    }
    public void TraversalData()
    {
        // Rows are appended in file order. Profit reads positions 0 through 17, so at least 18
        // rows are required, and the grades must ascend for the bands to be meaningful.
        for (int i = 0; i < DressDataJ.Count; i++)
        {
            datalist.Add(new Dress((int)DressDataJ[i]["id"], (int)
                DressDataJ[i]["grade"], (int)DressDataJ[i]["times"],
                DressDataJ[i]["name"].ToString(), DressDataJ[i]["description"].ToString()
                ));
        }
    }
    public BigInteger UpdateCost()
    {
        CognitioConsulting.Numerics.BigDecimal UpdateCostOrigin = GameData.Instance.CashDecimal[6];
        // Values under 100 keep the culture's default decimals through a double round trip; larger
        // ones keep only their whole part.
        if (UpdateCostOrigin < 100)
        {
            updateShowText = CognitioConsulting.Numerics.BigDecimal.Parse(string.Format("{0:F}", double.Parse(UpdateCostOrigin.ToString())));
        }
        else
        {
            updateShowText = UpdateCostOrigin.GetWholePart();
        }
        // The display value stays in updateShowText, and its BigInteger conversion becomes
        // updateCost.
        return updateCost = (BigInteger)updateShowText;
    }

    public BigInteger Profit()
    {
        // Each branch checks datalist[i].GRADE <= level < datalist[i+1].GRADE. No branch covers a
        // level under the first grade or over the last one.
        if (GameData.instance.itemCurrentLevel[6] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[4].GRADE)
        {
            times = 24;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[5].GRADE)
        {
            times = 120;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[6].GRADE)
        {
            times = 960;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[7].GRADE)
        {
            times = 7680;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[8].GRADE)
        {
            times = 76800;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[9].GRADE)
        {
            times = 1536000;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[10].GRADE)
        {
            times = 53760000;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[11].GRADE)
        {
            times = 1881600000;
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[12].GRADE)
        {
            // Later tiers chain one extra factor each onto the previous product. 1881600000 * 50 =
            // 94,080,000,000 exceeds int range, and the BigInteger operand makes the product a
            // BigInteger.
            times = 1881600000 * BigInteger.Parse("50");
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[13].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75");
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[14].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120");
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[15].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240");
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[16].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240") * BigInteger.Parse("600");
        }
        else if (GameData.instance.itemCurrentLevel[6] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[6] < datalist[17].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240") * BigInteger.Parse("600") * BigInteger.Parse("850");
        }
        else if (GameData.instance.itemCurrentLevel[6] == datalist[17].GRADE)
        {
            times = 1881600000 * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("120") * BigInteger.Parse("240") * BigInteger.Parse("600") * BigInteger.Parse("850") * BigInteger.Parse("25000");
        }
        BigInteger countTime = times;
        // Linear in level: level 1 gives 900000000, and level 3 gives 900000000 + 270000000*2 =
        // 1,440,000,000.
        CognitioConsulting.Numerics.BigDecimal profitCash = BigInteger.Parse("900000000") + (BigInteger.Parse("270000000") * (GameData.instance.itemCurrentLevel[6]-1));
        CognitioConsulting.Numerics.BigDecimal businessFactor = GameData.instance.adTimes * 1.0;
        // A percent bonus from epicTimes[18]; for example, 20 gives 1.2.
        CognitioConsulting.Numerics.BigDecimal multipleFactor = 1 + (CognitioConsulting.Numerics.BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        // MapTimes is indexed with CityCounter minus one, so CityCounter must be 1 or more.
        BigInteger cityTimes = GameData.instance.MapTimes[GameData.instance.CityCounter-1];

        // Example: times 6, profitCash 1,440,000,000, adTimes 1, cityTimes 1 and bonus 1.0 give
        // 8,640,000,000, and any zero factor gives zero.
        CognitioConsulting.Numerics.BigDecimal total = countTime * profitCash *   businessFactor * cityTimes * multipleFactor;
        // The fraction is dropped, and the same value is written to the shared array and to the
        // profit field.
        GameData.instance.AreaProfit[6] = total.GetWholePart();
        return profit = total.GetWholePart();
    }
}


/// <summary>
/// Dress row built from one dress.json element; Profit uses its GRADE as a band boundary.
/// </summary>
public class Dress
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }
    public Dress(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
