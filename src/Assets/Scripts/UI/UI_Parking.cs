/*
 * Shows and drives the parking panel, which has two upgrade tracks held in ParkingData: the
 * parking grade, capped at 19 and by MarketManager.PARKINGLV_MAX1, and the advertising grade,
 * capped at 100. Start fills the labels, and FixedUpdate keeps the occupancy text live. The two
 * button handlers check the tutorial step, compare GameData cash with the price, deduct it, update
 * the managers and save. After each purchase, ButtonJudge and ButtonState rerun so the buttons and
 * the parking and advertise objects match what the player can afford. Back closes the panel and
 * schedules a navmesh update if parking was upgraded.
 */
using CognitioConsulting.Numerics;
using UnityEngine;
using UnityEngine.UI;

public class UI_Parking: MonoBehaviour
{
    public Button back;
    public Text gradeText;
    public Text numPerMinText;
    public Text percentText;
    public Text parkingUpdateCost;
    public Text adUpdateCost;
    public Button parkingUpdate;
    public Button advertiseUpdate;
    public Text advertiseGradeText;
    public Slider slider;
    public Text advertisePersonPerMin;
    public Image upgradePark;
    public Image upgradeAd;
    public Sprite canUpdate;
    public Sprite canNotUpdate;
    public int spaceNum;
    public Text CarNum;
    /// <summary>
    /// Set by a parking upgrade and consumed once in Back, so UpdateNavMesh is scheduled only when
    /// parking changed while the panel was open.
    /// </summary>
    bool isUp;

    private void Start()
    {
        gradeText.text = ParkingData.parkingData.currentGrade.ToString();
        advertiseGradeText.text = ParkingData.parkingData.currentAdGrade.ToString();
        slider.maxValue = 100;
        // Occupancy as a percentage with one decimal: 12 used of 40 spaces gives 30.0. The float
        // casts keep the division from truncating to 0.
        percentText.text = ((float)ParkingData.parkingData.getShowUseNum() / (float)ParkingData.parkingData.ShowSpaceNum() * 100).ToString("#0.0");
        // Visitors per minute grow by 0.8 per ad grade, starting from 8 at grade 1; grade 3 gives
        // 0.8 * 2 + 8 = 9.6.
        numPerMinText.text = (0.8f * (ParkingData.parkingData.currentAdGrade - 1) + 8).ToString();

        if (ParkingData.parkingData.currentAdGrade < 100)
        {
            // The ad upgrade price is 2^(grade+1), so grade 1 costs 4 and grade 3 costs 16; it is
            // shown only below the grade-100 cap.
            adUpdateCost.text = FormatChange.instance.NumberFormatChange(BigDecimal.Pow(2, ParkingData.parkingData.currentAdGrade + 1).ToString());
            advertiseUpdate.enabled = false;
        }
        if (ParkingData.parkingData.currentGrade < 19)
            parkingUpdateCost.text = FormatChange.instance.NumberFormatChange(ParkingData.parkingData.cost[ParkingData.parkingData.currentGrade - 1].ToString());
        advertisePersonPerMin.text = numPerMinText.text;
        slider.value = ParkingData.parkingData.currentAdGrade;
        // ButtonJudge applies the max-level state, then ButtonState sets each button by cap and
        // cash; a maxed track fails ButtonState's test and stays disabled.
        ButtonJudge();
        ButtonState();
    }

