/*
 * Holds the jewelry tier table and computes this shop's upgrade cost and income, using slot 9 of
 * the shared GameData arrays. Awake publishes the instance through the static property. Start
 * reads jewelry.json through the Init coroutine, turns it into datalist with TraversalData, and
 * then has GameData set up the base cost for slot 9. UpdateCost fills the display value and
 * returns the whole part of CashDecimal[9]. Profit picks a tier multiplier from the grades in
 * datalist and multiplies it with very large level-based base amounts and the ad, epic and city
 * factors, storing the result in AreaProfit[9] and in profit.
 */
using CognitioConsulting.Numerics;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// 珠宝数据类
/// </summary>
[System.Serializable]
public class JewelryData : MonoBehaviour
{

    public static JewelryData jewelryData1;

    public static JewelryData jewelryData
    {
        get
        {
            return jewelryData1;
        }
        set
        {
            jewelryData1 = value;
        }
    }

    public JsonData JewelryDataJ;

    // 珠宝
    public List<Jewelry> datalist = new List<Jewelry>();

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
        // Assigned before any Start runs, so the static property is usable from other scripts'
        // Start methods.
        jewelryData = this;
    }

    private void Start()
    {
        // Init completes the read and parse before its first yield, so JewelryDataJ is set when
        // TraversalData runs on the next line.
        StartCoroutine(Init());

        TraversalData();

        // Slot 9 is the index this class uses for CashDecimal, itemCurrentLevel and AreaProfit.
        GameData.Instance.InitBaseCost(9);

    }

    // 加载全部数据
    private IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/jewelry.json";
        string everything = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        everything = www.text;
        www.Dispose();
        JewelryDataJ = JsonMapper.ToObject(everything);
        yield return 0;
    }

    public void TraversalData()
    {
        // Each element needs integer id, grade and times plus name and description. The list keeps
        // file order, which Profit reads as ascending grade tiers.
        for (int i = 0; i < JewelryDataJ.Count; i++)
        {
            datalist.Add(new Jewelry((int)JewelryDataJ[i]["id"],
                (int)JewelryDataJ[i]["grade"],
                (int)JewelryDataJ[i]["times"], JewelryDataJ[i]["name"].ToString(), JewelryDataJ[i]["description"].ToString()));
        }
    }

    public BigInteger UpdateCost()
    {
        // Under 100 the display value keeps decimals through the "F" format, for example 7.891
        // shows as 7.89 in a two-decimal culture. At 100 or more the display value keeps only the
        // whole part.
        if (GameData.Instance.CashDecimal[9] < 100)
        {
            updateShowText = BigDecimal.Parse(string.Format("{0:F}", double.Parse(GameData.Instance.CashDecimal[9].ToString())));
        }
        else
        {
            updateShowText = GameData.Instance.CashDecimal[9].GetWholePart();
        }
        // Unlike the display value, the returned cost always comes straight from the whole part of
        // CashDecimal[9], so an amount such as 7.89 is returned without its fraction.
        return updateCost = GameData.Instance.CashDecimal[9].GetWholePart();
    }

    public BigInteger Profit()
    {
        // The tier is the k with datalist[k].GRADE <= level < datalist[k+1].GRADE. Levels below
        // the first grade or above the last match nothing, and times then keeps its previous
        // value. The first nine tiers step by x5, x6, x5, x6, x12, x15, x22 and x28 up to
        // 99792000.
        if (GameData.instance.itemCurrentLevel[9] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[2].GRADE)
        {
            times = 5;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[3].GRADE)
        {
            times = 30;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[4].GRADE)
        {
            times = 150;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[5].GRADE)
        {
            times = 900;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[6].GRADE)
        {
            times = 10800;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[7].GRADE)
        {
            times = 162000;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[8].GRADE)
        {
            times = 3564000;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[9].GRADE)
        {
            times = 99792000;
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[10].GRADE)
        {
            // 99792000 * 35 = 3492720000 is past the int range of 2147483647, so the factor is a
            // BigInteger and the product is computed as BigInteger.
            times = 99792000 * BigInteger.Parse("35");
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[11].GRADE)
        {
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45");
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[12].GRADE)
        {
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45") * BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[13].GRADE)
        {
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45") * BigInteger.Parse("60") * BigInteger.Parse("110");
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[14].GRADE)
        {
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45") * BigInteger.Parse("60") * BigInteger.Parse("110") * BigInteger.Parse("120");
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[15].GRADE)
        {
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45") * BigInteger.Parse("60") * BigInteger.Parse("110") * BigInteger.Parse("120") * BigInteger.Parse("135");
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[16].GRADE)
        {
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45") * BigInteger.Parse("60") * BigInteger.Parse("110") * BigInteger.Parse("120") * BigInteger.Parse("135") * BigInteger.Parse("150");
        }
        else if (GameData.instance.itemCurrentLevel[9] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[9] < datalist[17].GRADE)
        {
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45") * BigInteger.Parse("60") * BigInteger.Parse("110") * BigInteger.Parse("120") * BigInteger.Parse("135") * BigInteger.Parse("150") * BigInteger.Parse("250");
        }
        else if (GameData.instance.itemCurrentLevel[9] == datalist[17].GRADE)
        {
            // Matches only when the level equals the final grade exactly.
            times = 99792000 * BigInteger.Parse("35") * BigInteger.Parse("45") * BigInteger.Parse("60") * BigInteger.Parse("110") * BigInteger.Parse("120") * BigInteger.Parse("135") * BigInteger.Parse("150") * BigInteger.Parse("250") * BigInteger.Parse("4000");
        }
        
        // Both constants are far past the range of long, about 9.2e18, so they are parsed from
        // strings.
        BigInteger startProfit = BigInteger.Parse("8000000000000000000000");
        BigInteger stepProfit = BigInteger.Parse("8800000000000000000000");
        // Level 1 gives 8e21 and each further level adds 8.8e21, so level 2 gives 1.68e22.
        BigInteger tempProfit = startProfit + stepProfit * (GameData.instance.itemCurrentLevel[9] - 1);
        BigInteger baseProfit = times;
        BigDecimal adProfit = GameData.instance.adTimes * 1.0d;
        BigDecimal epicTimes = 1 + (BigDecimal)GameData.instance.epicTimes[18] * 0.01f;
        BigInteger cityTimes = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // The integer factors are multiplied as BigInteger first, and only then are the decimal ad
        // and epic factors applied. With level 2, times 1, city factor 1, adTimes 1 and
        // epicTimes[18] of 0, the result is 1.68e22.
        BigDecimal pProfit = (tempProfit * cityTimes * baseProfit) * adProfit * epicTimes;

        // The whole part is written to the shared AreaProfit slot and also returned through
        // profit.
        GameData.instance.AreaProfit[9] = pProfit.GetWholePart();
        return profit = pProfit.GetWholePart();
    }
}

//珠宝
public class Jewelry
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

    public Jewelry(int _id, int _grade, int _times, string _name, string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
