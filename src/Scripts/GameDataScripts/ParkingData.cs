/*
 * Loads parking grade rows from parkingSpace.json in StreamingAssets into Parking records and a
 * parallel cost array, then derives space counts, usage and lane upgrade values from the grade
 * fields. Awake publishes the instance through the static parkingData property, and Start loads,
 * converts and copies the data before refreshing spaceNum. getUseNum and getShowUseNum read
 * spaceNum as ShowSpaceNum() last wrote it, so call that first to get current counts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using LitJson;
using UnityEngine;

public class ParkingData:MonoBehaviour
{
    private static ParkingData parkingData1;

    [HideInInspector]
    public int currentGrade = 1;
    [HideInInspector]
    public int currentAdGrade = 1;
    [HideInInspector]
    public int spaceNum;
    [HideInInspector]
    public BigInteger[] cost;

    [HideInInspector]
    public List<Parking> datalist = new List<Parking>();
    public static ParkingData parkingData
    {
        get { return parkingData1; }
        set { parkingData1 = value; }
    }
    [HideInInspector]
    public int remainNum;
    public int remainNumShow;
    [HideInInspector]
    public int useNum;
    //列更新花费系数
    [HideInInspector]
    public BigInteger updateCost;

    [HideInInspector]
    public float laneNum;
    private JsonData parkingDataJ;
    private void Awake()
    {
        parkingData = this;
        // cost stays null until Start fills it.
        cost = null;
    }
    
    void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init reads and parses the
        // whole file before yielding, so parkingDataJ is ready when TraversalData runs.
        StartCoroutine(Init());
        TraversalData();

        // One entry per JSON row, taken from datalist by index, so datalist must hold only these
        // rows.
        cost = new BigInteger[parkingDataJ.Count];
        for (int i = 0; i < parkingDataJ.Count; i++)
        {
            cost[i] = datalist[i].Cost;
        }

        ShowSpaceNum();
    }
    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/parkingSpace.json";
        string dataStr = "";
        WWW www = new WWW(path);
        while (!www.isDone) { }
        
        dataStr = www.text;
        www.Dispose();
        parkingDataJ = JsonMapper.ToObject(dataStr);
        yield return 0;
    }
    //对json数据进行遍历
    void TraversalData()
    {
        for (int i = 0; i < parkingDataJ.Count; i++)
        {
            datalist.Add(new Parking((int)parkingDataJ[i]["grade"], BigInteger.Parse(parkingDataJ[i]["cost"].ToString())));
        }
    }
    //显示停车位剩余数目
    public int ShowSpaceNum()
    {
        // Six spaces per grade through grade 8, then one grade behind: grade 8 and grade 9 both
        // give 48, and grade 10 gives 54.
        if (currentGrade <= 8)
        {
            spaceNum = currentGrade * 6;
        }
        else
        {
            spaceNum = (currentGrade - 1) * 6;
        }

        return spaceNum;
    }

    /// <summary>
    /// 传参，返回可用数
    /// </summary>
    /// <returns></returns>
    public int ShowSpaceNum(int currentGrade)
    {
        int spaceNum;
        if (currentGrade <= 8)
        {
            spaceNum = currentGrade * 6;
        }
        else
        {
            spaceNum = (currentGrade - 1) * 6;
        }
        return spaceNum;
    }
    /// <summary>
    /// 升级列花费
    /// </summary>
    /// <returns></returns>
    public BigInteger LaneUpdateCost()
    {
        // 2 to the power currentAdGrade + 1: ad grade 1 costs 4 and ad grade 3 costs 16.
        updateCost = BigInteger.Pow(2, currentAdGrade + 1);
        return updateCost;
    }
    /// <summary>
    /// 列数
    /// </summary>
    /// <returns></returns>
    public float LaneNum()
    {
        // 8 plus 0.8 for each ad grade above 1, so ad grade 6 gives 12.
        laneNum = 0.8f * (currentAdGrade - 1) + 8;
        return laneNum;
    }

    /// <summary>
    /// 是否够用
    /// </summary>
    /// <returns></returns>
    public bool isFull()
    {
        // ShowSpaceNum refreshes spaceNum before getUseNum reads it, so this is true exactly when
        // remainNum is 0.
        return ShowSpaceNum() == getUseNum();
    }

    /// <summary>
    /// 第一种方法计算停车位使用量
    /// </summary>
    /// <returns></returns>
    public int getUseNum()
    {
        return spaceNum - remainNum;
    }
    /// <summary>
    /// 第二种方法计算停车位使用量，精确
    /// </summary>
    /// <returns></returns>
    public int getShowUseNum()
    {
        return spaceNum - remainNumShow;
    }
}
/// <summary>
/// 数据模型
/// </summary>
public class Parking
{
    /// <summary>
    /// 等级
    /// </summary>
    public int Grade { get; set; }
    /// <summary>
    /// 花费
    /// </summary>
    public BigInteger Cost { get; set; }

    public Parking(int _grade, BigInteger _cost)
    {
        Grade = _grade;
        Cost = _cost;
        
    }
}
