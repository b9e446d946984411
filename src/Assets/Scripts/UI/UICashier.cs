/*
 * Drives the cashier panel: it builds one row per hired cashier from a prefab, shows each row's
 * upgrade price, per-minute rate and queue length, and lets the player hire cashiers or raise a
 * cashier's grade with cash. All lasting state lives in GameData.instance (CashierNum,
 * CashierGrade, Cash, CounterNum, epicTimes), and queue counts come from CheckerManager; this
 * component reads and changes that state and mirrors it into Text elements it finds by scene path.
 * Start builds the rows and sets the buttons. AddItem and UpdateGrade change state, then call
 * Refresh and UpdateButtonState to redraw and GameData.WriteCashiers to save. Every row must be
 * named employGrid0, employGrid1, … under the content object, because each lookup rebuilds that
 * path, and several price lookups read the row index from the name of the selected UI object's
 * parent.
 */
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CognitioConsulting.Numerics;
using Vector3 = UnityEngine.Vector3;
using Quaternion = UnityEngine.Quaternion;



/// <summary>
/// Component on the panel root. Close destroys its GameObject, so anything held only in fields is
/// lost on close, while everything kept in GameData survives.
/// </summary>
public class UICashier : MonoBehaviour
{
    /// <summary>
    /// Static slot exposed through the UIcashier property; no method in this class assigns it.
    /// </summary>
    public static UICashier UIcashier1;
    public static UICashier UIcashier { get { return UIcashier1; } set { UIcashier1 = value; } }
    /// <summary>
    /// Prefab for one cashier row. Later lookups expect it to have the children
    /// cashierEmploy/grade, cashierEmploy/serialNumber, bt_update, bt_update/costText,
    /// bt_update/GameObject, perMinText and waitNum.
    /// </summary>
    public GameObject cashierPreb;
    /// <summary>
    /// Row that holds the hire button; it is moved after the cashier rows each time rows are added.
    /// </summary>
    public GameObject addItem;
    /// <summary>
    /// Parent of the cloned rows; Start overwrites any Inspector value by walking Cashier_bg/Scroll
    /// View/Viewport/content under this transform.
    /// </summary>
    public RectTransform contentRectTransform;
    /// <summary>
    /// Forwards both reads and writes to GameData.instance.serverdNum, so this panel holds no copy
    /// of the value.
    /// </summary>
    public int serverdNum { get { return GameData.instance.serverdNum; } set { GameData.instance.serverdNum = value; } }
    int curCashierNum = 1;
    public int CurCashierNum { get { return curCashierNum; } set { curCashierNum = value; } }
    /// <summary>
    /// Highest allowed cashier count. Start fills it, and both Start and AddItem hide the hire row
    /// once CashierNum equals it.
    /// </summary>
    private int cashierNumMax; public int CashierNumMax { get { return cashierNumMax; }set { cashierNumMax = value; } }
    public Text ServerdNumText;
    public Text PerMinText;
    /// <summary>
    /// Shows the total queue length that Refresh sums over all rows.
    /// </summary>
    public Text WaitNumText;
    public Text UpdateCostText;
    /// <summary>
    /// Shows the price of the next hire, taken from UpdateCostNum for the current count.
    /// </summary>
    public Text EmployCostText;
    /// <summary>
    /// Shows GameData.instance.CashierNum; Start, Refresh and AddItem rewrite it.
    /// </summary>
    public Text CashierNumText;
    public float perMinText;
    /// <summary>
    /// Total of all rows' queue counts, reset to 0 and summed again on every Refresh.
    /// </summary>
    public float waitedNum;
    public BigInteger UpdateCost;
    public BigInteger EmployCost;
    /// <summary>
    /// Set to true when UpdateGrade handles employGrid3 below grade 50.
    /// </summary>
    public bool canClick;
    public Image employ;
    public Image update;
    /// <summary>
    /// The can… and canNot… sprites are swapped onto the hire and upgrade buttons, depending on
    /// whether the action is currently allowed.
    /// </summary>
    public Sprite canEmploySprite;
    public Sprite canNotEmploySprite;
    public Sprite canUpdateSprite;
    public Sprite canNotSprite;
    /// <summary>
    /// Indicator child of the hire button, found in Start; EmployButton and JudgmentCashier show it
    /// only when hiring is allowed.
    /// </summary>
    public GameObject addobj;
    /// <summary>
    /// Per-row indicator under each bt_update, filled by UpdateButtonState; the eight slots cover
    /// row indices 0 to 7.
    /// </summary>
    public GameObject[] updateObj = new GameObject[8];

