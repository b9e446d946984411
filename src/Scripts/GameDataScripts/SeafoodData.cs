/*
 * Loads seafood.json from StreamingAssets, turns each entry into a Seafood record and registers
 * slot 3 with GameData, then computes that slot's upgrade cost and income from values shared in
 * GameData. Awake publishes the instance through the static seafoodData property, and Start loads
 * and converts the JSON before anything reads datalist. UpdateCost reads CashDecimal[3]. Profit
 * maps itemCurrentLevel[3] to a multiplier through the grade bands in datalist and combines it
 * with ad, epic and city multipliers. It writes the whole part of the result to AreaProfit[3] and
 * also returns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using CognitioConsulting.Numerics;
using LitJson;
using UnityEngine;
public class SeafoodData : MonoBehaviour
{
    public static SeafoodData seafoodData1;
    public JsonData SeafoodDataJ;
    public BigInteger updateCost;
    public int currentGrade;

    public BigInteger mapTimes = 1;


    public BigInteger times;
    public BigInteger profit;

    public int adTimes;
    public BigDecimal updateShowText;

    public static SeafoodData seafoodData
    {
        get { return seafoodData1; }
        set { seafoodData1 = value; }
    }
    private void Awake()
    {
        seafoodData = this;
    }
    void Start()
    {
        StartCoroutine(Init());
        // StartCoroutine runs Init at once up to its first yield, and Init has parsed the file by
        // then, so SeafoodDataJ is set when TraversalData runs.
        TraversalData();

        // 3 is this object's index into GameData's per-item arrays, the same index that UpdateCost
        // and Profit read.
        GameData.Instance.InitBaseCost(3);
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/seafood.json";
        string dataStr = "";
        WWW www = new WWW(path);
        while (!www.isDone) { }
        
        dataStr = www.text;
        www.Dispose();
        SeafoodDataJ = JsonMapper.ToObject(dataStr);
        yield return 0;
    }
    private void Update()
    {
        //采用动态计算产出，在数据模块计算
        
    }

    //对json数据进行遍历
    public void TraversalData()
    {
        for (int i = 0; i < SeafoodDataJ.Count; i++)
        {
            // Rows are appended in file order, so datalist[i] is the i-th JSON entry.
            datalist.Add(new Seafood((int)SeafoodDataJ[i]["id"],
                                     (int)SeafoodDataJ[i]["grade"],
                                     (int)SeafoodDataJ[i]["times"],
                                     SeafoodDataJ[i]["name"].ToString(),
                                     SeafoodDataJ[i]["description"].ToString()));
        }
    }
    /// <summary>
    /// 升级花费
    /// </summary>
    /// <returns></returns>
    public BigInteger UpdateCost()
    {
        BigDecimal cost = GameData.Instance.CashDecimal[3];
        // Values below 100 keep a fixed-point fraction for display; from 100 up, only the whole
        // part is kept.
        if (cost < 100)
        {
            updateShowText = BigDecimal.Parse(String.Format("{0:F}", double.Parse(cost.ToString())));
        }
        else
        {
            updateShowText = cost.GetWholePart();
        }
        // updateShowText keeps the shown value, and updateCost holds its BigInteger conversion,
        // which is stored and returned.
        updateCost = (BigInteger)updateShowText;
        return updateCost;
    }
    /// <summary>
    /// 提供产出
    /// </summary>
    /// <returns></returns>
    public BigInteger Profit()
    {
        // Each branch tests a half-open band from datalist[k].GRADE up to datalist[k+1].GRADE and
        // picks the k-th multiplier, so datalist needs at least 18 rows in ascending grade. A
        // level outside every band leaves times at its previous value.
        if (GameData.instance.itemCurrentLevel[3] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[2].GRADE)
        {
            // Each multiplier is the previous one times 2, 3, 3, 3, 6, 6, 6, 10, 20 and 30 in
            // turn, reaching 69984000 in band 10.
            times = 2;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[3].GRADE)
        {
            times = 6;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[4].GRADE)
        {
            times = 18;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[5].GRADE)
        {
            times = 54;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[6].GRADE)
        {
            times = 324;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[7].GRADE)
        {
            times = 1944;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[8].GRADE)
        {
            times = 11664;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[9].GRADE)
        {
            times = 116640;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[10].GRADE)
        {
            times = 2332800;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[11].GRADE)
        {
            times = 69984000;
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[12].GRADE)
        {
            // Multiplying the int literal by a BigInteger factor makes the whole product a
            // BigInteger, so the growing values cannot overflow int.
            times = 69984000 * BigInteger.Parse("60");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[13].GRADE)
        {
            times = 69984000 * BigInteger.Parse("60") * BigInteger.Parse("65");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[14].GRADE)
        {
            times = 69984000 * BigInteger.Parse("60") * BigInteger.Parse("65") * BigInteger.Parse("85");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[15].GRADE)
        {
            times = 69984000 * BigInteger.Parse("60") * BigInteger.Parse("65") * BigInteger.Parse("85") * BigInteger.Parse("200");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[16].GRADE)
        {
            times = 69984000 * BigInteger.Parse("60") * BigInteger.Parse("65") * BigInteger.Parse("85") * BigInteger.Parse("200") * BigInteger.Parse("700");
        }
        else if (GameData.instance.itemCurrentLevel[3] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[3] < datalist[17].GRADE)
        {
            times = 69984000 * BigInteger.Parse("60") * BigInteger.Parse("65") * BigInteger.Parse("85") * BigInteger.Parse("200") * BigInteger.Parse("700") * BigInteger.Parse("1800");
        }
        else if (GameData.instance.itemCurrentLevel[3] == datalist[17].GRADE)
        {
            times = 69984000 * BigInteger.Parse("60") * BigInteger.Parse("65") * BigInteger.Parse("85") * BigInteger.Parse("200") * BigInteger.Parse("700") * BigInteger.Parse("1800") * BigInteger.Parse("80000");
        }

        BigInteger itemTimes = times;
        // 500 at level 1 plus 70 for each further level, so level 10 gives 1130.
        BigDecimal baseProfit = 500 + 70 * (GameData.instance.itemCurrentLevel[3]-1);
        BigDecimal timesAD = GameData.instance.adTimes * 1d;
       
        // Adds one percent per point in epicTimes[18], so 25 points gives about 1.25.
        BigDecimal epicTimes = 1 + GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter counts from 1, so city 1 reads MapTimes[0].
        BigInteger mapTimes = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Example: with level 1 in the first band (times 1), adTimes 2, city multiplier 1 and no
        // epic points, the result is 1 × 500 × 2 × 1 × 1 = 1000.
        BigDecimal total = itemTimes * baseProfit * timesAD * mapTimes * epicTimes;
        // The whole part is written to the shared AreaProfit slot and also kept in profit.
        GameData.instance.AreaProfit[3] = total.GetWholePart();
        return profit = total.GetWholePart();
    }
    
    
    
    
    /// <summary>
    /// The initializer creates the list before Awake runs. TraversalData fills it, and Profit reads
    /// indexes 0 to 17.
    /// </summary>
    public List<Seafood> datalist = new List<Seafood>();
}
/// <summary>
/// 数据模型
/// </summary>
public class Seafood
{
    /// <summary>
    /// 编号
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// 等级
    /// </summary>
    public int GRADE { get; set; }
    /// <summary>
    /// 产出倍率
    /// </summary>
    public int TIMES { get; set; }
    /// <summary>
    /// 名称
    /// </summary>
    public string NAME { get; set; }
    
    /// <summary>
    /// 文字描述
    /// </summary>
    public string DESCRIPTION { get; set; }

    public Seafood(int _id,int _grade,int _times,string _name,string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
