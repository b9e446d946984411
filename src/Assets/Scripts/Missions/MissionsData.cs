/*
 * Loads mission definitions from mission.json under the streaming assets folder and turns each
 * JSON entry into a Missions record in datalist. Start runs the Init coroutine, which reads the
 * whole file and parses it into MissionJsonData. Then TraversalData walks that array, so the two
 * calls must stay in this order. Missions holds the six values of one entry.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
/// <summary>
/// 任务数据类
/// </summary>
[System.Serializable]
public class MissionsData : MonoBehaviour
{
    public static MissionsData missionsData1;

    public static MissionsData missionsData
    {
        get
        {
            return missionsData1;
        }
        set
        {
            missionsData1 = value;
        }
    }

    public JsonData MissionJsonData;

    // 任务
    public List<Missions> datalist = new List<Missions>();

    //加载json数据
    private void Start()
    {
        // StartCoroutine runs Init at once up to its first yield, and Init spins until the file is
        // read before it yields, so MissionJsonData is filled by the time the next line runs.
        StartCoroutine(Init());

        TraversalData();
    }

    // 加载全部数据
    private IEnumerator Init()
    {
        string path = Application.streamingAssetsPath + "/GameData/mission.json";
        string everything = "";
        WWW www = new WWW(path);
        while (!www.isDone)
        {

        }
        everything = www.text;
        www.Dispose();
        MissionJsonData = JsonMapper.ToObject(everything);
        yield return 0;
    }

    public void TraversalData()
    {
        // Each element is read by the keys id, name, description, value, reward and rewardType,
        // and the four numeric ones are cast to int.
        for (int i = 0; i < MissionJsonData.Count; i++)
        {
            datalist.Add(new Missions((int)MissionJsonData[i]["id"],
                MissionJsonData[i]["name"].ToString(), MissionJsonData[i]["description"].ToString(),
                (int)MissionJsonData[i]["value"], (int)MissionJsonData[i]["reward"],
                (int)MissionJsonData[i]["rewardType"]));
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

}

public class Missions
{
    /// <summary>
    /// id
    /// </summary>
    public int ID { get; set; }

    /// <summary>
    /// 名称
    /// </summary>
    public string NAME { get; set; }

    /// <summary>
    /// 描述
    /// </summary>
    public string DESCRIPTION { get; set; }
    /// <summary>
    /// 数值
    /// </summary>
    public int VALUE { get; set; }
    /// <summary>
    /// 奖励
    /// </summary>
    public int REWARD { get; set; }
    /// <summary>
    /// 奖励类型  
    /// </summary>
    public int REWARDTYPE { get; set; }

    /// <summary>
    /// Copies the six values unchanged, in the same order as the JSON keys read by TraversalData.
    /// </summary>
    public Missions(int _id, string _name, string _description, int _value, int _reward, int _rewardType)
    {
        ID = _id;
        NAME = _name;
        DESCRIPTION = _description;
        VALUE = _value;
        REWARD = _reward;
        REWARDTYPE = _rewardType;
    }
}
