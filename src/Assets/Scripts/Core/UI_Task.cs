/*
 * Drives a mission panel that steps the player through a fixed list of missions. Start loads the
 * mission table from StreamingAssets into TaskData, turns each row into a Task in datalist, then
 * shows the mission at index GameData.instance.completeCount. Progress comes from live game
 * counters through JudgementTaskNumber, and the target comes from the row's VALUE. Once progress
 * reaches the target, GetReward pays cash or diamonds, increments and saves completeCount, plays a
 * pooled reward effect and shows the next mission. The panel is closed and destroyed through
 * Close, or through StopEff after a reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;
using TMPro;
using LitJson;

public class UI_Task : MonoBehaviour
{

    public Text profitPerSecText;
    public Text profitText;
    public Text diamondText;
    public Button goToStore;
    public Button back;
    /// <summary>
    /// One Task per row of the mission table, in file order; an index into this list is the mission
    /// number held in GameData.instance.completeCount.
    /// </summary>
    public List<Task> datalist = new List<Task>();
    /// <summary>
    /// Pooled effect object spawned by GetMoneyEffect and hidden again by StopEff, so it must be
    /// set before StopEff runs.
    /// </summary>
    Transform scattersMoney;


    public Slider slider;
    public Text taskName;
    public Text taskDescription;
    public Text minText;
    public Text maxText;
    public Image rewardImage;
    public Image state;
    public Text rewardNum;
    public Button getReward;

    public Sprite imcompleteSprite;
    public int value;
    /// <summary>
    /// 1 pays cash and shows type1Img; any other value pays diamonds and shows type2Img.
    /// loadMissionData copies it from the current Task.
    /// </summary>
    public int rewardType;
    public Sprite completeSprite;
    public Sprite type1Img;
    public Sprite type2Img;
    public Sprite completeLogo;
    public Sprite imcompleteLogo;

    /// <summary>
    /// Parsed mission table; each element is read by the keys id, name, description, value, reward
    /// and rewardType.
    /// </summary>
    public JsonData TaskData; //任务表
    
    public GameObject task;

    public Transform ScattersMoney
    {
        get { return scattersMoney; }
        set { scattersMoney = value; }
    }
    /// <summary>
    /// While the new-city tutorial flag is 1 the panel closes itself every frame, so it cannot stay
    /// open during that tutorial.
    /// </summary>
    private void Update()
    {
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Close();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // StartCoroutine runs Init synchronously up to its first yield, and Init parses the table
        // before yielding, so TaskData is already filled when TraversaTaskData runs on the next
        // line.
        StartCoroutine(Init());
        TraversaTaskData();
        if (value.ToString() != null)
        {
            // value takes the target shown in maxText, which at this point still holds whatever
            // text the prefab had, since loadMissionData runs after this.
            value = int.Parse(maxText.text);
        }
        loadMissionData(GameData.instance.completeCount);
        // Runs the completion check once more, so the reward button and state icon match the
        // loaded mission.
        IsComplete();
    }

    IEnumerator Init()
    {
        string url = Application.streamingAssetsPath + "/GameData/mission.json";
        string jsonText = "";
        WWW www = new WWW(url);
        while (!www.isDone) ;
        jsonText = www.text;
        www.Dispose();
        TaskData = JsonMapper.ToObject(jsonText);
        yield return 0;
    }

    /// <summary>
    /// 遍历任务数据表
    /// </summary>
    public void TraversaTaskData()
    {
        // Appends to datalist without clearing it, so each call adds another full copy of the
        // table.
        for (int i = 0; i < TaskData.Count; i++)
        {
            datalist.Add(
                new Task((int)TaskData[i]["id"], TaskData[i]["name"].ToString(), TaskData[i]["description"].ToString(), (int)TaskData[i]["value"], (int)TaskData[i]["reward"], (int)TaskData[i]["rewardType"])
            );
        }
    }
    public void OnEnable()
    {
        // Shows the full-screen mask each time the panel is enabled; Close and GetMoneyEffect hide
        // it again.
        FullScreenMaskManager.Instance.Show(new Color(3f / 255f, 173f / 255f, 156f / 255f), Color.white);
    }

    /// <summary>
    /// 判断任务是否完成
    /// </summary>
    /// <returns></returns>
    public bool IsComplete()
    {
        // The task object stays hidden unless the check below passes.
        task.SetActive(false);
        // A mission counts as complete when missions remain and progress is at least the target;
        // with minText "12" and maxText "10" the button is enabled. Both texts must hold integers,
        // or int.Parse throws.
        if (GameData.instance.completeCount < datalist.Count && int.Parse(minText.text) >= int.Parse(maxText.text))
        {
            getReward.enabled = true;
            getReward.image.sprite = completeSprite;
            state.sprite = completeLogo;
            task.SetActive(true);
            return true;
        }
        // The disabled state: the button cannot be pressed and both images show their incomplete
        // sprites.
        getReward.enabled = false;
        getReward.image.sprite = imcompleteSprite;
        state.sprite = imcompleteLogo;
        return false;


    }




    //领取后的动效
    public void GetMoneyEffect()
    {

        if (rewardType == 1)
            ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersMoneyShow");       //物体池
        else
            ScattersMoney = VipCarManager.Instance.Spawnpool.Spawn("ScattersDiamondShow");       //物体池
        ScattersMoney.parent = MarketManager.Instance.EffectManager;
        ScattersMoney.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 0));
        ScattersMoney.eulerAngles = new Vector3(135, -45, 0);
        ScattersMoney.Find("ScattersMoney").GetComponent<ParticleSystem>().Play();
        // completeCount has already been incremented by GetReward, so index completeCount-1 is the
        // mission just rewarded; with completeCount 3 after the increment, the amount shown is
        // datalist[2].REWARD.
        string money = FormatChange.instance.NumberFormatChange(datalist[GameData.instance.completeCount-1].REWARD.ToString());
        ScattersMoney.Find("Money").GetComponent<TextMeshPro>().text = money;
        // Releases the UI slot and gives touch control back before the effect plays.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;


        FullScreenMaskManager.Instance.Hide();

        //特效消失
        Invoke("StopEff", 2);
    }

    /// <summary>
    /// 铜板特效结束后，销毁
    /// </summary>
    public void StopEff()
    {
        ScattersMoney.transform.gameObject.SetActive(false);
        Destroy(gameObject);
    }

    /// <summary>
    /// 判断获取的奖杯和钻石
    /// </summary>
    /// <param name="rewardType"></param>
    /// <returns></returns>
    public int RewardType(int rewardType)
    {
        // Returns its argument unchanged; the rewardType field is not read.
        return rewardType;
    }

    /// <summary>
    /// 获取奖杯
    /// </summary>
    public void GetReward()
    {
        // Checks progress again at press time, so a press while the mission is incomplete does
        // nothing.
        if (IsComplete())
        {
            if (rewardType == 1)
            {
                // The payout reads datalist[completeCount] before the increment below, which is
                // the mission on screen.
                GameData.instance.AddCash(datalist[GameData.instance.completeCount].REWARD);
            }
            else
            {
                GameData.instance.AddDiamond(datalist[GameData.instance.completeCount].REWARD);
            }
            Sound.Instance.PlayAudioByName("8");
            getReward.enabled = false;
            getReward.image.sprite = imcompleteSprite;
            state.sprite = imcompleteLogo;
            // Increment and save come before GetMoneyEffect and loadMissionData, which both depend
            // on the new count.
            GameData.instance.completeCount++;
            GameData.instance.WriteCompleteCount();

            GetMoneyEffect();
            loadMissionData(GameData.instance.completeCount);
            UI_MainMenu.Instance.OriginState();
            UI_MainMenu.Instance.CheckTaskComplete();
            // Only deactivates the panel; its destruction comes from StopEff two seconds later.
            gameObject.SetActive(false);
        }




    }

    /// <summary>
    /// 加载任务数据
    /// </summary>
    /// <param name="completeCount"></param>
    public void loadMissionData(int completeCount)
    {
        // Once every mission is done, the fields keep the last mission's values and nothing is
        // refreshed.
        if (GameData.instance.completeCount >= datalist.Count) //任务全部完成
        {
            return;
        }

        // The index is GameData.instance.completeCount. The slider range comes from the parsed
        // texts, so maxValue is the target and value is the current progress.
        minText.text = JudgementTaskNumber(GameData.instance.completeCount);
        taskName.text = datalist[GameData.instance.completeCount].NAME;
        taskDescription.text = datalist[GameData.instance.completeCount].DES;
        maxText.text = datalist[GameData.instance.completeCount].VALUE.ToString();
        slider.maxValue = int.Parse(maxText.text);
        slider.value = int.Parse(minText.text);
        rewardNum.text = datalist[GameData.instance.completeCount].REWARD.ToString();
        rewardType = datalist[GameData.instance.completeCount].REWARDTYPE;
        if (rewardType == 1)
        {
            rewardImage.sprite = type1Img;
        }
        else
        {
            rewardImage.sprite = type2Img;
        }
        // Refreshes the button state for the newly loaded mission.
        IsComplete();
    }

    /// <summary>
    /// 判断进度条的数值
    /// </summary>
    /// <param name="count"></param>
    /// <returns></returns>
    public string JudgementTaskNumber(int count)
    {
        // Maps each mission index to the game counter that measures its progress, and writes the
        // result into minText as well as returning it. Many cases report the larger of two paired
        // values; with itemCurrentLevel[0] = 3 and itemCurrentLevel1[0] = 5, mission 0 reports
        // "5". Indices above 37 return null.
        switch (GameData.instance.completeCount)
        {
            case 0:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0] ? GameData.instance.itemCurrentLevel[0].ToString() : (GameData.instance.itemCurrentLevel1[0]).ToString();

            case 1:

                return minText.text = GameData.instance.AreaServerdNum[0].ToString();

            case 2:

                return minText.text = GameData.instance.TrackNum.ToString();
            case 3:
                return minText.text = ParkingData.parkingData.currentGrade > GameData.instance.parkingGrade ? ParkingData.parkingData.currentGrade.ToString() : (GameData.instance.parkingGrade).ToString();
            case 4:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();

            case 5:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0] ? GameData.instance.itemCurrentLevel[0].ToString() : (GameData.instance.itemCurrentLevel1[0]).ToString();

            case 6:
                return minText.text = GameData.instance.itemCurrentLevel[1] > GameData.instance.itemCurrentLevel1[1] ? GameData.instance.itemCurrentLevel[1].ToString() : (GameData.instance.itemCurrentLevel1[1]).ToString();

            case 7:
                return minText.text = ParkingData.parkingData.currentGrade > GameData.instance.parkingGrade ? ParkingData.parkingData.currentGrade.ToString() : (GameData.instance.parkingGrade).ToString();

            case 8:
                // Mission 8 counts customers of the shop at ShopList[1]; missions 10, 20 and 29
                // use ShopList entries 0, 3 and 8 in the same way.
                return minText.text = (MarketManager.Instance.ShopList[1].GetComponent<Shop>().GetShopCustomerNum()).ToString();

            case 9:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0] ? GameData.instance.itemCurrentLevel[0].ToString() : (GameData.instance.itemCurrentLevel1[0]).ToString();

            case 10:
                return minText.text = (MarketManager.Instance.ShopList[0].GetComponent<Shop>().GetShopCustomerNum()).ToString();
                
            case 11:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();

            case 12:
                return minText.text = GameData.instance.TrackNum.ToString();
            case 13:
                return minText.text = ParkingData.parkingData.currentGrade > GameData.instance.parkingGrade ? ParkingData.parkingData.currentGrade.ToString() : (GameData.instance.parkingGrade).ToString();
            case 14:
                return minText.text = GameData.instance.itemCurrentLevel[2] > GameData.instance.itemCurrentLevel1[2] ? GameData.instance.itemCurrentLevel[2].ToString() : (GameData.instance.itemCurrentLevel1[2]).ToString();

            case 15:
                return minText.text = GameData.instance.itemCurrentLevel[1] > GameData.instance.itemCurrentLevel1[1] ? GameData.instance.itemCurrentLevel[1].ToString() : (GameData.instance.itemCurrentLevel1[1]).ToString();

            case 16:
                return minText.text = GameData.instance.itemCurrentLevel[0] > GameData.instance.itemCurrentLevel1[0] ? GameData.instance.itemCurrentLevel[0].ToString() : (GameData.instance.itemCurrentLevel1[0]).ToString();

            case 17:

                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();

            case 18:
                return minText.text = GameData.instance.CityCounter.ToString();

            case 19:
                return minText.text = GameData.instance.itemCurrentLevel[3] > GameData.instance.itemCurrentLevel1[3] ? GameData.instance.itemCurrentLevel[3].ToString() : (GameData.instance.itemCurrentLevel1[3]).ToString();

            case 20:
                return minText.text = (MarketManager.Instance.ShopList[3].GetComponent<Shop>().GetShopCustomerNum()).ToString();

            case 21:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();

            case 22:
                return minText.text = GameData.instance.AreaServerdNum[0].ToString();
            case 23:
                return minText.text = GameData.instance.AreaServerdNum[7].ToString();
            case 24:
                return minText.text = GameData.instance.TrackNum.ToString();
            case 25:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();
            case 26:
                return minText.text = GameData.instance.CityCounter.ToString();

            case 27:
                return minText.text = GameData.instance.itemCurrentLevel[6] > GameData.instance.itemCurrentLevel1[6] ? GameData.instance.itemCurrentLevel[6].ToString() : (GameData.instance.itemCurrentLevel1[6]).ToString();


            case 28:
                return minText.text = GameData.instance.itemCurrentLevel[5] > GameData.instance.itemCurrentLevel1[5] ? GameData.instance.itemCurrentLevel[5].ToString() : (GameData.instance.itemCurrentLevel1[5]).ToString();


            case 29:
                return minText.text = (MarketManager.Instance.ShopList[8].GetComponent<Shop>().GetShopCustomerNum()).ToString();

            case 30:
                return minText.text = GameData.instance.itemCurrentLevel[1] > GameData.instance.itemCurrentLevel1[1] ? GameData.instance.itemCurrentLevel[1].ToString() : (GameData.instance.itemCurrentLevel1[1]).ToString();

            case 31:
                return minText.text = GameData.instance.CityCounter.ToString();
            case 32:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();
            case 33:
                return minText.text = GameData.instance.itemCurrentLevel[7] > GameData.instance.itemCurrentLevel1[7] ? GameData.instance.itemCurrentLevel[7].ToString() : (GameData.instance.itemCurrentLevel1[7]).ToString();
            case 34:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();

            case 35:
                return minText.text = GameData.instance.itemCurrentLevel[8] > GameData.instance.itemCurrentLevel1[8] ? GameData.instance.itemCurrentLevel[8].ToString() : (GameData.instance.itemCurrentLevel1[8]).ToString();
            case 36:
                return minText.text = GameData.instance.CityCounter.ToString();

            case 37:
                return minText.text = GameData.instance.CounterNum > GameData.instance.CounterNum1 ? GameData.instance.CounterNum.ToString() : (GameData.instance.CounterNum1).ToString();

            default:
                break;
        }

        return null;
    }

    /// <summary>
    /// 切换到商店
    /// </summary>
    public void GoToStore()
    {

        // Releases the UI slot and touch control like Close, but does not hide the mask or destroy
        // the panel.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void Close()
    {
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        Sound.Instance.PlayAudioByName("10");
        // Lets the main menu re-check task completion before the panel is destroyed.
        UI_MainMenu.Instance.CheckTaskComplete();
        Destroy(gameObject);
    }

}

/// <summary>
/// Holds one mission row. VALUE is the progress target shown in maxText. REWARD is the amount paid,
/// and REWARDTYPE chooses cash (1) or diamonds (anything else).
/// </summary>
public class Task
{
    public int ID
    {
        get;
        set;
    }
    public string NAME
    {
        get;
        set;
    }
    public string DES
    {
        get;
        set;
    }
    public int VALUE
    {
        get;
        set;
    }
    public int REWARD
    {
        get;
        set;
    }
    public int REWARDTYPE
    {
        get;
        set;
    }
    public Task(int _id, string _name, string _des, int _value, int _reward,int _rewardType)
    {
        ID = _id;
        NAME = _name;
        DES = _des;
        VALUE = _value;
        REWARD = _reward;
        REWARDTYPE = _rewardType;
    }
}
