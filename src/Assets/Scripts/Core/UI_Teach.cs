/*
 * Runs the step-by-step tutorial dialog, shown one step at a time and exposed as a singleton set
 * in Awake. ShowDialog(step) fills the portrait, confirm button and text from GameData.Instance
 * arrays indexed by step, and for some steps points a hand sprite at a spot on screen. Close acts
 * on Teach.Instance.CurTeachStatus: most steps increment it, save it with WriteTeachStatus, then
 * either show the next step at once through ShowNext, hide and call ShowNext after a one-second
 * Invoke, or destroy the panel. Several steps also move the camera target through AndroidTouch and
 * switch scene markers on or off.
 */
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

public class UI_Teach : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recent instance; other code reaches the panel through Instance.
    /// </summary>
    private static UI_Teach instance;

    /// <summary>
    /// Index of the portrait expression for the current step; -1 means no portrait. The
    /// expression_* fields below default to 0, 1, 2 and 3.
    /// </summary>
    private int faceExpressionID;
    private int expression_Normal;
    private int expression_Smile = 1;
    private int expression_Laugh = 2;
    private int expression_Awkward = 3;

    public GameObject surebutton;
    public GameObject role;
    public GameObject[] hands;

    private int handStatus;
    public GameObject dialog;
    public GameObject dialogBox;
    /// <summary>
    /// The hand object placed for the current step; ShowDialog resets it to null, so it is set only
    /// for steps that call SetHand.
    /// </summary>
    private GameObject hand;


    public static UI_Teach Instance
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


    public int FaceExpressionID { get => faceExpressionID; set => faceExpressionID = value; }
    public int Expression_Normal { get => expression_Normal; set => expression_Normal = value; }
    public int Expression_Smile { get => expression_Smile; set => expression_Smile = value; }
    public int Expression_Laugh { get => expression_Laugh; set => expression_Laugh = value; }
    public int Expression_Awkward { get =>expression_Awkward; set => expression_Awkward = value; }
    public int HandStatus { get => handStatus; set => handStatus = value; }
    public GameObject Hand { get => hand; set => hand = value; }
    public GameObject DialogBox { get => dialogBox; set => dialogBox = value; }
    public GameObject Surebutton { get => surebutton; set => surebutton = value; }

    private void Awake()
    {

        Instance = this;
    }
    
    // Update is called once per frame
    void Update()
    {

    }

    public void SetTeachStep(int step)
    {


    }


    /// <summary>
    /// 显示NPC对话
    /// </summary>
    /// <param name="step">对话ID</param>
    public void ShowDialog(int step)
    {

        gameObject.SetActive(true);
        // Marks the game as in tutorial mode while the dialog is up.
        GameData.Instance.IsTeaching = true;
        Hand = null;
        FaceExpressionID = GameData.Instance.FaceExpression[step];
        // A step with expression -1 shows text only, with no portrait and no confirm button.
        if (FaceExpressionID != -1)
        {
            role.SetActive(true);
            Surebutton.SetActive(true);
        }
        else
        {
            role.SetActive(false);
            Surebutton.SetActive(false);
        }
        Text t = dialog.GetComponent<Text>();
        t.text = GameData.Instance.DialogText[step];
        // An empty string for the step hides the speech box, so a step can show just the portrait
        // or the hand.
        if (t.text == "")
        {
            DialogBox.SetActive(false);
        }
        else
        {
            DialogBox.SetActive(true);
        }

        //需要指示手势  调用创建小手方法
        switch (step)
        {
            // Only the listed steps get a hand; step 9, for example, uses hands[3] at local
            // position (156, -121). Step 44 takes its position from the main menu's new-city
            // location.
            case 9:
                SetHand(new Vector3(156f, -121f, 0), 3);
                break;
            case 11:
                SetHand(new Vector3(283f, 434f, 0), 0);
                break;
            case 15:
                SetHand(new Vector3(169f, -91f, 0), 1);
                break;
            case 18:
                SetHand(new Vector3(165f, -251f, 0), 3);
                break;
            case 20:
                SetHand(new Vector3(279, 403, 0), 0);
                break;
            case 24:
                SetHand(new Vector3(157f, 41f, 0), 3);
                break;
            case 25:
                SetHand(new Vector3(281, 439, 0), 0);
                break;
            case 37:
                SetHand(new Vector3(186f, -66f, 0), 3);
                break;
            case 38:
                SetHand(new Vector3(283, 422, 0), 0);
                break;
            case 44:
                SetHand(UI_MainMenu.Instance.GetNewCityPos(), 1);
                break;

        }
    }

    /// <summary>
    /// 设置小手的样式
    /// </summary>
    /// <param name="pos"> 坐标 </param>
    /// <param name="handStatus">0=左手朝右 1=左手朝左 2=右手朝右 3=右手朝左 </param>
    public void SetHand(Vector3 pos, int handStatus)
    {
        // handStatus indexes hands directly, so it must be within the array; the parameter doc
        // gives 0 to 3.
        Hand = hands[handStatus];

        for (int i = 0; i < hands.Length; i++)
        {
            // Activates only the chosen hand and hides the rest, so at most one hand shows.
            hands[i].SetActive(i == handStatus ? true : false);
        }
        //小手修改坐标
        hands[handStatus].transform.localPosition = pos;


    }

    /// <summary>
    /// 设置小手的位置
    /// </summary>
    /// <param name="pos"> 坐标 </param>
    public void SetHandPos(Vector3 pos)
    {
        // Needs a hand chosen earlier by SetHand, because Hand is null right after ShowDialog for
        // steps without one.
        Hand.transform.position = pos;
    }

    /// <summary>
    /// 传入坐标获取类型 调用设置小手的方法
    /// </summary>
    /// <param name="pos">坐标</param>
    /// <param name="handType">类型</param>
    public void CreateHand(Vector3 pos, int handType)
    {

        SetHand(pos, handType);

    }

    /// <summary>
    /// 关闭窗口
    /// </summary>
    public void Close()
    {
        // Statuses with no case here, such as 14 or 23, make Close do nothing. Steps 15, 18 and 44
        // destroy the panel without changing the status.
        switch (Teach.Instance.CurTeachStatus)
        {
            case 0:
                // Incrementing before WriteTeachStatus saves the new step, and incrementing before
                // ShowNext makes ShowNext display that new step.
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 1:
                gameObject.SetActive(false);
                FamilyManager.Instance.FirstCarGo();
                FamilyManager.Instance.ControlFirstCar(false);
                AndroidTouch.Instance.SetTransform(FamilyManager.Instance.FirstCar);

                // One second later FirstCarGo enables the first car and destroys the panel.
                Invoke("FirstCarGo", 1f);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                break;
            case 2:
                FamilyManager.Instance.ControlFirstCustomer(true);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                Destroy(gameObject);
                break;


            case 3:
            case 4:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                Destroy(gameObject);
                break;
            case 5:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                gameObject.SetActive(false);
                Invoke("ShowNext", 1f);
                break;
            case 6:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                //开启车队
                FamilyManager.Instance.CreatorFamily();
                ShowNext();
                break;
            case 7:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                AndroidTouch.Instance.SetTransform(MarketManager.Instance.ShopList[0].GetComponent<Shop>().ShopModel.transform);
                // Destroy takes effect at the end of the frame, so the lines after it in this case
                // still run.
                Destroy(gameObject);
                //执行一个动效醒目箭头的动画
                MarketManager.Instance.ShopList[0].GetComponent<Shop>().ShopModel.transform.Find("silengzhui").gameObject.SetActive(true);
                UICalledManager.Instance.OpenUIID = -1;
                break;
            case 8:
            case 9:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                Destroy(gameObject);
                break;
            case 10:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 11:
                AndroidTouch.Instance.SetTransform(FamilyManager.Instance.RemainNum.transform);

                // Hand is set here because ShowDialog(11) placed hands[0]; the same holds for
                // steps 20, 25, 37 and 38.
                Hand.SetActive(false);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                Invoke("ShowNext", 1f);
                break;
            case 12:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 13:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                Destroy(gameObject);
                MarketManager.Instance.Parking.transform.Find("silengzhui").transform.gameObject.SetActive(true);
                UICalledManager.Instance.OpenUIID = -1;
                break;

            case 15:
            case 18:
                Destroy(gameObject);
                break;
            case 16:
            case 17:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 19:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 20:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                // Moves the camera target to the checker instance found by path, then shows the
                // next step a second later.
                AndroidTouch.Instance.SetTransform(MarketManager.Instance.transform.Find("CheckerManager/Checker/checker(Clone)").transform);

                Invoke("ShowNext", 1f);
                Hand.SetActive(false);
                break;
            case 21:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 22:
                TruckManager.Instance.AddTruck();
                MarketManager.Instance.transform.Find("CheckerManager/Checker/checker(Clone)/silengzhui").gameObject.SetActive(true);
                UICalledManager.Instance.OpenUIID = -1;
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                Destroy(gameObject);
                break;
            case 24:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;

            case 25:
                Teach.Instance.CurTeachStatus++;
                // Hides the checker's marker that step 22 switched on.
                MarketManager.Instance.transform.Find("CheckerManager/Checker/checker(Clone)/silengzhui").gameObject.SetActive(false);
                GameData.Instance.WriteTeachStatus();
                Hand.SetActive(false);
                ShowNext();
                break;
            case 26:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 27:
                TruckManager.Instance.transform.Find("Truck(Clone)001/silengzhui").gameObject.SetActive(true);
                AndroidTouch.Instance.SetTransform(TruckManager.Instance.transform.Find("Truck(Clone)001/silengzhui").transform);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                gameObject.SetActive(false);
                Invoke("ShowNext", 1f);
                break;
            case 29:
                TruckManager.Instance.AddTruckRepeat();
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 30:
                AndroidTouch.Instance.SetTransform(MarketManager.Instance.ShopList[0].GetComponent<Shop>().ShopModel.transform);
                gameObject.SetActive(false);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                Invoke("ShowNext", 1f);
                break;
            case 31:
            case 32:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 33:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                // Ends the first tutorial phase: flags it as over on the main menu, starts the VIP
                // car and events, returns touch control and clears the camera target.
                UI_MainMenu.Instance.TeachIsOver = true;
                VipCarManager.Instance.VipCarGo();
                UI_MainMenu.Instance.StartEvent();
                AndroidTouch.Instance.IsCanControol = true;
                AndroidTouch.Instance.SetTransform(null);
                Destroy(gameObject);
                break;

            case 35:
                MarketManager.Instance.transform.Find("OfficePos/1/gantanhao").gameObject.SetActive(true);
                AndroidTouch.Instance.SetTransform(MarketManager.Instance.transform.Find("OfficePos/1/cameraFixy").transform);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                gameObject.SetActive(false);
                // Both calls fire one second later, destroying the panel and clearing the camera
                // target after the camera has moved to the office.
                Invoke("DestoryThis", 1f);
                Invoke("ChangeTransform", 1f);
                break;

            case 37:
                Hand.SetActive(false);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;

            case 38:
                Hand.SetActive(false);
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;
            case 39:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                AndroidTouch.Instance.IsCanControol = true;
                // Records that events have started, which step 48 checks before starting them
                // again.
                MarketManager.Instance.IsStartEvent = 1;
                Destroy(gameObject);
                break;

            case 40:
            case 41:
            case 42:
            case 43:
            case 45:
            case 46:
            case 47:
                Teach.Instance.CurTeachStatus++;
                GameData.Instance.WriteTeachStatus();
                ShowNext();
                break;

            case 48:
                // Sets the final status 49 directly instead of incrementing.
                Teach.Instance.CurTeachStatus = 49;
                AndroidTouch.Instance.IsCanControol = true;
                GameData.Instance.WriteTeachStatus();
                // Starts events only if step 39 has not already started them. StartEvent4 also
                // runs when FirstOpenAd is 1.
                if (MarketManager.Instance.IsStartEvent == 0)
                {
                    UI_MainMenu.Instance.StartEvent();
                    if (GameData.Instance.FirstOpenAd == 1)
                    {
                        UI_MainMenu.Instance.StartEvent4();
                    }
                }
                // Clears the new-city tutorial flag that makes UI_Task close itself.
                MarketManager.Instance.IsStartNewCityTeach = 0;
                Destroy(gameObject);
                break;

            case 44:
                Destroy(gameObject);
                break;
        }

    }
    /// <summary>
    /// 延时设置可点击
    /// </summary>
    public void DelaySetCanControol()
    {

        AndroidTouch.Instance.IsCanControol = true;
    }

    public void DestoryThis()
    {
        Destroy(gameObject);
    }

    public void ChangeTransform()
    {
        AndroidTouch.Instance.SetTransform(null);
    }

    public void ParkLot()
    {
        // Asks the UI manager for tutorial step 12.
        UICalledManager.Instance.CallTeach(12);
    }

    /// <summary>
    /// 让小小的第一辆车开始工作
    /// </summary>
    public void FirstCarGo()
    {
        FamilyManager.Instance.ControlFirstCar(true);
        Destroy(gameObject);
    }

    public void ShowNext()
    {
        // Shows whatever step CurTeachStatus holds now, so callers change the status first.
        ShowDialog(Teach.Instance.CurTeachStatus);
    }



    public void GoNext()
    {
      
    }
    
    
}
