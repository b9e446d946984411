/*
 * Loads telephone.json from StreamingAssets, turns each entry into a Telephone record and
 * registers slot 8 with GameData, then computes that slot's upgrade cost and income from values
 * shared in GameData. Awake publishes the instance through the static telephoneData property, and
 * Start loads and converts the JSON before datalist is read. UpdateCost reads CashDecimal[8].
 * Profit maps itemCurrentLevel[8] to a multiplier through the grade bands in datalist and scales a
 * level-based base income by ad, city and epic multipliers. It writes the whole part of the result
 * to AreaProfit[8] and also returns it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using CognitioConsulting.Numerics;
using LitJson;
using UnityEngine;

public class TelephoneData:MonoBehaviour
{
    public static TelephoneData telephoneData1;
    public JsonData TelephoneDataJ;
    public BigInteger updateCost;
    public int currentGrade;

    public BigInteger mapTimes=1;


    public BigInteger times;
    public BigInteger profit;

    public int adTimes;
    public BigDecimal updateShowText;


    public static TelephoneData telephoneData
    {
        get { return telephoneData1; }
        set { telephoneData1 = value; }
    }
    private void Awake()
    {
        telephoneData = this;
    }
    void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init has parsed the file by
        // then, so TelephoneDataJ is set when TraversalData runs.
        StartCoroutine(Init());
        TraversalData();

        // 8 is this object's index into GameData's per-item arrays, matching the index used by
        // UpdateCost and Profit.
        GameData.Instance.InitBaseCost(8);
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/telephone.json";
       
        string dataStr = "";
        WWW www = new WWW(path);
        // Spins until the read finishes, so the text is complete before it is parsed and before
        // the coroutine first yields.
        while (!www.isDone) { }
        
            dataStr = www.text;
            www.Dispose();
            TelephoneDataJ = JsonMapper.ToObject(dataStr);
        yield return 0;
    }
    private void Update()
    {
        //采用动态计算产出，在数据模块计算

        

    }

    //对json数据进行遍历
    public void TraversalData()
    {
        for (int i = 0; i < TelephoneDataJ.Count; i++)
        {
            // Rows are appended in file order, so datalist[i] is the i-th JSON entry.
            datalist.Add(new Telephone((int)TelephoneDataJ[i]["id"],
                                     (int)TelephoneDataJ[i]["grade"],
                                     (int)TelephoneDataJ[i]["times"],
                                     TelephoneDataJ[i]["name"].ToString(),
                                     TelephoneDataJ[i]["description"].ToString()));
        }       
    }
    /// <summary>
    /// 升级花费
    /// </summary>
    /// <returns></returns>
    public BigInteger UpdateCost()
    {
        BigDecimal cost = GameData.Instance.CashDecimal[8];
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
        
            // Each branch tests a half-open band from datalist[k].GRADE up to datalist[k+1].GRADE
            // and picks the k-th multiplier, so datalist needs at least 18 rows in ascending
            // grade. A level outside every band leaves times at its previous value.
            if (GameData.instance.itemCurrentLevel[8] >= datalist[0].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[1].GRADE)
            {
                times = 1;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[1].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[2].GRADE)
            {
                // Each multiplier is the previous one times 5, 5, 6, 7, 6, 9, 16, 30 and 40 in
                // turn, reaching 1088640000 in band 9, which still fits in an int.
                times = 5;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[2].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[3].GRADE)
            {
                times = 25;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[3].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[4].GRADE)
            {
                times = 150;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[4].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[5].GRADE)
            {
                times = 1050;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[5].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[6].GRADE)
            {
                times = 6300;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[6].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[7].GRADE)
            {
                times = 56700;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[7].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[8].GRADE)
            {
                times = 907200;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[8].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[9].GRADE)
            {
                times = 27216000;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[9].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[10].GRADE)
            {
                times = 1088640000;
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[10].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[11].GRADE)
            {
                // Multiplying the int literal by a BigInteger factor makes the whole product a
                // BigInteger, so the larger bands cannot overflow int.
                times = 1088640000 * BigInteger.Parse("50");
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[11].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[12].GRADE)
            {
                times = 1088640000 * BigInteger.Parse("50")* BigInteger.Parse("60");
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[12].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[13].GRADE)
            {
                times = 1088640000 * BigInteger.Parse("50") * BigInteger.Parse("60") * BigInteger.Parse("75");
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[13].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[14].GRADE)
            {
                times = 1088640000 * BigInteger.Parse("50") * BigInteger.Parse("60") * BigInteger.Parse("75") * BigInteger.Parse("100");
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[14].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[15].GRADE)
            {
                times = 1088640000 * BigInteger.Parse("50") * BigInteger.Parse("60") * BigInteger.Parse("75") * BigInteger.Parse("100") * BigInteger.Parse("125");
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[15].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[16].GRADE)
            {
                times = 1088640000 * BigInteger.Parse("50") * BigInteger.Parse("60") * BigInteger.Parse("75") * BigInteger.Parse("100") * BigInteger.Parse("125") * BigInteger.Parse("180");
            }
            else if (GameData.instance.itemCurrentLevel[8] >= datalist[16].GRADE && GameData.instance.itemCurrentLevel[8] < datalist[17].GRADE)
            {
                times = 1088640000 * BigInteger.Parse("50") * BigInteger.Parse("60") * BigInteger.Parse("75") * BigInteger.Parse("100") * BigInteger.Parse("125") * BigInteger.Parse("180") * BigInteger.Parse("240");
            }
            else if (GameData.instance.itemCurrentLevel[8] == datalist[17].GRADE)
            {
                times = 1088640000 * BigInteger.Parse("50") * BigInteger.Parse("60") * BigInteger.Parse("75") * BigInteger.Parse("100") * BigInteger.Parse("125") * BigInteger.Parse("180") * BigInteger.Parse("240") * BigInteger.Parse("6500");
            }
       
        // These values are parsed from strings because 2.5 × 10^20 is beyond the range of long.
        BigInteger startProfit = BigInteger.Parse("250000000000000000000");
        BigInteger stepProfit = BigInteger.Parse("250000000000000000000");
        BigInteger itemTimes = times;
        BigDecimal timesAD = GameData.instance.adTimes * 1d;
        // Start and step are equal, so this is 2.5 × 10^20 × level; level 3 gives 7.5 × 10^20.
        BigInteger profitCost = startProfit + stepProfit * (GameData.instance.itemCurrentLevel[8] - 1);
        // CityCounter counts from 1, so city 1 reads MapTimes[0].
        BigInteger mapTimes = GameData.instance.MapTimes[GameData.instance.CityCounter-1];
        // Adds one percent per point in epicTimes[18], so 25 points gives about 1.25.
        BigDecimal epicTimes = 1+GameData.instance.epicTimes[18] * 0.01f;
        // Example: with level 1 in the first band (times 1), adTimes 1, city multiplier 1 and no
        // epic points, the total is 2.5 × 10^20.
        BigDecimal total = profitCost * mapTimes*itemTimes * timesAD * epicTimes;
        // The whole part is written to the shared AreaProfit slot and also kept in profit.
        GameData.instance.AreaProfit[8] = total.GetWholePart();
        return profit=  total.GetWholePart();
    }
    
    
    
    
    /// <summary>
    /// The initializer creates the list before Awake runs. TraversalData fills it, and Profit reads
    /// indexes 0 to 17.
    /// </summary>
    public List<Telephone> datalist = new List<Telephone>();
}
/// <summary>
/// 数据模型
/// </summary>
public class Telephone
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

    public Telephone(int _id,int _grade,int _times,string _name,string _description)
    {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
