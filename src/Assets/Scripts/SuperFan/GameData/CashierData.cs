/*
 * Loads the cashier table from cashier.json under StreamingAssets and copies each row into a
 * Cashier object in datalist; it computes nothing from the rows. Start calls Init first: the
 * coroutine runs synchronously to its first yield and blocks until the file is read, so
 * CashierDataJ is parsed when TraversalData walks it. Awake publishes the instance through the
 * static cashierData property.
 */
using System.Collections;
using System.Collections.Generic;
using System.Numerics;
using LitJson;
using UnityEngine;

public class CashierData : MonoBehaviour
{
    public static CashierData cashierData1;
    public static CashierData cashierData
    {
        get { return cashierData1; }
        set { cashierData1 = value; }
    }

    public JsonData CashierDataJ;
    public List<Cashier> datalist = new List<Cashier>();

    void Awake()
    {
        cashierData = this;
    }

    void Start()
    {
        StartCoroutine(Init());
        TraversalData();
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/cashier.json";
        string jsonStr = "";
        WWW www = new WWW(path);
        while (!www.isDone) { }
        jsonStr = www.text;
        www.Dispose();
        CashierDataJ = JsonMapper.ToObject(jsonStr);
        yield return 0;
    }

    /// <summary>
    /// 此方法用于遍历cashier.json，用来把里面的数据存储List当中
    /// </summary>
    public void TraversalData()
    {
        for (int i = 0; i < CashierDataJ.Count; i++)
        {
            // cost is read through its string form and passed to BigInteger.Parse, so values
            // beyond long range are kept intact. id, grade and customersFloor must be JSON
            // integers for the int casts.
            datalist.Add(new Cashier((int)CashierDataJ[i]["id"],
                                                          CashierDataJ[i]["condition"].ToString(),
                                                          BigInteger.Parse(CashierDataJ[i]["cost"].ToString()),
                                                          (int)CashierDataJ[i]["grade"],
                                                          (int)CashierDataJ[i]["customersFloor"]));
        }
    }


    void Update()
    {

    }
}

/// <summary>
/// jsonData封装出的数据对象
/// </summary>
public class Cashier
{
    public int ID { get; set; }
    public string CONDITION { get; set; }
    /// <summary>
    /// Held as BigInteger so that costs read from cashier.json are not limited to a fixed-size
    /// integer range.
    /// </summary>
    public BigInteger COST { get; set; }
    public int GRADE { get; set; }
    public int CUSTOMERFLOOR { get; set; }

    public Cashier(int _id, string _condition, BigInteger _cost,int _grade , int _customersFloor)
    {
        this.ID = _id;
        this.CONDITION = _condition;
        this.COST = _cost;
        this.GRADE = _grade;
        this.CUSTOMERFLOOR = _customersFloor;
    }
}