    /// <summary>
    /// Order matters. LoadItem must run first, because it creates the rows that every later lookup
    /// finds by path, and it calls Refresh. JudgmentCashier then sets the hire button from the
    /// counter requirements. EmployButton runs after it so that too little cash can override an
    /// enabled state. UpdateButtonState finally sets each row's upgrade button.
    /// </summary>
    void Start()
    {
        CashierNumText.text = GameData.instance.CashierNum.ToString();
        // GameObject.Find only returns active objects, so the panel and the hire row must be
        // active when Start runs.
        addobj = GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ/GameObject").gameObject;
        // This path is searched under this transform, while the GameObject.Find calls elsewhere
        // search the whole scene for the path.
        contentRectTransform = transform.Find("Cashier_bg").Find("Scroll View").Find("Viewport").Find("content").GetComponent<RectTransform>();
        // The ID of the eighth entry in CashierData's list becomes the hire limit that is compared
        // with CashierNum here and in AddItem.
        cashierNumMax = CashierData.cashierData.datalist[7].ID;
        LoadItem(GameData.instance.CashierNum);
        // The large index pushes the hire row after the rows LoadItem just placed from sibling
        // index 2 onward.
        addItem.transform.SetSiblingIndex(9999);
        // Below the limit, the label gets the price of the next hire, which depends only on the
        // current count. For example, with 3 cashiers UpdateCostNum gives 250000, which is then
        // passed through NumberFormatChange.
        if (GameData.instance.CashierNum != cashierNumMax)
        {
            EmployCostText.text = FormatChange.instance.NumberFormatChange(UpdateCostNum(GameData.instance.CashierNum).ToString());
        }
        else
        {
            // At the limit, the whole hire row is hidden instead of showing a price.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid").SetActive(false);
        }
        JudgmentCashier();
        EmployButton();
        UpdateButtonState();
    }

