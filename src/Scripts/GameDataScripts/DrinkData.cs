/*
 * Loads the drink tier table from drinks.json in StreamingAssets and computes the upgrade cost and
 * income of the item at slot 4 of GameData's arrays. Awake registers the instance in the static
 * drinkData property. Start runs Init, whose wait completes before the first yield, so
 * TraversalData can build Drink objects immediately. UpdateCost formats GameData.CashDecimal[4]
 * for display and returns it as a BigInteger. Profit selects a multiplier from the grade band of
 * itemCurrentLevel[4] and multiplies it with level income and shared GameData factors into
 * AreaProfit[4]. Fraction splits a decimal into an integer numerator and a power-of-ten
 * denominator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;
using CognitioConsulting.Numerics;

public class DrinkData : MonoBehaviour
{
    /// <summary>
    /// Backing field of drinkData; the last instance whose Awake runs is the one stored.
    /// </summary>
    public static DrinkData drinkData1;
    public static DrinkData drinkData { get => drinkData1; set => drinkData1 = value; }

    private void Awake()
    {
        drinkData = this;
    }

    /// <summary>
    /// Parsed drinks.json array; each element must provide id, grade, times, name and description.
    /// </summary>
    public JsonData DrinkDataJ;
    public List<Drink> datalist = new List<Drink>();
    public BigInteger updateCost;
    public int currentGrade;
    /// <summary>
    /// Tier multiplier left over between calls, so Profit returns a total based on the previous
    /// tier, or zero, when no band matches.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public BigInteger mapTimes = 1;
    public int adTimes;
    public CognitioConsulting.Numerics.BigDecimal updateShowText;

    void Start()
    {
        // Init executes up to its first yield during this call, and DrinkDataJ is set before that
        // yield, so TraversalData below can read it.
        StartCoroutine(Init());
        TraversalData();
        // 4 is this item's slot in the GameData arrays used throughout.
        GameData.Instance.InitBaseCost(4);
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/drinks.json";
        string jsonData = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        jsonData = www.text;
        www.Dispose();
        DrinkDataJ = JsonMapper.ToObject(jsonData);
        yield return 0;
    }
    public void TraversalData()
    {
        // One Drink per element in file order. Profit reads datalist[0] to datalist[17], so 18 or
        // more rows with ascending grades are needed.
        for (int i = 0; i < DrinkDataJ.Count; i++)
        {
            datalist.Add(new Drink((int)DrinkDataJ[i]["id"], (int)
                DrinkDataJ[i]["grade"], (int)DrinkDataJ[i]["times"],
                DrinkDataJ[i]["name"].ToString(), DrinkDataJ[i]["description"].ToString()
                ));
        }
    }
    void Update()
    {

    }
    public BigInteger UpdateCost()
    {
        CognitioConsulting.Numerics.BigDecimal UpdateCostOrigin = GameData.Instance.CashDecimal[4];
        // Under 100 the double round trip keeps the culture's default decimals, so 3.14159 shows
        // as 3.14; at 100 or more only the whole part remains.
        if (UpdateCostOrigin < 100)
        {
            updateShowText = CognitioConsulting.Numerics.BigDecimal.Parse(string.Format("{0:F}", double.Parse(UpdateCostOrigin.ToString())));
        }
        else
        {
            updateShowText = UpdateCostOrigin.GetWholePart();
        }
        // updateCost receives the BigInteger form of the display value.
        return updateCost = (BigInteger)updateShowText;
    }
    public BigInteger Profit()
    {
        // Half-open bands: datalist[i].GRADE <= level < datalist[i+1].GRADE picks tier i.
        if (GameData.instance.itemCurrentLevel[4] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[3].GRADE)
        {
            times = 8;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[4].GRADE)
        {
            times = 40;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[5].GRADE)
        {
            times = 200;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[6].GRADE)
        {
            times = 1600;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[7].GRADE)
        {
            times = 12800;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[8].GRADE)
        {
            times = 128000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[9].GRADE)
        {
            times = 1920000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[10].GRADE)
        {
            times = 28800000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[11].GRADE)
        {
            times = 576000000;
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[12].GRADE)
        {
            // From tier 11 on, each tier multiplies the previous product by one more factor.
            // 576000000 * 75 = 43,200,000,000 is beyond int, and the BigInteger operand keeps it
            // exact.
            times = 576000000 * BigInteger.Parse("75");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[13].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[14].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[15].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[16].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450") * BigInteger.Parse("700");
        }
        else if (GameData.instance.itemCurrentLevel[4] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[4] < datalist[17].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450") * BigInteger.Parse("700") * BigInteger.Parse("1000");
        }
        else if (GameData.instance.itemCurrentLevel[4] == datalist[17].GRADE)
        {
            times = 576000000 * BigInteger.Parse("75") * BigInteger.Parse("60") * BigInteger.Parse("125") * BigInteger.Parse("450") * BigInteger.Parse("700") * BigInteger.Parse("1000") * BigInteger.Parse("40000");
        }
        BigInteger countTime = times;
        // For example, level 10 gives 25000 + 4000*9 = 61,000.
        CognitioConsulting.Numerics.BigDecimal profitCash = BigInteger.Parse("25000") + (BigInteger.Parse("4000") * (GameData.instance.itemCurrentLevel[4]-1));
        CognitioConsulting.Numerics.BigDecimal businessFactor = GameData.instance.adTimes * 1.0;
        // With epicTimes[18] at 5 this is 1.05.
        CognitioConsulting.Numerics.BigDecimal multipleFactor = 1 + (CognitioConsulting.Numerics.BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter is treated as one-based, so it must be at least 1.
        BigInteger cityTimes = GameData.instance.MapTimes[GameData.instance.CityCounter-1];

        // Example: times 2, profitCash 61,000, adTimes 3, cityTimes 1 and bonus 1.0 give 366,000.
        CognitioConsulting.Numerics.BigDecimal total = countTime * profitCash *   businessFactor * cityTimes * multipleFactor;
        GameData.instance.AreaProfit[4] = total.GetWholePart();
        return profit = total.GetWholePart();
    }
    /// <summary>
    /// Returns (numerator, 10^scale) so that d equals Mantissa / Exponent.
    /// </summary>
    private (BigInteger Mantissa, BigInteger Exponent) Fraction(decimal d)
    {
        int[] bits = decimal.GetBits(d);
        // bits[0..2] hold the 96-bit magnitude. Shifting bits[3] right by 30 and masking with 2
        // isolates the sign bit, giving a multiplier of -1 for negatives and 1 otherwise; for
        // example, -1.25m gives mantissa -125.
        var mantissa = (1 - ((bits[3] >> 30) & 2)) * ((BigInteger)(uint)bits[2] << 64 | (BigInteger)(uint)bits[1] << 32 | (uint)bits[0]);
        // The scale sits in bits 16 to 23 of bits[3]; 1.25m has scale 2, giving an exponent of
        // 100.
        var exponent = BigInteger.Pow(10, (bits[3] >> 16) & 0xFF);
        return (mantissa, exponent);
    }
}


/// <summary>
/// A drinks.json row as created by TraversalData; Profit compares levels against its GRADE.
/// </summary>
public class Drink
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }
    public Drink(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
