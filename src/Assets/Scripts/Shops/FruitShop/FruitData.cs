/*
 * Holds the fruit tier table and computes this shop's upgrade cost and income, using slot 1 of the
 * shared GameData arrays. Awake publishes the instance through the static property. Start loads
 * fruits.json through the Init coroutine, builds datalist with TraversalData, and then has
 * GameData set up the base cost for slot 1. UpdateCost reads CashDecimal[1]. Profit chooses a tier
 * multiplier by comparing itemCurrentLevel[1] with the grades in datalist, scales it by level, ad,
 * epic and city factors, and stores the result in AreaProfit[1] and in profit.
 */
using CognitioConsulting.Numerics;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using LitJson;
using UnityEngine.Networking;

/// <summary>
/// 水果数据类
/// </summary>
[System.Serializable]
public class FruitData : MonoBehaviour
{

    public static FruitData fruitData1;

    public static FruitData fruitData
    {
        get
        {
            return fruitData1;
        }
        set
        {
            fruitData1 = value;
        }
    }

    public JsonData FruitDataJ;

    // 水果
    public List<Fruit> datalist = new List<Fruit>();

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
        // Set before any Start runs, so other scripts can reach this instance through fruitData
        // from their own Start.
        fruitData = this;
    }

    private void Start()
    {
        // Init finishes reading and parsing before its first yield, so FruitDataJ is filled when
        // TraversalData reads it.
        StartCoroutine(Init());

        TraversalData();

        // Slot 1 matches the index used below for CashDecimal, itemCurrentLevel and AreaProfit.
        GameData.Instance.InitBaseCost(1);

    }

    // 加载全部数据
    private IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/fruits.json";
        string everything = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        everything = www.text;
        www.Dispose();
        FruitDataJ = JsonMapper.ToObject(everything);
        yield return 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void TraversalData()
    {
        // Each element supplies integer id, grade and times plus name and description. Entries
        // keep file order, which Profit uses as ascending grade tiers.
        for (int i = 0; i < FruitDataJ.Count; i++)
        {
            datalist.Add(new Fruit((int)FruitDataJ[i]["id"],
                (int)FruitDataJ[i]["grade"],
                (int)FruitDataJ[i]["times"], FruitDataJ[i]["name"].ToString(), FruitDataJ[i]["description"].ToString()));
        }
    }

    public BigInteger UpdateCost()
    {

        // Under 100 the cost keeps decimals through the "F" format, for example 3.456 shows as
        // 3.46 with two culture decimal digits. At 100 or more only the whole part is kept.
        if (GameData.Instance.CashDecimal[1] < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format("{0:F}", double.Parse(GameData.Instance.CashDecimal[1].ToString())));
        }
        else
        {
            updateShowText = GameData.Instance.CashDecimal[1].GetWholePart();
        }
        // The returned cost is updateShowText converted to BigInteger and is also stored in
        // updateCost.
        return updateCost = (BigInteger)updateShowText;
    }
    public BigInteger Profit()
    {
        // The tier is the k with datalist[k].GRADE <= level < datalist[k+1].GRADE. Levels outside
        // datalist[0].GRADE to datalist[17].GRADE match no branch and leave times as it was. Up to
        // the 12th tier the steps are x3, x2, x3, x5, x5, x5, x7, x8, x10, x10 and x25, ending at
        // 315000000.
        if (GameData.instance.itemCurrentLevel[1] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[2].GRADE)
        {
            times = 3;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[4].GRADE)
        {
            times = 18;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[5].GRADE)
        {
            times = 90;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[6].GRADE)
        {
            times = 450;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[7].GRADE)
        {
            times = 2250;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[8].GRADE)
        {
            times = 15750;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[9].GRADE)
        {
            times = 126000;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[10].GRADE)
        {
            times = 1260000;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[11].GRADE)
        {
            times = 12600000;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[12].GRADE)
        {
            times = 315000000;
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[13].GRADE)
        {
            // 315000000 * 60 = 18900000000 is past the int range, so from this tier on the factors
            // are BigInteger and the product is computed as BigInteger.
            times = 315000000 * BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[14].GRADE)
        {
            times = 315000000 * BigInteger.Parse("60") * BigInteger.Parse("150");
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[15].GRADE)
        {
            times = 315000000 * BigInteger.Parse("60") * BigInteger.Parse("150") * BigInteger.Parse("250");
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[16].GRADE)
        {
            times = 315000000 * BigInteger.Parse("60") * BigInteger.Parse("150") * BigInteger.Parse("250") * BigInteger.Parse("1000");
        }
        else if (GameData.instance.itemCurrentLevel[1] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[1] < datalist[17].GRADE)
        {
            times = 315000000 * BigInteger.Parse("60") * BigInteger.Parse("150") * BigInteger.Parse("250") * BigInteger.Parse("1000") * BigInteger.Parse("3000");
        }
        else if (GameData.instance.itemCurrentLevel[1] == datalist[17].GRADE)
        {
            // Reached only when the level equals the last grade exactly.
            times = 315000000 * BigInteger.Parse("60") * BigInteger.Parse("150") * BigInteger.Parse("250") * BigInteger.Parse("1000") * BigInteger.Parse("3000") * BigInteger.Parse("125000");
        }
        BigInteger baseProfit = times;
        // Computed in float before conversion: 15 at level 1 plus about 1.8 for each further
        // level, so level 11 gives about 33.
        BigDecimal tempProfit = 15 + 1.8f * (GameData.instance.itemCurrentLevel[1] - 1);
        BigDecimal adProfit = GameData.instance.adTimes * 1.0d;
        BigDecimal epicTimes = 1 + (BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter is read as 1-based, so the first city reads MapTimes[0].
        BigInteger cityTimes = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // With times 3, level 11, adTimes 1, a city factor of 2 and an epic factor of 1, this is
        // about 3 * 33 * 1 * 2 * 1 = 198.
        BigDecimal pProfit = baseProfit * tempProfit * adProfit * cityTimes * epicTimes;

        // Only the whole part is kept, both in the shared AreaProfit slot and in the returned
        // value.
        GameData.instance.AreaProfit[1] = pProfit.GetWholePart();
        return profit = pProfit.GetWholePart();
    }
}

//水果
public class Fruit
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

    public Fruit(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