    void Update()
    {

    }
    public void OnEnable()
    {
        // Color takes 0..1 floats, so the byte channel values are divided by 255.
        FullScreenMaskManager.Instance.Show(new Color(0x03, 0xad, 0x9c, 0xff) / 255f,Color.white);
    }
    /// <summary>
    /// 刷新
    /// </summary>
    private void FixedUpdate()
    {
        // Runs every physics step, so the percentage and car count follow cars arriving and
        // leaving while the panel is open.
        percentText.text = ((float)ParkingData.parkingData.getShowUseNum() / (float)ParkingData.parkingData.ShowSpaceNum() * 100).ToString("#0.0");
        CarNum.text = ParkingData.parkingData.getShowUseNum().ToString();

        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Back();
        }

    }
    /// <summary>
    /// 更改停车场
    /// </summary>
    public void ParkingUpdate()
    {
        // Tutorial step 15 is allowed through: it closes the hint and moves the tutorial to 16.
        // Any other step below 21 hides the parking object and blocks the purchase.
        if (Teach.Instance.CurTeachStatus == 15)
        {
            UI_Teach.Instance.Close();
            Teach.Instance.SetStatus(16, 1);
        }
        else if (Teach.Instance.CurTeachStatus < 21)
        {
            parking.SetActive(false);
            return;
        }
        if (ParkingData.parkingData.currentGrade < MarketManager.Instance.PARKINGLV_MAX1)
        {
            // The price is parsed to BigInteger from its string form so it can be compared with,
            // and subtracted from, the BigInteger cash.
            System.Numerics.BigInteger oneCost = System.Numerics.BigInteger.Parse(ParkingData.parkingData.cost[ParkingData.parkingData.currentGrade - 1].ToString());
            if (GameData.Instance.Cash >= oneCost && ParkingData.parkingData.currentGrade < 19)
            {
                Sound.Instance.PlayAudioByName("8");
                // Cash is taken before the manager calls, which rebuild the parking, its spaces,
                // the queue and the VIP cars for the new grade.
                GameData.instance.AddCash(-oneCost);
                //更新停车场
                MarketManager.Instance.updateParking();
                //更新立体停车场
                FamilyManager.Instance.UpdateParkingNum();
                //更新车位生成点
                FamilyManager.Instance.updateParking();
                FamilyManager.Instance.FixRemainShow();
                FamilyManager.Instance.UpdateQueue();
                VipCarManager.Instance.updateParking();


                isUp = true;
                // The grade label is read after the manager calls, so it shows the grade they
                // leave; the state is then saved.
                gradeText.text = ParkingData.parkingData.currentGrade.ToString();
                ParkingData.parkingData.currentGrade = int.Parse(gradeText.text);
                GameData.Instance.WriteAll();
                // At grade 19 there is no next price to show, so the buttons are refreshed and the
                // method returns before the ad labels below.
                if (ParkingData.parkingData.currentGrade == 19)
                {
                    ButtonJudge();
                    ButtonState();
                    return;
                }
                parkingUpdateCost.text = FormatChange.instance.NumberFormatChange(ParkingData.parkingData.cost[ParkingData.parkingData.currentGrade - 1].ToString());
                ButtonJudge();
                ButtonState();
            }
        }
        numPerMinText.text = (0.8f * (ParkingData.parkingData.currentAdGrade - 1) + 8).ToString();
        if (ParkingData.parkingData.currentAdGrade < 100)
            adUpdateCost.text = FormatChange.instance.NumberFormatChange(BigDecimal.Pow(2, ParkingData.parkingData.currentAdGrade + 1).ToString());
    }

    /// <summary>
    /// 升级广告系统
    /// </summary>
    public void AdvertiseUpdate()
    {
        // Step 18, and any step from 21 on, lets the purchase go ahead; earlier steps hide the
        // advertise object and return.
        if (Teach.Instance.CurTeachStatus != 18 && Teach.Instance.CurTeachStatus < 21)
        {
            advertise.SetActive(false);
            return;
        }
        if (ParkingData.parkingData.currentAdGrade <= 99)
        {
            // Cash is cast to BigDecimal to compare with 2^(grade+1); the whole part of that price
            // is then subtracted as a BigInteger.
            if ((BigDecimal)GameData.instance.Cash >= BigDecimal.Parse(BigDecimal.Pow(2, ParkingData.parkingData.currentAdGrade + 1).ToString()) && ParkingData.parkingData.currentAdGrade < 100)
            {
                GameData.instance.AddCash(-System.Numerics.BigInteger.Parse(BigDecimal.Parse(BigDecimal.Pow(2, ParkingData.parkingData.currentAdGrade + 1).ToString()).GetWholePart().ToString()));
                Sound.Instance.PlayAudioByName("8");
                // The slider and the grade rise together, and the slider maximum of 100 matches
                // the ad cap.
                slider.value += 1;
                ParkingData.parkingData.currentAdGrade++;
                ButtonState();
                GameData.instance.WriteParkingInfo();
                FamilyManager.Instance.CreatorFamily();
                advertiseGradeText.text = ParkingData.parkingData.currentAdGrade.ToString();
                if (ParkingData.parkingData.currentAdGrade == 100)
                {
                    ButtonJudge();
                }
                ButtonJudge();
                // At tutorial step 18, reaching ad grade 3 closes the hint and moves the tutorial
                // to 19.
                if (Teach.Instance.CurTeachStatus == 18 && ParkingData.parkingData.currentAdGrade == 3)
                {
                    UI_Teach.Instance.Close();
                    Teach.Instance.SetStatus(19, 1);
                }
                ButtonState();
            }
        }
        numPerMinText.text = (0.8f * (ParkingData.parkingData.currentAdGrade - 1) + 8).ToString();
        if (ParkingData.parkingData.currentAdGrade < 100)
        {
            adUpdateCost.text = FormatChange.instance.NumberFormatChange(BigDecimal.Parse(BigDecimal.Pow(2, ParkingData.parkingData.currentAdGrade + 1).ToString()).ToString());
        }
        advertisePersonPerMin.text = numPerMinText.text;
    }

    /// <summary>
    /// 按钮条件
    /// </summary>
    public void ButtonJudge()
    {
        // At a cap, the button gets the disabled sprite and its Cost child text becomes a
        // max-level label; the Find path must match the child names under this panel.
        if (ParkingData.parkingData.currentGrade == 19)
        {
            upgradePark.sprite = canNotUpdate;
            upgradePark.GetComponent<Button>().enabled = false;
            transform.Find("BT_ParkingUpdate/Cost").GetComponent<Text>().text = "已满级";
        }
        if (ParkingData.parkingData.currentAdGrade == 100)
        {
            upgradeAd.sprite = canNotUpdate;
            upgradeAd.GetComponent<Button>().enabled = false;
            transform.Find("BT_AdvertiseUpdate/Cost").GetComponent<Text>().text = "已满级";
        }
    }
    /// <summary>
    /// 按钮动画
    /// </summary>
    public void ButtonState()
    {
        // Both buttons and both objects are first reset to disabled, so only the two checks below
        // can enable them.
        upgradePark.sprite = canNotUpdate;
        upgradePark.GetComponent<Button>().enabled = false;
        upgradeAd.sprite = canNotUpdate;
        upgradeAd.GetComponent<Button>().enabled = false;
        advertise.SetActive(false);
        parking.SetActive(false);
        if (ParkingData.parkingData.currentGrade < MarketManager.Instance.PARKINGLV_MAX1
            && GameData.instance.Cash >= System.Numerics.BigInteger.Parse(ParkingData.parkingData.cost[ParkingData.parkingData.currentGrade - 1].ToString()))
        {
            upgradePark.sprite = canUpdate;
            upgradePark.GetComponent<Button>().enabled = true;
            parking.SetActive(true);
        }
        // The ad button is enabled below grade 100 when cash covers 2^(grade+1), for example 16 at
        // grade 3.
        if (ParkingData.parkingData.currentAdGrade < 100
            && (BigDecimal)GameData.instance.Cash >= BigDecimal.Parse(BigDecimal.Pow(2, ParkingData.parkingData.currentAdGrade + 1).ToString()))
        {
            upgradeAd.sprite = canUpdate;
            upgradeAd.GetComponent<Button>().enabled = true;
            advertise.SetActive(true);
        }
    }
    public GameObject advertise;
    public GameObject parking;
    /// <summary>
    /// 注销面板
    /// </summary>
    public void Back()
    {
        // Before tutorial step 20 the panel cannot be closed; at step 20 the hint is closed and
        // closing goes ahead.
        if (Teach.Instance.CurTeachStatus < 20)
        {
            return;
        }
        else if (Teach.Instance.CurTeachStatus == 20)
        {
            UI_Teach.Instance.Close();
        }
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        
        // Touch control, just restored, is taken back unless the tutorial is at step 49, 34 or 40.
        if (Teach.Instance.CurTeachStatus != 49
            && Teach.Instance.CurTeachStatus != 34
            && Teach.Instance.CurTeachStatus != 40)
        {
            AndroidTouch.Instance.IsCanControol = false;
        }
        UI_MainMenu.Instance.CheckTaskComplete();
        if (isUp)
        {
            isUp = false;
            // Calls UpdateNavMesh by name on MarketManager with a near-zero delay before this
            // panel is destroyed.
            MarketManager.Instance.Invoke("UpdateNavMesh", 5E-26f);
        }
        Destroy(gameObject);
    }
}
