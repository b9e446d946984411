/*
 * Loads the area table from data.json under StreamingAssets and copies each row into an Area
 * object held in datalist. Start calls Init before TraversalData: the coroutine runs synchronously
 * to its first yield and blocks until the file is read, so AreaDataJ is already parsed when the
 * loop starts. Awake publishes the instance through the static areaData property.
 */
using System.Collections;
using System.Collections.Generic;
using LitJson;

using UnityEngine;

public class AreaData : MonoBehaviour
{
    public static AreaData areaData1;
    public static AreaData areaData
    {
        get { return areaData1; }
        set { areaData1 = value; }
    }

    public JsonData AreaDataJ;

    public List<Area> datalist = new List<Area>();

    private void Awake()
    {
        areaData = this;
    }

    void Start()
    {
        StartCoroutine(Init());
        TraversalData();
    }

    IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/data.json";
        string jsonStr = "";
        WWW www = new WWW(path);
        while (!www.isDone) { }
        jsonStr = www.text;
        www.Dispose();
        AreaDataJ = JsonMapper.ToObject(jsonStr);
        yield return 0;
    }

    /// <summary>
    /// 此方法用于遍历data.json，用来把里面的数据存储datalist当中
    /// </summary>
    public void TraversalData()
    {
        // Each row needs integer id and floorPrice fields plus title, name and description. Rows
        // are appended, so a second call duplicates the list.
        for (int i = 0; i < AreaDataJ.Count; i++)
        {
            datalist.Add(new Area((int)AreaDataJ[i]["id"],
                                                          AreaDataJ[i]["title"].ToString(),
                                                         (int)AreaDataJ[i]["floorPrice"],
                                                          AreaDataJ[i]["name"].ToString(),
                                                          AreaDataJ[i]["description"].ToString()));
        }
    }

    void Update()
    {

    }
}

/// <summary>
/// jsonData封装出的数据对象
/// </summary>
public class Area
{
    public int ID { get; set; }
    public string Title { get; set; }
    /// <summary>
    /// Filled through an int cast, so the JSON value must be stored as an integer.
    /// </summary>
    public int FloorPrice { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }
    public Area(int _id, string _title, int _floorPrice, string _name, string _description)
    {
        ID = _id;
        Title = _title;
        FloorPrice = _floorPrice;
        this.NAME = _name;
        this.DESCRIPTION = _description;
    }
}
