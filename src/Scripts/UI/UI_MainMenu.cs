/*
 * Runs the main menu screen: its buttons ask UICalledManager to open other screens by writing a
 * screen id into OpenUIID, but only at allowed tutorial statuses and only when OpenUIID is -1. An
 * ad cooldown in seconds is kept in the public time field. Start derives it from GameData, and the
 * TimeCountDown coroutine lowers it once a second and persists it; adTimes is set to 1 when the
 * cooldown reaches zero. Four event buttons are shown by CheckEvent1 to CheckEvent4 on repeating
 * Invoke schedules and hidden again 60 seconds later; a tap routes through CheckEvent(id). Update
 * ticks two small on-screen countdowns, while CheckTaskComplete and CheckNewCityInfo switch
 * complete and incomplete markers on the task and new-city buttons. Awake has to run first,
 * because it sets the singleton and finds the objects the other methods use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UI_MainMenu : MonoBehaviour
{
    public string iEnumerator = "TimeCountDown";
    #region 指向
    /// <summary>
    /// Set in Awake, so other scripts reach the live menu through Instance; if a second menu wakes,
    /// it replaces the first.
    /// </summary>
    private static UI_MainMenu instance;
    public Button GoToStore;
    public Button BuyEpicUpdate;
    public Button NewCity;                  //空白选项卡
    public Button Stastistics;              //统计
    public Button Task;                     //任务
    public Button Manager;                  //经理
    public Button Settings;                 //设置
    public Button WatchVideo;               //看广告
    bool startEvent1;                        //事件状态
    bool startEvent2;                       //事件状态
    bool startEvent3;                       //事件状态
    Text text;
    public Button BusEvent;
    Transform busTransform;
    public Button ExpressCheckoutEvent;                   //经理事件一
    Transform expressCheckoutTransform;
    public Button FastTrackCashierEvent;
    Transform fastTrackCashierTransform;                  //经理事件二
    public Button AdvertisementEvent;                     //广告事件
    int NoCheckNum1;                                       //不触发计数器1
    int NoCheckNum2;
    int NoCheckNum3;

    //UI_Event   右下角
    public GameObject expressCheckoutTimeGo;
    public Text expressCheckoutTimeText;
    /// <summary>
    /// Seconds left on the express checkout countdown. SetExpressCheckOutGoA sets it to 120, Update
    /// lowers it, and AllClear sets it to zero.
    /// </summary>
    float expressCheckoutTimeFloat;
    public GameObject fastTrackCashierTimeGo;
    public Text fastTrackCashierTimeText;
    /// <summary>
    /// Seconds left on the fast track countdown. SetFastTrackCashierGoA sets it to 60, Update
    /// lowers it, and AllClear sets it to zero.
    /// </summary>
    float fastTrackCashierTimeFloat;
    bool teachIsOver;                                     //教学是否完成

    public GameObject ExpressCheckoutTimeGo
    {
        get
        {
            return expressCheckoutTimeGo;
        }

        set
        {
            expressCheckoutTimeGo = value;
        }
    }
    public Text ExpressCheckoutTimeText
    {
        get
        {
            return expressCheckoutTimeText;
        }

        set
        {
            expressCheckoutTimeText = value;
        }
    }
    public GameObject FastTrackCashierTimeGo
    {
        get
        {
            return fastTrackCashierTimeGo;
        }

        set
        {
            fastTrackCashierTimeGo = value;
        }
    }
    public Text FastTrackCashierTimeText
    {
        get
        {
            return fastTrackCashierTimeText;
        }

        set
        {
            fastTrackCashierTimeText = value;
        }
    }
    /// <summary>
    /// The setter lets other code replace the singleton, but the next Awake on a menu overwrites it
    /// again.
    /// </summary>
    public static UI_MainMenu Instance
    {
        get
        {
            return instance;
        }

        set
        {
            instance = value;
        }
    }
    /// <summary>
    /// Awake fills this from the Time child of haveAd. TimeCountDown writes the remaining hours and
    /// minutes into it, so Awake must run before the countdown ticks.
    /// </summary>
    public Text DurationTime { get => durationTime; set => durationTime = value; }
    public bool TeachIsOver
    {
        get
        {
            return teachIsOver;
        }

        set
        {
            teachIsOver = value;
        }
    }
    #endregion
    public Image managerState;
    /// <summary>
    /// Manager button sprites swapped by Icon, depending on GameData.managerCount.
    /// </summary>
    public Sprite managerComplete;
    public Sprite origin;
    /// <summary>
    /// Works out the remaining ad cooldown and picks the ad panel. Example: AdDurantionTime 600 and
    /// TimeDifference -3 give a difference of 3, or 180 seconds, so time becomes 420. With a
    /// difference of 15 (900 seconds, which is at least 600), time becomes 0 and the ad is made
    /// available at once.
    /// </summary>
    void Start()
    {
        //广告时间初始化
        time = GameData.instance.AdDurantionTime;
        // The sign flip is written back into GameData, so a negative difference stays stored as
        // positive from here on. The difference is multiplied by 60 against a seconds-based time,
        // so it is counted in minutes.
        if (GameData.instance.TimeDifference < 0)   //修复切换时区导致广告倒计时增加bug
        {
            GameData.instance.TimeDifference = -GameData.instance.TimeDifference;
        }
        if (time > GameData.instance.TimeDifference * 60)
        {
            time -= GameData.instance.TimeDifference * 60;//倒计时减去时区
        }
        else
            time = 0;

        // A cooldown that has run out makes one ad available again, and adTimes is saved right
        // away.
        if (time <= 0)
        {
            GameData.instance.adTimes = 1;
            GameData.instance.WriteAdTimes();
        }

        // Stopping before starting keeps a single copy of the coroutine running; two copies would
        // lower time by 2 each second.
        StopCoroutine("TimeCountDown");

        // The panel choice reads the stored AdDurantionTime, not the adjusted time. If the
        // difference used up the cooldown, haveAd shows until FixedUpdate sees time <= 0 and swaps
        // the panels. When IsOPPO is set, both panels stay hidden.
        if (GameData.instance.AdDurantionTime>0)       //时间大于零
        {
            dontHaveAd.SetActive(false);
            haveAd.SetActive(GameData.Instance.IsOPPO ? false : true);

        }
        else //时间小于零
        {
            dontHaveAd.SetActive(GameData.Instance.IsOPPO ? false : true);
            haveAd.SetActive(false);
        }

        // The loop inside only runs while time > 0, so a zero cooldown makes the coroutine end at
        // once.
        StartCoroutine("TimeCountDown");
        Icon();             //广告icon
    }
    /// <summary>
    /// The count field works as a one-shot latch. On the first physics step with time &lt;= 0, it
    /// swaps to the no-ad panel and saves adTimes, then count becomes 1 so the block doesn't run
    /// again while count stays non-zero.
    /// </summary>
    private void FixedUpdate()
    {
        if (time <= 0 && count == 0)    //考虑在后台计时
        {
            haveAd.SetActive(false);
            dontHaveAd.SetActive(GameData.Instance.IsOPPO ? false : true);
            time = 0f;

            GameData.instance.adTimes = 1;
            GameData.instance.WriteAdTimes();
            count++;
        }
    }

    /// <summary>
    /// Restarts TimeCountDown from whatever time holds now. Stopping first keeps one copy running,
    /// and since the coroutine exits when time is 0, a restart only counts down if time is above
    /// zero.
    /// </summary>
    public void AdState()           //有广告时用倒计时判断
    {
        StopCoroutine("TimeCountDown");
        StartCoroutine("TimeCountDown");
    }
    //广告时间相关，拆分广告状态
    public float time;   //广告时间
    /// <summary>
    /// Positions that the bus, express, fast track and advertisement event buttons ping-pong toward
    /// in CheckEvent1 to CheckEvent4.
    /// </summary>
    public Transform target;
    public Transform Expresstarget;
    public Transform FastTrackCashiertarget;
    public Transform AdvertisementTarget;
    /// <summary>
    /// Loaded from Resources in Awake, so any values set in the inspector are replaced.
    /// </summary>
    public Sprite taskComplete;
    public Sprite taskImcomplete;
    public GameObject dontHaveAd;
    public GameObject haveAd;
    public int count;
    /// <summary>
    /// Only a managerCount of exactly 1 gives the complete sprite. In that case the button's Text
    /// child is also hidden and its Button component disabled, found by path under this object. Any
    /// other value only puts the original sprite back.
    /// </summary>
    public void Icon()
    {
        //managerCount 值大于0 图标设为绿色对号，屏蔽事件
        //managerCount 等于0   图标还原
        if (GameData.instance.managerCount == 1)
        {
            Manager.GetComponent<Image>().sprite = managerComplete;
            this.transform.Find("BG/BT_Manager/Text").gameObject.SetActive(false);
            this.transform.Find("BG/BT_Manager").GetComponent<Button>().enabled = false;
        }
        else
            Manager.GetComponent<Image>().sprite = origin;
    }
    Text durationTime;
    public void BuyEpicUpdateClick()
    {
        // Same gate as the other menu buttons: it acts only at tutorial statuses 34, 40 or 49. It
        // then acts only if OpenUIID is -1, meaning no screen is open, so two screens can't be
        // requested at once.
        if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus!=49)
        {
            return;
        }
        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        // Writing the id is the whole action; UICalledManager does the opening.
        UICalledManager.Instance.OpenUIID = UICalledManager.UI_BuyEpicUpdate;
    }
    public void SettingsClick()
    {
        if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
        {
            return;
        }
        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        UICalledManager.Instance.OpenUIID = UICalledManager.UI_SETTINGS;
    }
    public void TaskClick()
    {
        if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
        {
            return;
        }
        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        UICalledManager.Instance.OpenUIID = UICalledManager.UI_TASK;
    }
    public void StastisticsClick()
    {
        if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
        {
            return;
        }
        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        UICalledManager.Instance.OpenUIID = UICalledManager.UI_CallStastistics;
    }
    public void NewCityClick()
    {
        // The new-city button also accepts status 44, which the other menu buttons refuse.
        if (Teach.Instance.CurTeachStatus != 44 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 49)
        {
            return;
        }
        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        UICalledManager.Instance.OpenUIID = UICalledManager.UI_NEWCITY;
    }
    public void WatchVideoClick()   //教学阶段结束前，或购买区域的过程中不会出现事件。
    {

        if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
        {

            return;
        }
        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        Debug.Log("======================================UI_MainMenu   ui WatchVideoClick open ================================================");
        //看广告的入口(只有教学过了才会开启，不会影响教学部分)
        UICalledManager.Instance.OpenUIID = UICalledManager.UI_CallAdvertising;
    }
    public void ManagerClick()
    {
        if (Teach.Instance.CurTeachStatus != 34 && Teach.Instance.CurTeachStatus != 40 && Teach.Instance.CurTeachStatus != 49)
        {
            return;
        }
        if (UICalledManager.Instance.OpenUIID != -1)
        {
            return;
        }
        UICalledManager.Instance.OpenUIID = UICalledManager.UI_CallManager;
    }//事件
	 //////////////////////////////////////////////////////////////////////
    public void Awake()          //经理事件状态
    {
        // The singleton is set first, so code reached from the later steps of Awake can already
        // use Instance.
        instance = this;

        // CheckEvent1 to CheckEvent4 treat an active button as already showing and skip, so hiding
        // all four here lets the first scheduled tick show them.
        BusEvent.gameObject.SetActive(false);
        ExpressCheckoutEvent.gameObject.SetActive(false);
        FastTrackCashierEvent.gameObject.SetActive(false);
        AdvertisementEvent.gameObject.SetActive(false);

        // Task is looked up by path under this object, which replaces any inspector value.
        Task = this.transform.Find("BG/BT_Task").GetComponent<Button>();
        taskComplete = Resources.Load<Sprite>("Texture/UI/mainMenu/zjm_w3");
        taskImcomplete = Resources.Load<Sprite>("Texture/UI/mainMenu/zjm_rw2");
        // GameObject.Find searches the scene by hierarchy path, not under this object, and only
        // finds active objects. If the path is missing, parentObj is null and the next line
        // throws.
        parentObj = GameObject.Find("BG/BT_Task");
        childObj1 = parentObj.transform.Find("complete").gameObject;
        childObj2 = parentObj.transform.Find("imcomplete").gameObject;
        NewCityParentObj = GameObject.Find("BG/BT_NewCity");
        NewCityChildObj1 = NewCityParentObj.transform.Find("complete").gameObject;
        NewCityChildObj2 = NewCityParentObj.transform.Find("imcomplete").gameObject;
        // Both new-city markers start hidden; the first CheckNewCityInfo call then shows exactly
        // one of them.
        NewCityChildObj1.SetActive(false);
        NewCityChildObj2.SetActive(false);
        if (GameData.Instance.IsOPPO)
        {
            WatchVideo.gameObject.SetActive(false);
        }

        expressCheckoutTimeGo.gameObject.SetActive(false);
        fastTrackCashierTimeGo.gameObject.SetActive(false);
        // Both ad panels must have a Time child, since TimeCountDown writes through DurationTime
        // every second.
        DurationTime = haveAd.transform.Find("Time").GetComponent<Text>();
        //广告时间的显示
        CheckTaskComplete();            //任务确定
        FixEventPos();      //事件位置设定
        // Runs CheckNewCityInfo right away and then every 10 seconds. UpdateCity_MainMenu cancels
        // this schedule and starts it again.
        InvokeRepeating("CheckNewCityInfo", 0f, 10);
    }//main exec
    /// <summary>
    /// Shifts the profit banner and this menu up by half the gap between Screen.height and
    /// FixScreenHeigit. For example, heights 1334 and 1136 move both up by 99. The buttons and ad
    /// panels below are then set to fixed world y values of 10 and 21, not moved by an offset.
    /// </summary>
    public void FixPos()
    {
        Vector3 position = UI_ProfitBanner.instance.transform.position;
        position.y += (Screen.height - MarketManager.Instance.FixScreenHeigit) /2;
        UI_ProfitBanner.instance.transform.position = position;

        Vector3 MainPosition = this.transform.position;
        MainPosition.y += (Screen.height - MarketManager.Instance.FixScreenHeigit) /2;
        this.transform.position = MainPosition;    

        float t = MarketManager.Instance.FixScreenHeigit;
        float s = (Screen.height - MarketManager.Instance.FixScreenHeigit) / 2;

        Vector3 SettingsPosition = Settings.transform.position;
        SettingsPosition.y = 10;
        Settings.transform.position = SettingsPosition;

        Vector3 BuyEpicUpdatePosition = BuyEpicUpdate.transform.position;
        BuyEpicUpdatePosition.y = 10;
        BuyEpicUpdate.transform.position = BuyEpicUpdatePosition;

        Vector3 WatchVideoPosition = WatchVideo.transform.position;
        WatchVideoPosition.y = 10;
        WatchVideo.transform.position = WatchVideoPosition;

        Vector3 dontHaveAdPosition = dontHaveAd.transform.position;
        dontHaveAdPosition.y = 21f; //21是截图上时间位置的偏移
        dontHaveAd.transform.position = dontHaveAdPosition;

        Vector3 haveAdPosition = haveAd.transform.position;
        haveAdPosition.y = 21f;
        haveAd.transform.position = haveAdPosition;
    }//fix pos
    /// <summary>
    /// 获取新城市按钮的坐标
    /// </summary>
    /// <returns></returns>
    public Vector3 GetNewCityPos()
    {
        Vector3 pos = Vector3.one;
        if (NewCity != null)
        {
            pos = NewCity.transform.localPosition + NewCity.transform.parent.parent.localPosition - new Vector3(-12, 80, 0);
        }
        return pos;
    }
    /// <summary>
    /// 刷新城市调用的主界面事件状态方法
    /// </summary>
    public void UpdateCity_MainMenu()   //扩张城市时调用
    {
        // Hides every event button and clears both countdowns before the new city is set up.
        BusEvent.gameObject.SetActive(false);
        ExpressCheckoutEvent.gameObject.SetActive(false);
        FastTrackCashierEvent.gameObject.SetActive(false);
        AdvertisementEvent.gameObject.SetActive(false);
        AllClear();

        // CancelInvoke with no name drops every Invoke on this behaviour: the CheckEvent1 to
        // CheckEvent4 schedules and any pending ButtonNdis hides. Only CheckNewCityInfo is
        // rescheduled, so events stay off until StartEvent, StartEvent4 or TeachEnd runs again.
        CancelInvoke();
        InvokeRepeating("CheckNewCityInfo", 0f, 10);
    }//扩城刷新
     ////事件
    /// <summary>
    /// 设置事件的坐标
    /// </summary>
    public void FixEventPos()
    {
        float num = (float)GameData.Instance.FixWidht * 1f / 640f;
        float x = (float)GameData.Instance.FixWidht;
        Vector3 position = this.target.position;       //未知坐标 location
        position = this.Task.transform.position;
        position.y += 120f;
        Vector3 position2 = this.BusEvent.transform.position;
        position2 = position;
        position2.x -= 65f;
        Vector3 position3 = this.Expresstarget.position;
        position3 = position;
        position3.y += 166f;
        Vector3 position4 = this.ExpressCheckoutEvent.transform.position;
        position4 = position3;
        position4.x -= 65f;
        Vector3 position5 = this.FastTrackCashiertarget.position;
        position5 = position3;
        position5.y += 166f;
        Vector3 position6 = this.FastTrackCashierEvent.transform.position;
        position6 = position5;
        position6.x -= 65f;
        Vector3 position7 = this.AdvertisementTarget.position;
        position7 = position5;
        position7.y += 166f;
        Vector3 position8 = this.AdvertisementEvent.transform.position;
        position6 = position7;
        position6.x -= 65f;
    }
    /// <summary>
    /// 开启计时计数器
    /// </summary>
    public void StartEvent()
    {
        if (GameData.Instance.IsOPPO)
        {
            return;
        }
        StopCoroutine("CheckEvent1");
        StopCoroutine("CheckEvent2");
        StopCoroutine("CheckEvent3");
        // Each InvokeRepeating call adds its own schedule, so calling this twice without
        // cancelling makes each event fire twice per cycle.
        this.InvokeRepeating("CheckEvent1", 10f, 180f);
        this.InvokeRepeating("CheckEvent2", 50f, 180f);
        this.InvokeRepeating("CheckEvent3", 90f, 180f);
    }
    /// <summary>
    /// 销毁计时计数器
    /// </summary>
    public void StopAllEvent()
    {
        CancelInvoke("CheckEvent1");
        CancelInvoke("CheckEvent2");
        CancelInvoke("CheckEvent3");
        CancelInvoke("CheckEvent4");
        this.BusEvent.gameObject.SetActive(false);
        this.ExpressCheckoutEvent.gameObject.SetActive(false);
        this.FastTrackCashierEvent.gameObject.SetActive(false);
        this.AdvertisementEvent.gameObject.SetActive(false);
    }

    /// <summary>
    /// UI_Event倒计时销毁
    /// </summary>
    public void AllClear()
    {
        expressCheckoutTimeFloat = 0;
        fastTrackCashierTimeFloat = 0;
        GameData.Instance.FastTrackCashierCountDown = 0;
        GameData.Instance.ExpressCheckoutCountDown = 0;
        expressCheckoutTimeGo.SetActive(false);
        fastTrackCashierTimeGo.SetActive(false);
    }

    /// <summary>
    /// First advertisement event fires at once, then every 300 seconds. Another call adds a second
    /// schedule, and StopAllEvent clears it.
    /// </summary>
    public void StartEvent4()
    {
        if (GameData.Instance.IsOPPO)
        {
            return;
        }
        this.InvokeRepeating("CheckEvent4", 0f, 300);
    }
    /// <summary>
    /// 延后开启计数器
    /// </summary>
    public void StartEvent4Delay()
    {
        if (GameData.Instance.IsOPPO)
        {
            return;
        }
        this.InvokeRepeating("CheckEvent4", 0f, 300);
    }
    /// <summary>
    /// Schedules only events 2 and 3 once the tutorial is done: event 2 at 35 seconds and then
    /// every 210, event 3 at 55 seconds and then every 150. Events 1 and 4 need StartEvent or
    /// StartEvent4.
    /// </summary>
    public void TeachEnd()
    {
        if (GameData.Instance.IsOPPO)
        {
            return;
        }
        this.InvokeRepeating("CheckEvent2", 35f, 210f);     //使事件2和事件3延迟开启
        this.InvokeRepeating("CheckEvent3", 55f, 150f);

    }//教程开启事件
    /// <summary>
    /// 更新城市，并进行计时
    /// </summary>
    public void UpdateCity()        //执行更细city，并重新开始广告倒计时
    {
        UpdateCity_MainMenu();
        MarketManager.Instance.updateCity();
        this.StopCoroutine("TimeCountDown");
       
    }
    /// <summary>
    /// Each pass waits one second, takes one second off time, and saves it to GameData, so the
    /// remaining cooldown survives a restart. Example: time 3725 shows hour 1 and minute (3725 -
    /// 3600) / 60 = 2, both padded to two digits.
    /// </summary>
    public IEnumerator TimeCountDown()           //timing
    {
        while (time > 0)
        {


            yield return new WaitForSeconds(1);
            time -= 1;
            GameData.instance.AdDurantionTime = time;
            GameData.instance.WriteADtime();
            // The cast comes before the division, so both values are whole numbers and the seconds
            // part is dropped from the display.
            int hour = (int)time / 3600;
            int minute = (int)(time - hour * 3600) / 60;
            DurationTime.text = string.Format("{0:D2}小时{1:D2}分钟", hour, minute); //第一版倒计时界面
            // Makes an ad available as soon as the count reaches zero; FixedUpdate separately
            // swaps the visible panel.
            if (time <= 0)   //考虑在后台计时
            {
                GameData.instance.adTimes = 1;
                GameData.instance.WriteAdTimes();
            }

        }
    }
    /// <summary>
    /// 任务完成
    /// </summary>
    public void CheckTaskComplete()
    {
        switch (GameData.instance.completeCount)
        {
            case 0:
                if (GameData.instance.itemCurrentLevel[0] >= 25)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                    //次奶是第一个购买的菜品
                }
                break;
            case 1:
                // Stages that read a shop need ShopList to hold that index: up to index 8 in stage
                // 29, so at least nine shops.
                if (MarketManager.Instance.ShopList[0].GetComponent<Shop>().GetShopCustomerNum() >= 20)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 2:
                if (GameData.instance.TrackNum >= 5)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 3:
                if (ParkingData.parkingData.currentGrade >= 3)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 4:
                if (GameData.instance.CounterNum >= 2)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 5:
                if (GameData.instance.itemCurrentLevel[0] >= 50)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 6:
                if (GameData.instance.itemCurrentLevel[1] >= 25)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 7:
                if (ParkingData.parkingData.currentGrade >= 4)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 8:
                if (MarketManager.Instance.ShopList[1].GetComponent<Shop>().GetShopCustomerNum() >= 50)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 9:
                if (GameData.instance.itemCurrentLevel[0] >= 100)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);

                    //次奶指向第二个墙面
                    break;
                }
                break;
            case 10:
                if (MarketManager.Instance.ShopList[0].GetComponent<Shop>().GetShopCustomerNum() >= 500)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 11:
                if (GameData.instance.CounterNum >= 3)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 12:
                // Stage 12 uses a strict comparison, so a TrackNum of exactly 20 doesn't meet it,
                // unlike the >= checks in the other stages.
                if (GameData.instance.TrackNum > 20)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);

                }
                break;
            case 13:
                if (ParkingData.parkingData.currentGrade >= 6)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 14:
                if (GameData.instance.itemCurrentLevel[2] >= 100)
                {

                    childObj1.SetActive(true);
                    childObj2.SetActive(false);

                }
                break;
            case 15:
                if (GameData.instance.itemCurrentLevel[1] >= 200)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);

                }
                break;
            case 16:
                if (GameData.instance.itemCurrentLevel[0] >= 300)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);

                }
                break;
            case 17:
                if (GameData.instance.CounterNum >= 4)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 18:
                if (GameData.instance.CityCounter >= 2)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 19:
                if (GameData.instance.itemCurrentLevel[3] >= 200)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 20:
                if (MarketManager.Instance.ShopList[3].GetComponent<Shop>().GetShopCustomerNum() >= 250)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 21:
                if (GameData.instance.CounterNum >= 7)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 22:
                if (GameData.instance.AreaServerdNum[0] >= 1000)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 23:
                if (GameData.instance.AreaServerdNum[7] >= 100)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 24:
                if (GameData.instance.TrackNum >= 50)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 25:
                if (GameData.instance.CounterNum >= 5)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 26:
                if (GameData.instance.CityCounter >= 3)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);

                }
                break;
            case 27:
                if (GameData.instance.itemCurrentLevel[6] >= 300)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 28:
                if (GameData.instance.itemCurrentLevel[5] >= 250)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 29:
                if (MarketManager.Instance.ShopList[8].GetComponent<Shop>().GetShopCustomerNum() >= 250)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 30:
                if (GameData.instance.itemCurrentLevel[1] >= 650)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 31:
                if (GameData.instance.CityCounter >= 4)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 32:
                if (GameData.instance.CounterNum >= 8)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 33:
                if (GameData.instance.itemCurrentLevel[7] >= 400)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 34:
                if (GameData.instance.CounterNum >= 9)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 35:
                if (GameData.instance.itemCurrentLevel[8] >= 200)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 36:
                if (GameData.instance.CityCounter >= 5)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            case 37:
                if (GameData.instance.CounterNum >= 10)
                {
                    childObj1.SetActive(true);
                    childObj2.SetActive(false);
                }
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Puts the task button back to its incomplete marker, which is the only way back, since
    /// CheckTaskComplete only ever sets the complete one.
    /// </summary>
    public void OriginState()
    {
        childObj1.SetActive(false);
        childObj2.SetActive(true);
    }
    GameObject parentObj;
    GameObject childObj1;
    GameObject childObj2;
    /// <summary>
    /// Called by Invoke 60 seconds after CheckEvent1 shows the bus button. Button2dis to Button4dis
    /// do the same for the other three events.
    /// </summary>
    public void Button1dis()
    {
        BusEvent.gameObject.SetActive(false);
    }//坐车事件队列计时
    public void Button2dis()
    {
        ExpressCheckoutEvent.gameObject.SetActive(false);
    }
    public void Button3dis()
    {
        FastTrackCashierEvent.gameObject.SetActive(false);
    }
    public void Button4dis()
    {
        AdvertisementEvent.gameObject.SetActive(false);
    }
    //计数器
    //经理事件生成
    /// <summary>
    /// 坐车事件
    /// </summary>
    public void CheckEvent1()
    {

        if (GameData.Instance.IsOPPO)
        {
            return;
        }
        if (BusEvent.gameObject.activeSelf)
        {
            return;
        }
        
        iTween.MoveTo(BusEvent.gameObject, iTween.Hash("position", target.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20f));
        BusEvent.gameObject.SetActive(true);
        Invoke("Button1dis", 60f);
    }
    /// <summary>
    /// 迅速结账事件
    /// </summary>
	public void CheckEvent2()
    {     

        if (ExpressCheckoutEvent.gameObject.activeSelf)
        {
            return;
        }
        iTween.MoveTo(ExpressCheckoutEvent.gameObject, iTween.Hash("position", Expresstarget.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20f));
        ExpressCheckoutEvent.gameObject.SetActive(true);
        Invoke("Button2dis", 60f);
    }
    /// <summary>
    /// 直接迅速结账vip
    /// </summary>
    public void CheckEvent3()
    {
        

        if (FastTrackCashierEvent.gameObject.activeSelf)
        {
            return;
        }
        iTween.MoveTo(FastTrackCashierEvent.gameObject, iTween.Hash("position", FastTrackCashiertarget.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20f));
        FastTrackCashierEvent.gameObject.SetActive(true);
        Invoke("Button3dis", 60f);
    }
    /// <summary>
    /// 看广告事件
    /// </summary>
    public void CheckEvent4()
    {

        if (AdvertisementEvent.gameObject.activeSelf)
        {
            return;
        }
        iTween.MoveTo(AdvertisementEvent.gameObject, iTween.Hash("position", AdvertisementTarget.position, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.easeInQuad, "speed", 20f));
        AdvertisementEvent.gameObject.SetActive(true);
        Invoke("Button4dis", 60f);
    }
    /// <summary>
    /// 事件调用入口
    /// </summary>
    /// <param name="id"></param>
    public void CheckEvent(int id)          //事件调用入口
    {
        if (Teach.Instance.CurTeachStatus >= 41 && Teach.Instance.CurTeachStatus < 49)
        {
            return;
        }
        switch (id)
        {
            case 0:
                {
                    if (UICalledManager.Instance.OpenUIID != -1)
                    {
                        return;
                    }
                    UICalledManager.Instance.OpenUIID = UICalledManager.UI_CallExtra_customer;
                    return;
                    
                }
            case 1:
                {
                    if (UICalledManager.Instance.OpenUIID != -1)
                    {
                        return;
                    }
                    UICalledManager.Instance.OpenUIID = UICalledManager.UI_CallQuick_checkOut;
                    return;
                    
                }
            case 2:
                {
                    if (UICalledManager.Instance.OpenUIID != -1)
                    {
                        return;
                    }
                    UICalledManager.Instance.OpenUIID = UICalledManager.UI_CallFast_customer;
                    return;
                    
                }
            case 3:
                {
                    if (UICalledManager.Instance.OpenUIID != -1)
                    {
                        return;
                    }
                    UICalledManager.Instance.OpenUIID = UICalledManager.UI_Advertisement;
                    return;
                    
                }
        }
    }

    /// <summary>
    ///  在主界面找到指定对象并加激活，对象的经理事件开启。
    /// </summary>
    public void SetExpressCheckOutGoA()
    {
        expressCheckoutTimeGo.SetActive(true);
        expressCheckoutTimeFloat = 120;

    }
    /// <summary>
    ///  在主界面找到指定对象并加激活，对象的经理事件开启。
    /// </summary>
    public void SetFastTrackCashierGoA()
    {
        fastTrackCashierTimeGo.SetActive(true);
        fastTrackCashierTimeFloat = 60;

    }
    /// <summary>
    /// Lowers each countdown by the frame time and redraws it. When a value drops below zero, it is
    /// clamped to 0, shown as 0:00, and its panel is hidden.
    /// </summary>
    private void Update()
    {
        if (expressCheckoutTimeFloat > 0)
        {
            expressCheckoutTimeFloat -= Time.deltaTime;
            ShowTime(ExpressCheckoutTimeText, expressCheckoutTimeFloat);
            if (expressCheckoutTimeFloat < 0)
            {
                expressCheckoutTimeFloat = 0;
                ShowTime(ExpressCheckoutTimeText, expressCheckoutTimeFloat);
                ExpressCheckoutTimeGo.SetActive(false);
            }
        }
        if (fastTrackCashierTimeFloat > 0)
        {
            fastTrackCashierTimeFloat -= Time.deltaTime;
            ShowTime(FastTrackCashierTimeText, fastTrackCashierTimeFloat);
            if (fastTrackCashierTimeFloat < 0)
            {
                fastTrackCashierTimeFloat = 0;
                ShowTime(FastTrackCashierTimeText, fastTrackCashierTimeFloat);
                FastTrackCashierTimeGo.SetActive(false);
            }
        }

    }
    /// <summary>
    /// Minutes are not padded, while seconds are cut down to whole numbers and padded to two
    /// digits. Example: 125.7 gives 2 minutes and 5 seconds, shown as 2:05, and 600 gives 10:00.
    /// </summary>
    public void ShowTime(Text text, float time)
    {
        int minute = (int)(time / 60);
        int second = (int)(time % 60);
        text.text = minute + ":" + (second < 10 ? ("0" + second) : (second + ""));
    }
    /// <summary>
    /// Keeps exactly one new-city marker showing. When the complete marker is hidden, it shows the
    /// incomplete one and then swaps if CanLvCity is true. When the complete marker is showing, it
    /// swaps back only if CanLvCity becomes false.
    /// </summary>
    public void CheckNewCityInfo()
    {
        if (!NewCityChildObj1.activeSelf)
        {
            NewCityChildObj2.SetActive(true);
            if (GameData.Instance.CanLvCity())
            {
                NewCityChildObj1.SetActive(true);
                NewCityChildObj2.SetActive(false);

            }
        }
        else
        {
            if (!GameData.Instance.CanLvCity())
            {
                NewCityChildObj2.SetActive(true);
                NewCityChildObj1.SetActive(false);
            }
        }
    }
    /// <summary>
    /// Awake fills this and the two child properties below; CheckNewCityInfo reads the children on
    /// every poll.
    /// </summary>
    public GameObject NewCityParentObj
    {
        get
        {
            return newCityParentObj;
        }

        set
        {
            newCityParentObj = value;
        }
    }
    public GameObject NewCityChildObj1
    {
        get
        {
            return newCityChildObj1;
        }

        set
        {
            newCityChildObj1 = value;
        }
    }
    public GameObject NewCityChildObj2
    {
        get
        {
            return newCityChildObj2;
        }

        set
        {
            newCityChildObj2 = value;
        }
    }

    GameObject newCityParentObj;
    GameObject newCityChildObj1;
    GameObject newCityChildObj2;
}
