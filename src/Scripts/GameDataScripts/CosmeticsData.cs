/*
 * Loads the cosmetics tier table from cosmetics.json in StreamingAssets and computes the upgrade
 * cost and the income of the item kept at slot 5 of GameData's shared arrays. Awake publishes the
 * component through the static cosmeticsData property. Start then runs Init, which reads and
 * parses the file before its first yield, so TraversalData can turn the JSON rows into Cosmetics
 * objects straight after. UpdateCost turns GameData.CashDecimal[5] into a display value and a
 * BigInteger cost. Profit picks a multiplier from the grade band that itemCurrentLevel[5] falls
 * in, combines it with shared GameData factors and writes the result to AreaProfit[5].
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.Numerics;

public class CosmeticsData : MonoBehaviour
{
    /// <summary>
    /// Backing field of the static cosmeticsData property; it holds whichever instance ran Awake
    /// last.
    /// </summary>
    public static CosmeticsData cosmeticsData1;
    public static CosmeticsData cosmeticsData { get => cosmeticsData1; set => cosmeticsData1 = value; }

    private void Awake()
    {
        // This is set in Awake, so other scripts' Start methods can already reach this instance
        // through cosmeticsData.
        cosmeticsData = this;
    }
    /// <summary>
    /// Parsed array from cosmetics.json; each element needs id, grade, times, name and description,
    /// which TraversalData casts to int or string.
    /// </summary>
    public JsonData CosmeticsDataJ;
    public List<Cosmetics> datalist = new List<Cosmetics>();
    public BigInteger updateCost;
    public int currentGrade;
    /// <summary>
    /// Tier multiplier chosen by Profit. Because it is a field, a level that matches no band keeps
    /// the value from the previous call, which is zero before any match.
    /// </summary>
    public BigInteger times;
    public BigInteger profit;
    public BigInteger mapTimes = 1;
    public int adTimes;
    public CognitioConsulting.Numerics.BigDecimal updateShowText;

    void Start()
    {
        // Init runs synchronously up to its first yield, and its loop waits for the read to finish
        // before that yield. CosmeticsDataJ is therefore parsed before TraversalData runs on the
        // next line.
        StartCoroutine(Init());
        TraversalData();
        // 5 is this item's slot, the same index used for CashDecimal, itemCurrentLevel and
        // AreaProfit below.
        GameData.Instance.InitBaseCost(5);
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/cosmetics.json";
        string jsonData = "";
        WWW www = new WWW(path);
        // Spins within the current frame until the request completes, since nothing yields inside
        // the loop.
        while (!www.isDone)
        {

        }
        jsonData = www.text;
        www.Dispose();
        CosmeticsDataJ = JsonMapper.ToObject(jsonData);
        yield return 0;
    }
    public void TraversalData()
    {
        // Appends one Cosmetics per JSON element in file order. Profit indexes datalist[0] to
        // datalist[17] by position, so the file needs at least 18 rows, and the bands only make
        // sense with grades in ascending order.
        for (int i = 0; i < CosmeticsDataJ.Count; i++)
        {
            datalist.Add(new Cosmetics((int)CosmeticsDataJ[i]["id"], (int)
                CosmeticsDataJ[i]["grade"], (int)CosmeticsDataJ[i]["times"],
                CosmeticsDataJ[i]["name"].ToString(), CosmeticsDataJ[i]["description"].ToString()
                ));
        }
    }
    void Update()
    {

    }

    public BigInteger UpdateCost()
    {
        CognitioConsulting.Numerics.BigDecimal UpdateCostOrigin = GameData.Instance.CashDecimal[5];
        // Below 100 the value is formatted with the culture's default decimal digits (two in most
        // cultures), so 3.14159 becomes "3.14" before it is parsed back.
        if (UpdateCostOrigin < 100)
        {
            updateShowText = CognitioConsulting.Numerics.BigDecimal.Parse(string.Format("{0:F}", double.Parse(UpdateCostOrigin.ToString())));
        }
        else
        {
            // From 100 up the fraction is dropped and only the whole part is kept.
            updateShowText = UpdateCostOrigin.GetWholePart();
        }
        // updateShowText keeps the display form, while updateCost receives its BigInteger
        // conversion.
        return updateCost = (BigInteger)updateShowText;
    }

    public BigInteger Profit()
    {
        // Each branch tests the half-open band datalist[i].GRADE <= level < datalist[i+1].GRADE. A
        // level below datalist[0].GRADE or above datalist[17].GRADE matches no branch.
        if (GameData.instance.itemCurrentLevel[5] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[2].GRADE)
        {
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[4].GRADE)
        {
            times = 30;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[5].GRADE)
        {
            times = 300;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[6].GRADE)
        {
            times = 2400;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[7].GRADE)
        {
            times = 24000;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[8].GRADE)
        {
            times = 288000;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[9].GRADE)
        {
            times = 4608000;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[10].GRADE)
        {
            times = 101376000;
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[11].GRADE)
        {
            // From here each tier multiplies the previous tier's product by one more factor.
            // 101376000 * 24 = 2,433,024,000 is past int range, and the BigInteger operand keeps
            // the product from wrapping.
            times = 101376000 * BigInteger.Parse("24");
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[12].GRADE)
        {
            times = 101376000 * BigInteger.Parse("24") * BigInteger.Parse("26");
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[13].GRADE)
        {
            times = 101376000 * BigInteger.Parse("24") * BigInteger.Parse("26") * BigInteger.Parse("40");
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[14].GRADE)
        {
            times = 101376000 * BigInteger.Parse("24") * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70");
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[15].GRADE)
        {
            times = 101376000 * BigInteger.Parse("24") * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150");
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[16].GRADE)
        {
            times = 101376000 * BigInteger.Parse("24") * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150") * BigInteger.Parse("425");
        }
        else if (GameData.instance.itemCurrentLevel[5] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[5] < datalist[17].GRADE)
        {
            times = 101376000 * BigInteger.Parse("24") * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150") * BigInteger.Parse("425") * BigInteger.Parse("700");
        }
        else if (GameData.instance.itemCurrentLevel[5] == datalist[17].GRADE)
        {
            // The last tier is reached only when the level equals datalist[17].GRADE exactly.
            times = 101376000 * BigInteger.Parse("24") * BigInteger.Parse("26") * BigInteger.Parse("40") * BigInteger.Parse("70") * BigInteger.Parse("150") * BigInteger.Parse("425") * BigInteger.Parse("700") * BigInteger.Parse("18000");
        }
        BigInteger countTime = times;
        // Base income grows linearly with level: level 1 gives 500000, and level 3 gives 500000 +
        // 110000*2 = 720000.
        CognitioConsulting.Numerics.BigDecimal profitCash = BigInteger.Parse("500000") + (BigInteger.Parse("110000") * (GameData.instance.itemCurrentLevel[5]-1));
        // Since this is a plain factor, an adTimes of zero makes the whole total zero.
        CognitioConsulting.Numerics.BigDecimal businessFactor = GameData.instance.adTimes * 1.0;
        // epicTimes[18] acts as a percent bonus; for example, 10 gives 1 + 10*0.01 = 1.1.
        CognitioConsulting.Numerics.BigDecimal multipleFactor = 1 + (CognitioConsulting.Numerics.BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter is used as a one-based index into MapTimes, so it must be at least 1.
        BigInteger cityTimes = GameData.instance.MapTimes[GameData.instance.CityCounter-1];

        // Example: times 1, profitCash 500000, adTimes 2, cityTimes 1 and epicTimes[18] 10 give
        // 1*500000*2*1*1.1 = 1,100,000.
        CognitioConsulting.Numerics.BigDecimal total = countTime * profitCash *  businessFactor * cityTimes * multipleFactor;
        // The same whole-number result goes to the shared AreaProfit[5] and to the profit field
        // before being returned.
        GameData.instance.AreaProfit[5] = total.GetWholePart();
        return profit = total.GetWholePart();
    }
}


/// <summary>
/// One row of cosmetics.json as built by TraversalData; Profit reads only its GRADE, as band
/// limits.
/// </summary>
public class Cosmetics
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }
    public Cosmetics(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
