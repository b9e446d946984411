/*
 * Loads vehicle.json from StreamingAssets, turns each entry into a Vehicle record and registers
 * slot 10 with GameData, then computes that slot's upgrade cost and income from values shared in
 * GameData. Awake publishes the instance through the static vehicleData property, and Start loads
 * and converts the JSON before datalist is read. UpdateCost reads CashDecimal[10]. Profit maps
 * itemCurrentLevel[10] to a band multiplier and scales a level-based base income by city, ad and
 * epic multipliers. It writes the whole part of the result to AreaProfit[10] and also returns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using CognitioConsulting.Numerics;
using LitJson;
using UnityEngine;

public class VehicleData:MonoBehaviour
{
    public static VehicleData vehicleData1;
    public JsonData VehicleDataJ;
    public BigInteger updateCost;
    public int currentGrade;

    public int mapTimes = 1;


    public BigInteger times;
    public BigInteger profit;

    public int adTimes;
    public BigDecimal updateShowText;
    public static VehicleData vehicleData
    {
        get { return vehicleData1; }
        set { vehicleData1 = value; }
    }
    private void Awake()
    {
        vehicleData = this;
    }
    void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init has parsed the file by
        // then, so VehicleDataJ is set when TraversalData runs.
        StartCoroutine(Init());
        TraversalData();

        // 10 is this object's index into GameData's per-item arrays, matching the index used by
        // UpdateCost and Profit.
        GameData.Instance.InitBaseCost(10);
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/vehicle.json";
        string dataStr = "";
        WWW www = new WWW(path);
        while (!www.isDone) { }
            dataStr = www.text;
            www.Dispose();
            VehicleDataJ = JsonMapper.ToObject(dataStr);
        yield return 0;
    }
    

    //对json数据进行遍历
    public void TraversalData()
    {
        for (int i = 0; i < VehicleDataJ.Count; i++)
        {
            // Rows are appended in file order, so datalist[i] is the i-th JSON entry.
            datalist.Add(new Vehicle((int)VehicleDataJ[i]["id"],
                                     (int)VehicleDataJ[i]["grade"],
                                     (int)VehicleDataJ[i]["times"],
                                     VehicleDataJ[i]["name"].ToString(),
                                     VehicleDataJ[i]["description"].ToString()));
        }
    }
    /// <summary>
    /// 升级花费
    /// </summary>
    /// <returns></returns>
    public BigInteger UpdateCost()
    {
        BigDecimal cost = GameData.Instance.CashDecimal[10];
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
        if (GameData.instance.itemCurrentLevel[10] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[1].GRADE)
        {
            times = 1;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[2].GRADE)
        {
            // Each multiplier is the previous one times 5, 5, 6, 6, 8, 14, 18, 26 and 30 in turn,
            // reaching 1415232000 in band 9, which still fits in an int.
            times = 5;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[3].GRADE)
        {
            times = 25;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[4].GRADE)
        {
            times = 150;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[5].GRADE)
        {
            times = 900;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[6].GRADE)
        {
            times = 7200;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[7].GRADE)
        {
            times = 100800;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[8].GRADE)
        {
            times = 1814400;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[9].GRADE)
        {
            times = 47174400;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[10].GRADE)
        {
            times = 1415232000;
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[11].GRADE)
        {
            // Multiplying the int literal by a BigInteger factor makes the whole product a
            // BigInteger, so the larger bands cannot overflow int.
            times = 1415232000 * BigInteger.Parse("40");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[12].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[13].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[14].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[15].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[16].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80") * BigInteger.Parse("150");
        }
        else if (GameData.instance.itemCurrentLevel[10] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[10] < datalist[17].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80") * BigInteger.Parse("150") * BigInteger.Parse("250");
        }
        else if (GameData.instance.itemCurrentLevel[10] == datalist[17].GRADE)
        {
            times = 1415232000 * BigInteger.Parse("40") * BigInteger.Parse("45") * BigInteger.Parse("50") * BigInteger.Parse("75") * BigInteger.Parse("80") * BigInteger.Parse("150") * BigInteger.Parse("250") * BigInteger.Parse("2000");
        }
        // These values are parsed from strings because 8 × 10^29 and 1.2 × 10^30 are far beyond
        // the range of long.
        BigInteger startProfit = BigInteger.Parse("800000000000000000000000000000");
        BigInteger stepProfit = BigInteger.Parse("1200000000000000000000000000000");
        // Level 1 gives 8 × 10^29, level 2 gives 2.0 × 10^30 and level 3 gives 3.2 × 10^30.
        BigInteger profitCost = startProfit + stepProfit * (GameData.instance.itemCurrentLevel[10] - 1);
        BigInteger itemTimes = times; 
        BigDecimal timesAD = GameData.instance.adTimes * 1d;
        // Adds one percent per point in epicTimes[18], so 25 points gives about 1.25.
        BigDecimal epicTimes = 1 + GameData.instance.epicTimes[18] * 0.01f;
        // CityCounter counts from 1, so city 1 reads MapTimes[0].
        BigInteger mapTimes = GameData.instance.MapTimes[GameData.instance.CityCounter - 1];
        // Example: with level 1 in the first band (times 1), city multiplier 1, adTimes 1 and no
        // epic points, the total is 8 × 10^29.
        BigDecimal total = profitCost*mapTimes*itemTimes* timesAD *epicTimes ;
        // The whole part is written to the shared AreaProfit slot and also kept in profit.
        GameData.instance.AreaProfit[10] = total.GetWholePart();
        return 
           profit= total.GetWholePart();
    }
    /// <summary>
    /// The initializer creates the list before Awake runs. TraversalData fills it, and Profit reads
    /// indexes 0 to 17.
    /// </summary>
    public List<Vehicle> datalist = new List<Vehicle>();
}
/// <summary>
/// 数据模型
/// </summary>
public class Vehicle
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

    public Vehicle(int _id,int _grade,int _times,string _name,string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