    /// <summary>
    /// The mask is shown only when MarketManager reports full-screen mode 2. Each colour channel is
    /// written as a 0–255 value divided by 255 to get Unity's 0–1 range.
    /// </summary>
    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        FullScreenMaskManager.Instance.Show(new Color(3 / 255f, 173 / 255f, 156 / 255f, 255 / 255f),
            new Color(247 / 255f, 249 / 255f, 252 / 255f, 255 / 255f));
    }
    /// <summary>
    /// Runs every frame. While the new-city tutorial flag is 1, Close is called again each frame,
    /// so the panel closes on the first frame the tutorial status is 25 or higher.
    /// </summary>
    public void Update()
    {
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            Close();
        }
    }

    /// <summary>
    /// Closing is refused while the tutorial status is below 25, which keeps the panel open during
    /// the earlier tutorial steps.
    /// </summary>
    public void Close()
    {
        if (Teach.Instance.CurTeachStatus < 25)
        {
            return;
        }
        // At exactly status 25, the tutorial overlay closes together with the panel.
        if (Teach.Instance.CurTeachStatus == 25)
        {
            UI_Teach.Instance.Close();
        }

        // Releases shared UI state before the panel goes away: the open-UI id is reset, touch
        // control is turned on, and the mask is hidden.
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // Touch control was set to true just above. It is switched back off unless the tutorial
        // status is 49, 34 or 40, so at any other status the panel closes with touch control
        // disabled.
        if (!(Teach.Instance.CurTeachStatus == 49 || Teach.Instance.CurTeachStatus == 34 || Teach.Instance.CurTeachStatus == 40))
        {
            AndroidTouch.Instance.IsCanControol = false;
        }

        // The main menu re-checks tasks after the panel closes, so it sees any hires or upgrades
        // made here.
        UI_MainMenu.Instance.CheckTaskComplete();
        Sound.Instance.PlayAudioByName("10");
        // Destroying the GameObject discards every field value; anything that must persist was
        // already written to GameData.
        Destroy(this.gameObject);
    }

    /// <summary>
    /// Despite its name, this gives the price of hiring the next cashier, chosen by how many are
    /// already hired. With 1 hired the next costs 100; with 4 hired it costs 100000000000. Counts
    /// outside 1–7, including 0 and 8, return 0. EmployButton, JudgmentCashier, AddItem and Start
    /// use it for the hire button and label, not for grade upgrades.
    /// </summary>
    public BigInteger UpdateCostNum(int curCashierNum)
    {
        if (curCashierNum == 1)
        {
            return BigInteger.Parse("100");
        }
        if (curCashierNum == 2)
        {
            return BigInteger.Parse("1000");
        }
        if (curCashierNum == 3)
        {
            return BigInteger.Parse("250000");
        }
        if (curCashierNum == 4)
        {
            return BigInteger.Parse("100000000000");
        }
        if (curCashierNum == 5)
        {
            return BigInteger.Parse("10000000000000");
        }
        if (curCashierNum == 6)
        {
            return BigInteger.Parse("1000000000000000");
        }
        if (curCashierNum == 7)
        {
            return BigInteger.Parse("100000000000000000");
        }
        else
        {
            return BigInteger.Parse("0");
        }
    }

    /// <summary>
    /// Sets the hire button with cash as the first test. It hides the indicator, and if Cash is
    /// below the next hire price it disables the Button and shows the can't-employ sprite. Only
    /// when cash suffices does JudgmentCashier decide from the built counters. Example: with 2
    /// cashiers and 900 cash against a price of 1000, the button stays disabled and counters are
    /// never checked.
    /// </summary>
    public void EmployButton()
    {
        // The indicator starts hidden, so only a passing JudgmentCashier branch can show it again.
        addobj.SetActive(false);

        if (GameData.instance.Cash < UpdateCostNum(GameData.instance.CashierNum))
        {
            // Disabling the Button component stops clicks but leaves the row visible.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
            addobj.SetActive(false);
        }
        else
        {
            JudgmentCashier();
        }
    }

    /// <summary>
    /// Decides the hire button from CashierNum and GameData.CounterNum. For counts 2 to 6, the next
    /// hire needs at least 2, 3, 6, 7 and 8 counters. A blocked hire also writes a red message into
    /// the row's description text naming the area to build. Counts 1 and 7 enable the button
    /// without a counter check. CashierNum does not change inside, so at most one of the separate
    /// if blocks acts.
    /// </summary>
    public void JudgmentCashier()
    {
        // With one cashier, the second hire has no counter requirement and no cash check here;
        // EmployButton supplies the cash check when it calls this.
        if (GameData.instance.CashierNum == 1)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
            addobj.SetActive(true);
        }
        if (GameData.instance.CashierNum == 2)
        {
            // Only this branch also checks cash, and both a missing counter and too little cash
            // lead to the same counter message.
            if (GameData.instance.CounterNum < 2 || GameData.instance.Cash < UpdateCostNum(GameData.instance.CashierNum))
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                // The description text is written only on the blocked path; the enabled path
                // leaves whatever text it already had.
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：水果专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        // With three cashiers, the fourth hire needs at least three counters.
        if (GameData.instance.CashierNum == 3)
        {
            if (GameData.instance.CounterNum < 3)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：肉铺专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        // With four cashiers, the fifth hire needs six counters, a jump of three from the previous
        // requirement.
        if (GameData.instance.CashierNum == 4)
        {
            if (GameData.instance.CounterNum < 6)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：化妆品专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        // With five cashiers, the sixth hire needs seven counters.
        if (GameData.instance.CashierNum == 5)
        {
            if (GameData.instance.CounterNum < 7)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：服饰专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        // With six cashiers, the seventh hire needs eight counters.
        if (GameData.instance.CashierNum == 6)
        {
            if (GameData.instance.CounterNum < 8)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canNotEmploySprite;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().text = "你需要先建造：电子设备专区";
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/description").gameObject.GetComponent<Text>().color = new Color32(205, 38, 38, 255);
                addobj.SetActive(false);
            }
            else
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Image>().sprite = canEmploySprite;
                addobj.SetActive(true);
            }
        }
        // At seven cashiers, the button and indicator are enabled but the sprite is left as it
        // was; the eighth hire still passes through AddItem's tutorial, market-level and cash
        // checks.
        if (GameData.instance.CashierNum == 7)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = true;
            addobj.SetActive(true);
        }
    }

    /// <summary>
    /// Upgrade price for one cashier row. The row comes from the selected UI object: the last
    /// character of its parent's name is parsed as the row index, and 1 is added. A press inside
    /// employGrid3 gives '3', so case 4 is used. Requires a selected object whose parent name ends
    /// in a digit.
    /// </summary>
    public BigInteger UpdateCashierFormula(int curCashierNum)
    {
        int cashierNo = int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(EventSystem.current.currentSelectedGameObject.transform.parent.name.Length - 1, 1)) + 1;
        switch (cashierNo)
        {
            case 1:
                // Every case has the same shape. A base price is cut by 2% for each count in
                // epicTimes[16], multiplied by a per-row growth factor raised to grade − 1, and
                // truncated by GetWholePart. Row 1 at grade 3 with epicTimes[16] = 5: 5 × 0.9 =
                // 4.5, times 1.6² = 2.56, gives 11.52, so the result is 11.
                return ((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart();
            case 2:
                return ((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart();
            case 3:
                return ((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart();
            case 4:
                // Row 4 doubles per grade: at grade 11 with epicTimes[16] = 0, it is 250 × 2^10 =
                // 256000.
                return ((BigDecimal)(250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2f, (BigInteger)(GameData.instance.CashierGrade[3] - 1))).GetWholePart();
            case 5:
                return ((BigDecimal)(1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, (BigInteger)(GameData.instance.CashierGrade[4] - 1))).GetWholePart();
            case 6:
                return ((BigDecimal)(2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, (BigInteger)(GameData.instance.CashierGrade[5] - 1))).GetWholePart();
            case 7:
                return ((BigDecimal)(10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, (BigInteger)(GameData.instance.CashierGrade[6] - 1))).GetWholePart();
            // Rows 7 and 8 share base 10000 and factor 2.2, so at equal grades they cost the same.
            case 8:
                return ((BigDecimal)(10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, (BigInteger)(GameData.instance.CashierGrade[7] - 1))).GetWholePart();
            // A row number outside 1–8 reaches BigInteger.Parse(null), which throws
            // ArgumentNullException, so no value is returned for such input.
            default:
                return BigInteger.Parse((string)null);
        }
    }

    /// <summary>
    /// Same price formulas as UpdateCashierFormula, but the row is the 1-based cashierNum argument,
    /// so no button has to be selected. UpdateButtonState uses it for every row. Example:
    /// cashierNum 3 at grade 2 with epicTimes[16] = 0 gives 15 × 1.9 = 28.5, truncated to 28.
    /// </summary>
    public BigInteger updateCostShow(int cashierNum)
    {
        switch (cashierNum)
        {
            case 1:
                return ((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart();
            case 2:
                return ((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart();
            case 3:
                return ((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart();
            case 4:
                return ((BigDecimal)(250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2f, (BigInteger)(GameData.instance.CashierGrade[3] - 1))).GetWholePart();
            case 5:
                return ((BigDecimal)(1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, (BigInteger)(GameData.instance.CashierGrade[4] - 1))).GetWholePart();
            case 6:
                return ((BigDecimal)(2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, (BigInteger)(GameData.instance.CashierGrade[5] - 1))).GetWholePart();
            case 7:
                return ((BigDecimal)(10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, (BigInteger)(GameData.instance.CashierGrade[6] - 1))).GetWholePart();
            case 8:
                return ((BigDecimal)(10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, (BigInteger)(GameData.instance.CashierGrade[7] - 1))).GetWholePart();
            default:
                return BigInteger.Parse((string)null);
        }
    }

    /// <summary>
    /// First resets every hired row's upgrade button to disabled. It then re-enables only rows
    /// below grade 50 whose current price is covered by Cash. Because of the reset, a row that
    /// became unaffordable since the last call is switched off too. Rows at grade 50 always end
    /// disabled.
    /// </summary>
    public void UpdateButtonState()
    {
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<Image>().sprite = canNotSprite;
            // The ChangAn component on bt_update is switched off along with the sprite change, and
            // back on only when the upgrade is possible.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<ChangAn>().enabled = false;

            // The indicator is looked up again on each call, so updateObj matches the rows now in
            // the scene; only indices below CashierNum are written.
            updateObj[i] = GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update/GameObject").gameObject;
            updateObj[i].SetActive(false);
            // 50 is the grade cap, the same cap UpdateGrade enforces and at which Refresh shows
            // the max-level label.
            if (GameData.instance.CashierGrade[i] < 50)
            {
                // updateCostShow takes the 1-based row number, hence 1 + i. Example: i = 0 at
                // grade 1 needs Cash of at least 5 when epicTimes[16] is 0.
                if (GameData.instance.Cash >= updateCostShow(1 + i))
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<Image>().sprite = canUpdateSprite;
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/bt_update").GetComponent<ChangAn>().enabled = true;
                    updateObj[i].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Entry point for an upgrade press; below tutorial status 26 it does nothing. Otherwise it
    /// finds the row of the selected object's parent and passes that row's bt_update to
    /// UpdateGrade.
    /// </summary>
    public void UpdateCashier(int curCashierNum)
    {
        if (Teach.Instance.CurTeachStatus < 26)
        {
            return;
        }
        // The null test covers a call with nothing selected. The name test means a press inside
        // addEmployGrid, where the hire button sits, never starts an upgrade; this is why
        // AddItem's call ends here after a hire.
        if (EventSystem.current.currentSelectedGameObject != null && EventSystem.current.currentSelectedGameObject.transform.parent.name != "addEmployGrid")
        {
            UpdateGrade(GameObject.Find("Cashier_bg/Scroll View/Viewport/content/" + EventSystem.current.currentSelectedGameObject.transform.parent.name).transform.Find("bt_update").gameObject);
        }
    }

    /// <summary>
    /// Writes row i's cost and grade texts right after an upgrade. The cost comes from
    /// UpdateCashierFormula and the grade from the last character of the parent name, both read
    /// through the selected object's row, so the texts belong to row i only when that row is the
    /// one pressed, as in UpdateGrade. The cost is written unformatted; the Refresh at the end of
    /// UpdateGrade replaces it with the formatted price.
    /// </summary>
    public void DataChange(int i)
    {
        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i).transform.Find("bt_update/costText").GetComponent<Text>().text = UpdateCashierFormula(int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(EventSystem.current.currentSelectedGameObject.transform.parent.name.Length - 1, 1)) + 1).ToString();
        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i).transform.Find("cashierEmploy/grade").GetComponent<Text>().text = GameData.instance.CashierGrade[int.Parse(EventSystem.current.currentSelectedGameObject.transform.parent.name.Substring(EventSystem.current.currentSelectedGameObject.transform.parent.name.Length - 1, 1))].ToString();
    }

    /// <summary>
    /// Upgrades the row that owns obj, identified by the parent name employGrid0 to employGrid7.
    /// For a row below grade 50 with enough cash, it takes the price, plays a sound, raises the
    /// grade, rewrites the row's texts and tells CheckerManager the new grade. The per-minute text
    /// is rewritten whether or not the purchase happened. Any other parent name goes to the default
    /// case, so only the redraw and save after the switch run.
    /// </summary>
    public void UpdateGrade(GameObject obj)
    {
        switch (obj.transform.parent.name)
        {
            case "employGrid0":
                if (GameData.instance.CashierGrade[0] < 50)
                {
                    // The price is computed twice, once for the check and once for the payment.
                    // Nothing in between changes Cash or the grade, so both calls give the same
                    // value. Example: grade 1 with epicTimes[16] = 0 costs 5 and leaves the row at
                    // grade 2.
                    if (GameData.instance.Cash >= UpdateCashierFormula(1))
                    {
                        // Spending is done by passing the negated price to AddCash.
                        GameData.instance.AddCash(-UpdateCashierFormula(1));
                        Sound.Instance.PlayAudioByName("8");
                        // The grade is raised before DataChange and UpdateChecker, so both see the
                        // new value.
                        GameData.instance.CashierGrade[0]++;
                        this.DataChange(0);
                        // CheckerManager receives the 0-based row index together with the new
                        // grade.
                        CheckerManager.Instance.UpdateChecker(0, GameData.instance.CashierGrade[0]);
                    }
                    // Per-minute rate: base 5 plus about 0.1 per grade above 1, with that increase
                    // raised 5% for each count in epicTimes[13]; the base itself is not scaled.
                    // Grade 11 with epicTimes[13] = 2 gives 5 + 0.1 × 10 × 1.1 = 6.1.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                    // Only this row switches to the max-level label inside its own case; the other
                    // rows get that label from Refresh.
                    if (GameData.instance.CashierGrade[0] == 50)
                    {
                        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
                    }
                }
                else
                {
                    // Already at 50: no cash is taken, and only the label is set.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Row 2 uses the same formulas as row 1: price base 5 with factor 1.6, and rate base 5
            // with step about 0.1.
            case "employGrid1":
                if (GameData.instance.CashierGrade[1] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(2))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(2));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[1]++;
                        this.DataChange(1);
                        CheckerManager.Instance.UpdateChecker(1, GameData.instance.CashierGrade[1]);
                    }
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Row 3: price base 15 with factor 1.9, and rate base 7 with step 0.14.
            case "employGrid2":
                if (GameData.instance.CashierGrade[2] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(3))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(3));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[2]++;
                        this.DataChange(2);
                        CheckerManager.Instance.UpdateChecker(2, GameData.instance.CashierGrade[2]);
                    }
                    // At grade 6 with epicTimes[13] = 0, the rate is 7 + 0.14 × 5 = 7.7.
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Row 4: price base 250 with factor 2, and rate base 8 with step 0.16.
            case "employGrid3":
                if (GameData.instance.CashierGrade[3] < 50)
                {
                    canClick = true;
                    if (GameData.instance.Cash >= UpdateCashierFormula(4))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(4));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[3]++;
                        this.DataChange(3);
                        CheckerManager.Instance.UpdateChecker(3, GameData.instance.CashierGrade[3]);
                    }
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Row 5: price base 1200 with factor 2.1, and rate base 10 with step of about 0.2.
            case "employGrid4":
                if (GameData.instance.CashierGrade[4] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(5))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(5));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[4]++;
                        this.DataChange(4);
                        CheckerManager.Instance.UpdateChecker(4, GameData.instance.CashierGrade[4]);
                    }
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Row 6: price base 2500 with factor 2.15, and rate base 12 with step 0.24.
            case "employGrid5":
                if (GameData.instance.CashierGrade[5] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(6))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(6));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[5]++;
                        this.DataChange(5);
                        CheckerManager.Instance.UpdateChecker(5, GameData.instance.CashierGrade[5]);
                    }
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Row 7: price base 10000 with factor 2.2, and rate base 14 with step 0.28.
            case "employGrid6":
                if (GameData.instance.CashierGrade[6] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(7))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(7));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[6]++;
                        this.DataChange(6);
                        CheckerManager.Instance.UpdateChecker(6, GameData.instance.CashierGrade[6]);
                    }
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = "已满级";
                }
                break;
            // Row 8 uses row 7's formulas, and this case also rewrites its own queue count from
            // CheckerManager.
            case "employGrid7":
                if (GameData.instance.CashierGrade[7] < 50)
                {
                    if (GameData.instance.Cash >= UpdateCashierFormula(8))
                    {
                        GameData.instance.AddCash(-UpdateCashierFormula(8));
                        Sound.Instance.PlayAudioByName("8");
                        GameData.instance.CashierGrade[7]++;
                        this.DataChange(7);
                        CheckerManager.Instance.UpdateChecker(7, GameData.instance.CashierGrade[7]);
                    }
                    else
                    {
                        GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = "已满级";
                    }
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(7).ToString();
                }
                else
                {
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/bt_update/costText").GetComponent<Text>().text = "已满级";
                    GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(7).ToString();
                }
                break;
            default:
                break;
        }
        // UpdateButtonState reflects the new Cash. Refresh then rewrites every row, including the
        // formatted cost that DataChange wrote unformatted; Refresh also calls UpdateButtonState
        // and WriteCashiers itself.
        UpdateButtonState();
        Refresh();
        GameData.instance.WriteCashiers();
    }
    /// <summary>
    /// Redraws every hired row from GameData. For each row it writes the formatted upgrade price
    /// (or the max-level label at grade 50), the per-minute rate and the queue length from
    /// CheckerManager, and it writes the sum of all rates to Cashier_bg/Serverd. One branch per
    /// CashierNum from 1 to 8 lists the rows; any other count skips the rows and runs only the
    /// tail. The formulas repeat those in UpdateCashierFormula, updateCostShow, UpdateGrade and
    /// ServerdNum, so a change to one has to be repeated in all.
    /// </summary>
    public void Refresh()
    {
        if (GameData.instance.CashierNum == 1)
        {
            // NumberFormatChange formats the price's decimal string; the check just below replaces
            // it with the label at grade 50.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            // With a single cashier, the panel total equals that cashier's rate.
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
        }
        else if (GameData.instance.CashierNum == 2)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            // The total is the sum of the row rates. With grades 1 and 3 and epicTimes[13] = 0, it
            // is 5 + 5.2 = 10.2.
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
        }
        else if (GameData.instance.CashierNum == 3)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            // Row 3 at grade 3 with epicTimes[16] = 0 shows 15 × 1.9² = 54.15, truncated to 54.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
        }
        else if (GameData.instance.CashierNum == 4)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            // Row 4 passes the growth factor as 2 here, where UpdateCashierFormula writes 2f.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, (BigInteger)(GameData.instance.CashierGrade[3] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
        }
        else if (GameData.instance.CashierNum == 5)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, (BigInteger)(GameData.instance.CashierGrade[3] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            // Row 5 at grade 2 with epicTimes[16] = 0 shows 1200 × 2.1 = 2520.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, (BigInteger)(GameData.instance.CashierGrade[4] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
        }
        else if (GameData.instance.CashierNum == 6)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, (BigInteger)(GameData.instance.CashierGrade[3] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, (BigInteger)(GameData.instance.CashierGrade[4] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, (BigInteger)(GameData.instance.CashierGrade[5] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[5] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(5).ToString();
        }
        else if (GameData.instance.CashierNum == 7)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, (BigInteger)(GameData.instance.CashierGrade[3] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, (BigInteger)(GameData.instance.CashierGrade[4] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, (BigInteger)(GameData.instance.CashierGrade[5] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[5] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, (BigInteger)(GameData.instance.CashierGrade[6] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[6] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(5).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(6).ToString();
        }
        else if (GameData.instance.CashierNum == 8)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[0] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[0] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(5 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.6f, (BigInteger)(GameData.instance.CashierGrade[1] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[1] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(15 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(1.9f, (BigInteger)(GameData.instance.CashierGrade[2] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[2] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(250 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2, (BigInteger)(GameData.instance.CashierGrade[3] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[3] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(1200 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.1f, (BigInteger)(GameData.instance.CashierGrade[4] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[4] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(2500 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.15f, (BigInteger)(GameData.instance.CashierGrade[5] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[5] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, (BigInteger)(GameData.instance.CashierGrade[6] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[6] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/bt_update/costText").GetComponent<Text>().text = FormatChange.instance.NumberFormatChange(((BigDecimal)(10000 * (1 - GameData.instance.epicTimes[16] * 0.02f)) * BigDecimal.Pow(2.2f, (BigInteger)(GameData.instance.CashierGrade[7] - 1))).GetWholePart().ToString());
            if (GameData.instance.CashierGrade[7] == 50)
            {
                GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/bt_update/costText").GetComponent<Text>().text = "已满级";
            }
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/perMinText").GetComponent<Text>().text = (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/perMinText").GetComponent<Text>().text = (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/perMinText").GetComponent<Text>().text = (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/perMinText").GetComponent<Text>().text = (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/perMinText").GetComponent<Text>().text = (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            // Row 8 repeats row 7's base 14 and step 0.28, so at equal grades the two rows show
            // equal rates.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/perMinText").GetComponent<Text>().text = (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)).ToString();
            GameObject.Find("Cashier_bg/Serverd").GetComponent<Text>().text = ((5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f)) + (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f))).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid0/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(0).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid1/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(1).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid2/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(2).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid3/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(3).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid4/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(4).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid5/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(5).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid6/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(6).ToString();
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid7/waitNum").GetComponent<Text>().text = CheckerManager.Instance.CheckerQueueNum(7).ToString();
        }

        // After the branch, the hired count, button states and queue total are updated for every
        // count, including counts that matched no branch.
        CashierNumText.text = GameData.instance.CashierNum.ToString();
        UpdateButtonState();
        // The queue total is rebuilt by parsing the waitNum texts written above, so those texts
        // must hold plain integers. WaitNumText is rewritten inside the loop and ends with the
        // full sum; queues of 2, 0 and 3 give 5. With no hired cashiers the loop does not run, so
        // WaitNumText keeps its old text.
        waitedNum = 0;
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            waitedNum += int.Parse(GameObject.Find("Cashier_bg/Scroll View/Viewport/content/employGrid" + i + "/waitNum").GetComponent<Text>().text);
            WaitNumText.text = waitedNum.ToString();
        }
        // Each Refresh ends with a save, so every caller of Refresh also writes cashier data.
        GameData.instance.WriteCashiers();
    }
    /// <summary>
    /// Creates one row per hired cashier from cashierPreb, named employGrid0 upward so the path
    /// lookups elsewhere find them, and fills each row's grade and 1-based serial number. Refresh
    /// then fills prices, rates and queues. Existing rows are not removed first; in this class only
    /// Start calls it.
    /// </summary>
    public void LoadItem(int curCashierNum)
    {
        for (int i = 0; i < GameData.instance.CashierNum; i++)
        {
            Transform cashier = Instantiate(cashierPreb).transform;
            // SetParent keeps the world transform by default, so position, rotation and scale are
            // reset afterwards to place the row at the content's origin at unit scale for the
            // layout.
            cashier.SetParent(contentRectTransform);
            cashier.localPosition = Vector3.zero;
            cashier.localRotation = Quaternion.identity;
            cashier.localScale = Vector3.one;
            // This name is the key that every later lookup and UpdateGrade's switch depend on.
            cashier.name = "employGrid" + i;
            cashier.transform.Find("cashierEmploy/grade").GetComponent<Text>().text = GameData.instance.CashierGrade[i].ToString();
            cashier.transform.Find("cashierEmploy/serialNumber").GetComponent<Text>().text = (i + 1).ToString();
            // Rows take sibling indices 2, 3, … in cashier order, after the first two children of
            // content.
            cashier.SetSiblingIndex(2 + i);
        }
        Refresh();
    }

    /// <summary>
    /// Returns the per-minute rate of the most recently hired cashier. It switches on
    /// GameData.CashierNum and reads the grade of row CashierNum − 1. Example: with 3 cashiers and
    /// row 3 at grade 6, epicTimes[13] = 0, it returns 7 + 0.14 × 5 = 7.7. A count of 0 or above 8
    /// returns 0.
    /// </summary>
    public float ServerdNum(int curCashieNum)
    {
        switch (GameData.instance.CashierNum)
        {
            case 1:
                return (5 + 0.099999994f * (GameData.instance.CashierGrade[0] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            case 2:
                return (5 + 0.099999994f * (GameData.instance.CashierGrade[1] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            case 3:
                return (7 + 0.14f * (GameData.instance.CashierGrade[2] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            case 4:
                return (8 + 0.16f * (GameData.instance.CashierGrade[3] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            case 5:
                return (10 + 0.19999999f * (GameData.instance.CashierGrade[4] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            case 6:
                return (12 + 0.24f * (GameData.instance.CashierGrade[5] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            case 7:
                return (14 + 0.28f * (GameData.instance.CashierGrade[6] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            case 8:
                return (14 + 0.28f * (GameData.instance.CashierGrade[7] - 1) * (1 + GameData.instance.epicTimes[13] * 0.05f));
            default:
                return 0;
        }
    }

    /// <summary>
    /// Hire handler. It first refreshes the hire button, then applies its checks in order: tutorial
    /// status 24 closes the tutorial overlay and continues; any other status below 26 stops;
    /// statuses 27 and 28 stop; and a count equal to CurMarketlv + 2 stops. With enough cash it
    /// pays the hire price for the current count, increments CashierNum and builds the new row;
    /// otherwise it disables the hire button and returns.
    /// </summary>
    public void AddItem()
    {
        EmployButton();
        JudgmentCashier();
        // Status 24 goes on to the checks below; the else-if means it never reaches the below-26
        // return.
        if (Teach.Instance.CurTeachStatus == 24)
        {
            UI_Teach.Instance.Close();
        }
        else if (Teach.Instance.CurTeachStatus < 26)
        {
            return;
        }
        if (Teach.Instance.CurTeachStatus == 28 || Teach.Instance.CurTeachStatus == 27)
        {
            return;
        }
        // Market-level cap: at CurMarketlv 2, hiring stops once 4 cashiers exist.
        if (GameData.instance.CashierNum == GameData.Instance.CurMarketlv + 2)
        {
            return;
        }
        // The price is read before the increment, so with 2 cashiers the hire costs 1000 and
        // leaves 3.
        if (GameData.instance.Cash >= UpdateCostNum(GameData.instance.CashierNum))
        {
            Sound.Instance.PlayAudioByName("8");
            GameData.instance.AddCash(-UpdateCostNum(GameData.instance.CashierNum));
            GameData.instance.CashierNum++;
            EmployButton();
        }
        else
        {
            // Only the Button component is disabled here; sprite and indicator keep the state
            // EmployButton gave them at the top.
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid/bt_employ").gameObject.GetComponent<Button>().enabled = false;
            return;
        }
        // The new row is named after the new last index, CashierNum − 1, and shows CashierNum as
        // its 1-based serial number. Its grade text is not written here or by Refresh, so it shows
        // whatever text the prefab holds.
        Transform cashier = Instantiate(cashierPreb).transform;
        cashier.SetParent(contentRectTransform);
        cashier.localPosition = Vector3.zero;
        cashier.localRotation = Quaternion.identity;
        cashier.localScale = Vector3.one;
        cashier.name = "employGrid" + (GameData.instance.CashierNum - 1);
        cashier.transform.Find("cashierEmploy/serialNumber").GetComponent<Text>().text = (GameData.instance.CashierNum).ToString();
        cashier.SetSiblingIndex(2 + GameData.instance.CashierNum);

        // AddChecker runs before Refresh, which asks CheckerQueueNum for the new row's index as
        // well.
        CheckerManager.Instance.AddChecker();
        CashierNumText.text = GameData.instance.CashierNum.ToString();
        // When called from the hire button, UpdateCashier finds a parent named addEmployGrid and
        // does no upgrade.
        UpdateCashier(GameData.instance.CashierNum);
        Refresh();
        // The label now shows the price of the following hire; at the maximum count UpdateCostNum
        // returns 0, and the row is hidden just below.
        EmployCostText.text = FormatChange.instance.NumberFormatChange(UpdateCostNum(GameData.instance.CashierNum).ToString());
        // The new row was placed by sibling index, so the hire row is pushed after it again.
        addItem.transform.SetSiblingIndex(9999);
        EmployButton();
        UpdateButtonState();
        GameData.instance.WriteCashiers();
        // Reaching cashierNumMax hides the hire row until the panel is destroyed; Start applies
        // the same rule when the panel is built.
        if (GameData.instance.CashierNum == cashierNumMax)
        {
            GameObject.Find("Cashier_bg/Scroll View/Viewport/content/addEmployGrid").SetActive(false);
        }
    }

    public void SetAddItemLayer()
    {

    }
}
