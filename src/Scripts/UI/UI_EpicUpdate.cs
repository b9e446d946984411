/*
 * Runs an upgrade screen of 31 rows, where each row shows a level, a slider, a price and a button
 * that spends diamonds to raise one level stored in GameData.instance.epicTimes. Start looks up
 * every row's widgets by hierarchy path, then in a fixed order copies levels into the sliders,
 * builds prices into EpicCost, prints the levels and decides which buttons are usable. EpicUpdate
 * receives the pressed button, matches its name to a row, charges the price shown on that row,
 * raises the level and refreshes prices and labels. It then saves the levels and re-runs the
 * button check. Update and Back close the screen, and OnEnable may show a full-screen mask that
 * Back hides again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_EpicUpdate : MonoBehaviour
{
    /// <summary>
    /// Start fills index i with the Image of Button(i+1) under grid(i+1), so the array follows the
    /// 0-based indexing used by epicTimes and EpicCost.
    /// </summary>
    private Image[] BTImg = new Image[31];
    private System.Numerics.BigInteger[] Cost = new System.Numerics.BigInteger[31];
    public static UI_EpicUpdate UI_epicUpdate1; //单例模式

    /// <summary>
    /// 单例模式，UI_epicUpdate
    /// </summary>
    public static UI_EpicUpdate UI_epicUpdate
    {
        // The getter and the setter both go through the public static field UI_epicUpdate1, so a
        // value written through either name can be read through the other.
        get { return UI_epicUpdate1; }
        set { UI_epicUpdate1 = value; }
    }
    public Button back;  //返回按钮
    /// <summary>
    /// SetAndJudgementButton gives this sprite to a button only when the row is below its cap and
    /// the diamond balance covers the row's price.
    /// </summary>
    private Sprite canClickSprite;   //添加后的Sprite
    /// <summary>
    /// SetAndJudgementButton first gives this sprite to every button, and it stays on any row that
    /// is capped or that the player cannot afford.
    /// </summary>
    private Sprite canNotClickSprite;    //添加前的Sprite
    /// <summary>
    /// Cost1 to Cost31 are the price labels on each row's button. EpicUpdate parses these texts to
    /// learn how many diamonds to take, so they must hold plain integers whenever a row can still
    /// be bought.
    /// </summary>
    private Text Cost1;  //升级按钮1的价格
    private Text Cost2;  //升级按钮2的价格
    private Text Cost3;  //升级按钮3的价格
    private Text Cost4;  //升级按钮4的价格
    private Text Cost5;  //升级按钮5的价格
    private Text Cost6;  //升级按钮6的价格
    private Text Cost7;  //升级按钮7的价格
    private Text Cost8;  //升级按钮8的价格
    private Text Cost9;  //升级按钮9的价格
    private Text Cost10;  //升级按钮10的价格
    private Text Cost11;  //升级按钮11的价格
    private Text Cost12;  //升级按钮12的价格
    private Text Cost13;  //升级按钮13的价格
    private Text Cost14;  //升级按钮14的价格
    private Text Cost15;  //升级按钮15的价格
    private Text Cost16;  //升级按钮16的价格
    private Text Cost17;  //升级按钮17的价格
    private Text Cost18;  //升级按钮18的价格
    private Text Cost19;  //升级按钮19的价格
    private Text Cost20;  //升级按钮20的价格
    private Text Cost21;  //升级按钮21的价格
    private Text Cost22;  //升级按钮22的价格
    private Text Cost23;  //升级按钮23的价格
    private Text Cost24;  //升级按钮24的价格
    private Text Cost25;  //升级按钮25的价格
    private Text Cost26;  //升级按钮26的价格
    private Text Cost27;  //升级按钮27的价格
    private Text Cost28;  //升级按钮28的价格
    private Text Cost29;  //升级按钮29的价格
    private Text Cost30;  //升级按钮30的价格
    private Text Cost31;  //升级按钮31的价格
    /// <summary>
    /// GradeText1 to GradeText31 show the raw level from epicTimes for rows 1 to 31, and
    /// FreshGradeText rewrites them after each purchase.
    /// </summary>
    private Text GradeText1;  //等级1的文本框
    private Text GradeText2;  //等级2的文本框
    private Text GradeText3;  //等级3的文本框
    private Text GradeText4;  //等级4的文本框
    private Text GradeText5;  //等级5的文本框
    private Text GradeText6;  //等级6的文本框
    private Text GradeText7;  //等级7的文本框
    private Text GradeText8;  //等级8的文本框
    private Text GradeText9;  //等级9的文本框
    private Text GradeText10;  //等级10的文本框
    private Text GradeText11;  //等级11的文本框
    private Text GradeText12;  //等级12的文本框
    private Text GradeText13;  //等级13的文本框
    private Text GradeText14;  //等级14的文本框
    private Text GradeText15;  //等级15的文本框
    private Text GradeText16;  //等级16的文本框
    private Text GradeText17;  //等级17的文本框
    private Text GradeText18;  //等级18的文本框
    private Text GradeText19;  //等级19的文本框
    private Text GradeText20;  //等级20的文本框
    private Text GradeText21;  //等级21的文本框
    private Text GradeText22;  //等级22的文本框
    private Text GradeText23;  //等级23的文本框
    private Text GradeText24;  //等级24的文本框
    private Text GradeText25;  //等级25的文本框
    private Text GradeText26;  //等级26的文本框
    private Text GradeText27;  //等级27的文本框
    private Text GradeText28;  //等级28的文本框
    private Text GradeText29;  //等级29的文本框
    private Text GradeText30;  //等级30的文本框
    private Text GradeText31;  //等级31的文本框
    /// <summary>
    /// Shows the second row's level times five. For example, level 3 shows "15". It is set in Start
    /// and again after each purchase on Button2.
    /// </summary>
    private Text Num;    //每日增加数量的文本框
    /// <summary>
    /// Only the Button2 branch of EpicUpdate writes this field, as 0.05 times slider2's value. For
    /// example, a slider at 4 gives 0.2.
    /// </summary>
    public float MoveSpeed; //移动速度
    /// <summary>
    /// FreshCost rebuilds this array whenever it runs. Index i is the price of Button(i+1), and
    /// SetAndJudgementButton compares the diamond balance against it, so FreshCost must have run
    /// before any button check.
    /// </summary>
    public int[] EpicCost;   //神圣之光升级花费

    /// <summary>
    /// slider1 to slider31 show each row's level. InitSliderAndCost sets each slider's maxValue,
    /// and EpicUpdate raises it by one on each purchase.
    /// </summary>
    private Slider slider1;  //滑动条1
    private Slider slider2;  //滑动条2
    private Slider slider3;  //滑动条3
    private Slider slider4;  //滑动条4
    private Slider slider5;  //滑动条5
    private Slider slider6;  //滑动条6
    private Slider slider7;  //滑动条7
    private Slider slider8;  //滑动条8
    private Slider slider9;  //滑动条9
    private Slider slider10;  //滑动条10
    private Slider slider11;  //滑动条11
    private Slider slider12;  //滑动条12
    private Slider slider13;  //滑动条13
    private Slider slider14;  //滑动条14
    private Slider slider15;  //滑动条15
    private Slider slider16;  //滑动条16
    private Slider slider17;  //滑动条17
    private Slider slider18;  //滑动条18
    private Slider slider19;  //滑动条19
    private Slider slider20;  //滑动条20
    private Slider slider21;  //滑动条21
    private Slider slider22;  //滑动条22
    private Slider slider23;  //滑动条23
    private Slider slider24;  //滑动条24
    private Slider slider25;  //滑动条25
    private Slider slider26;  //滑动条26
    private Slider slider27;  //滑动条27
    private Slider slider28;  //滑动条28
    private Slider slider29;  //滑动条29
    private Slider slider30;  //滑动条30
    private Slider slider31;  //滑动条31

    public int maxValue;    //数值上限
    /// <summary>
    /// bt1 to bt31 are scene objects set in the inspector. Start copies them into ob, and
    /// SetAndJudgementButton shows one only while its row can be bought.
    /// </summary>
    public GameObject bt1;  //神圣之光升级说明1
    public GameObject bt2;    //神圣之光升级说明2
    public GameObject bt3;    //神圣之光升级说明3
    public GameObject bt4;    //神圣之光升级说明4
    public GameObject bt5;    //神圣之光升级说明5
    public GameObject bt6;    //神圣之光升级说明6
    public GameObject bt7;    //神圣之光升级说明7
    public GameObject bt8;    //神圣之光升级说明8
    public GameObject bt9;    //神圣之光升级说明9
    public GameObject bt10;   //神圣之光升级说明10
    public GameObject bt11;   //神圣之光升级说明11
    public GameObject bt12;   //神圣之光升级说明12
    public GameObject bt13;   //神圣之光升级说明13
    public GameObject bt14;   //神圣之光升级说明14
    public GameObject bt15;   //神圣之光升级说明15
    public GameObject bt16;   //神圣之光升级说明16
    public GameObject bt17;   //神圣之光升级说明17
    public GameObject bt18;   //神圣之光升级说明18
    public GameObject bt19;   //神圣之光升级说明19
    public GameObject bt20;   //神圣之光升级说明20
    public GameObject bt21;   //神圣之光升级说明21
    public GameObject bt22;   //神圣之光升级说明22
    public GameObject bt23;   //神圣之光升级说明23
    public GameObject bt24;   //神圣之光升级说明24
    public GameObject bt25;   //神圣之光升级说明25
    public GameObject bt26;   //神圣之光升级说明26
    public GameObject bt27;   //神圣之光升级说明27
    public GameObject bt28;   //神圣之光升级说明28
    public GameObject bt29;   //神圣之光升级说明29
    public GameObject bt30;   //神圣之光升级说明30
    public GameObject bt31;   //神圣之光升级说明31
    /// <summary>
    /// Index i holds bt(i+1) after Start runs. SetAndJudgementButton reads it with i - 1 for the
    /// 1-based row i, so a missing inspector reference there would fail when SetActive is called.
    /// </summary>
    public GameObject[] ob = new GameObject[31];
    public int[] maxValueNum = { 10, 10, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 10, 7, 10, 10, 7, 50, 36, 20, 20,20,
                                 20,20,20,20,20,20,20,20};   //升级上限
    /// <summary>
    /// This table holds the level cap per row, indexed like epicTimes. SetAndJudgementButton
    /// compares levels to it, and the same numbers are hard-coded as slider maxValue in
    /// InitSliderAndCost and again in each EpicUpdate branch, so changing a cap means changing all
    /// of those places.
    /// </summary>
    public int[] max = { 10, 10, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 10, 7, 10, 10, 7, 50, 36, 20, 20,20,
                                 20,20,20,20,20,20,20,20};

    // Start is called before the first frame update
    void Start()
    {
        // The 31 inspector fields are gathered into one array here, before the loop in
        // SetAndJudgementButton needs them by index.
        ob[0] = bt1;
        ob[1] = bt2;
        ob[2] = bt3;
        ob[3] = bt4;
        ob[4] = bt5;
        ob[5] = bt6;
        ob[6] = bt7;
        ob[7] = bt8;
        ob[8] = bt9;
        ob[9] = bt10;
        ob[10] = bt11;
        ob[11] = bt12;
        ob[12] = bt13;
        ob[13] = bt14;
        ob[14] = bt15;
        ob[15] = bt16;
        ob[16] = bt17;
        ob[17] = bt18;
        ob[18] = bt19;
        ob[19] = bt20;
        ob[20] = bt21;
        ob[21] = bt22;
        ob[22] = bt23;
        ob[23] = bt24;
        ob[24] = bt25;
        ob[25] = bt26;
        ob[26] = bt27;
        ob[27] = bt28;
        ob[28] = bt29;
        ob[29] = bt30;
        ob[30] = bt31;
        //循环初始化按钮组件
        for (int i = 0; i < 31; i++)
        {
            // transform.Find searches below this object only. If a path is missing it returns
            // null, and the GetComponent call then throws, so the grid and button names must run
            // from 1 to 31 in the prefab.
            BTImg[i] = transform.Find($"Scroll View/Viewport/content/grid{i + 1}/Button{i + 1}").GetComponent<Image>();
        }
       
        // Resources.Load returns null when no asset exists at the path, which would leave the
        // button with no sprite once it is assigned.
        canClickSprite = Resources.Load<Sprite>("Texture/UI/epicUpdate/cs_sssj_sj0");     
        canNotClickSprite = Resources.Load<Sprite>("Texture/UI/epicUpdate/cs_sssj_sj1");
        Num = transform.Find("Scroll View/Viewport/content/grid2/Num").GetComponent<Text>();
        // Example: with epicTimes[1] at 2, the label reads "10".
        Num.text = (GameData.instance.epicTimes[1] * 5).ToString();

        // The order matters. InitSliderAndCost must run first because the other calls write to the
        // sliders and labels it looks up, and it must set slider caps before InitSliderValue, or
        // the sliders would clamp to their default maximum.
        InitSliderAndCost();
        InitSliderValue();
        // FreshCost fills EpicCost before SetAndJudgementButton reads it on the last line of
        // Start.
        FreshCost();
        FreshGradeText();

        SetAndJudgementButton();
    }
    /// <summary>
    /// 初始化滑动条值
    /// </summary>
    public void InitSliderValue()
    {
        // A UI Slider clamps any value it is given to its own range. A stored level above the cap
        // set in InitSliderAndCost is therefore shown at the cap, while epicTimes itself keeps the
        // stored number.
        slider1.value = GameData.instance.epicTimes[0];
        slider2.value = GameData.instance.epicTimes[1];
        slider3.value = GameData.instance.epicTimes[2];
        slider4.value = GameData.instance.epicTimes[3];
        slider5.value = GameData.instance.epicTimes[4];
        slider6.value = GameData.instance.epicTimes[5];
        slider7.value = GameData.instance.epicTimes[6];
        slider8.value = GameData.instance.epicTimes[7];
        slider9.value = GameData.instance.epicTimes[8];
        slider10.value = GameData.instance.epicTimes[9];
        slider11.value = GameData.instance.epicTimes[10];
        slider12.value = GameData.instance.epicTimes[11];
        slider13.value = GameData.instance.epicTimes[12];
        slider14.value = GameData.instance.epicTimes[13];
        slider15.value = GameData.instance.epicTimes[14];
        slider16.value = GameData.instance.epicTimes[15];
        slider17.value = GameData.instance.epicTimes[16];
        slider18.value = GameData.instance.epicTimes[17];
        slider19.value = GameData.instance.epicTimes[18];
        slider20.value = GameData.instance.epicTimes[19];
        slider21.value = GameData.instance.epicTimes[20];
        slider22.value = GameData.instance.epicTimes[21];
        slider23.value = GameData.instance.epicTimes[22];
        slider24.value = GameData.instance.epicTimes[23];
        slider25.value = GameData.instance.epicTimes[24];
        slider26.value = GameData.instance.epicTimes[25];
        slider27.value = GameData.instance.epicTimes[26];
        slider28.value = GameData.instance.epicTimes[27];
        slider29.value = GameData.instance.epicTimes[28];
        slider30.value = GameData.instance.epicTimes[29];
        slider31.value = GameData.instance.epicTimes[30];
    }
    /// <summary>
    /// 初始化滑动条、花费文本框
    /// </summary>
    public void InitSliderAndCost()
    {
        // Each row gridN holds its own child named Slider, so the same child name under a
        // different grid gives a different slider.
        slider1 = transform.Find("Scroll View/Viewport/content/grid1/Slider").GetComponent<Slider>();
        slider2 = transform.Find("Scroll View/Viewport/content/grid2/Slider").GetComponent<Slider>();
        slider3 = transform.Find("Scroll View/Viewport/content/grid3/Slider").GetComponent<Slider>();
        slider4 = transform.Find("Scroll View/Viewport/content/grid4/Slider").GetComponent<Slider>();
        slider5 = transform.Find("Scroll View/Viewport/content/grid5/Slider").GetComponent<Slider>();
        slider6 = transform.Find("Scroll View/Viewport/content/grid6/Slider").GetComponent<Slider>();
        slider7 = transform.Find("Scroll View/Viewport/content/grid7/Slider").GetComponent<Slider>();
        slider8 = transform.Find("Scroll View/Viewport/content/grid8/Slider").GetComponent<Slider>();
        slider9 = transform.Find("Scroll View/Viewport/content/grid9/Slider").GetComponent<Slider>();
        slider10 = transform.Find("Scroll View/Viewport/content/grid10/Slider").GetComponent<Slider>();
        slider11 = transform.Find("Scroll View/Viewport/content/grid11/Slider").GetComponent<Slider>();
        slider12 = transform.Find("Scroll View/Viewport/content/grid12/Slider").GetComponent<Slider>();
        slider13 = transform.Find("Scroll View/Viewport/content/grid13/Slider").GetComponent<Slider>();
        slider14 = transform.Find("Scroll View/Viewport/content/grid14/Slider").GetComponent<Slider>();
        slider15 = transform.Find("Scroll View/Viewport/content/grid15/Slider").GetComponent<Slider>();
        slider16 = transform.Find("Scroll View/Viewport/content/grid16/Slider").GetComponent<Slider>();
        slider17 = transform.Find("Scroll View/Viewport/content/grid17/Slider").GetComponent<Slider>();
        slider18 = transform.Find("Scroll View/Viewport/content/grid18/Slider").GetComponent<Slider>();
        slider19 = transform.Find("Scroll View/Viewport/content/grid19/Slider").GetComponent<Slider>();
        slider20 = transform.Find("Scroll View/Viewport/content/grid20/Slider").GetComponent<Slider>();
        slider21 = transform.Find("Scroll View/Viewport/content/grid21/Slider").GetComponent<Slider>();
        slider22 = transform.Find("Scroll View/Viewport/content/grid22/Slider").GetComponent<Slider>();
        slider23 = transform.Find("Scroll View/Viewport/content/grid23/Slider").GetComponent<Slider>();
        slider24 = transform.Find("Scroll View/Viewport/content/grid24/Slider").GetComponent<Slider>();
        slider25 = transform.Find("Scroll View/Viewport/content/grid25/Slider").GetComponent<Slider>();
        slider26 = transform.Find("Scroll View/Viewport/content/grid26/Slider").GetComponent<Slider>();
        slider27 = transform.Find("Scroll View/Viewport/content/grid27/Slider").GetComponent<Slider>();
        slider28 = transform.Find("Scroll View/Viewport/content/grid28/Slider").GetComponent<Slider>();
        slider29 = transform.Find("Scroll View/Viewport/content/grid29/Slider").GetComponent<Slider>();
        slider30 = transform.Find("Scroll View/Viewport/content/grid30/Slider").GetComponent<Slider>();
        slider31 = transform.Find("Scroll View/Viewport/content/grid31/Slider").GetComponent<Slider>();

        // Slider.value is clamped to maxValue. These caps must match the max table, or the slider
        // would stop moving before or after the level stops rising.
        slider1.maxValue = 10;
        slider2.maxValue = 10;
        slider3.maxValue = 1;
        slider4.maxValue = 1;
        slider5.maxValue = 1;
        slider6.maxValue = 1;
        slider7.maxValue = 1;
        slider8.maxValue = 1;
        slider9.maxValue = 1;
        slider10.maxValue = 1;
        slider11.maxValue = 1;
        slider12.maxValue = 1;
        slider13.maxValue = 1;
        slider14.maxValue = 10;
        slider15.maxValue = 7;
        slider16.maxValue = 10;
        slider17.maxValue = 10;
        slider18.maxValue = 7;
        slider19.maxValue = 50;
        slider20.maxValue = 36;
        slider21.maxValue = 20;
        slider22.maxValue = 20;
        slider23.maxValue = 20;
        slider24.maxValue = 20;
        slider25.maxValue = 20;
        slider26.maxValue = 20;
        slider27.maxValue = 20;
        slider28.maxValue = 20;
        slider29.maxValue = 20;
        slider30.maxValue = 20;
        slider31.maxValue = 20;

        // Each price label sits under its row's button. EpicUpdate later turns this text back into
        // a number, so anything written here other than digits must only appear on a capped row.
        Cost1  = transform.Find("Scroll View/Viewport/content/grid1/Button1/Cost").GetComponent<Text>();
        Cost2 = transform.Find("Scroll View/Viewport/content/grid2/Button2/Cost").GetComponent<Text>();
        Cost3 = transform.Find("Scroll View/Viewport/content/grid3/Button3/Cost").GetComponent<Text>();
        Cost4 = transform.Find("Scroll View/Viewport/content/grid4/Button4/Cost").GetComponent<Text>();
        Cost5 = transform.Find("Scroll View/Viewport/content/grid5/Button5/Cost").GetComponent<Text>();
        Cost6 = transform.Find("Scroll View/Viewport/content/grid6/Button6/Cost").GetComponent<Text>();
        Cost7 = transform.Find("Scroll View/Viewport/content/grid7/Button7/Cost").GetComponent<Text>();
        Cost8 = transform.Find("Scroll View/Viewport/content/grid8/Button8/Cost").GetComponent<Text>();
        Cost9 = transform.Find("Scroll View/Viewport/content/grid9/Button9/Cost").GetComponent<Text>();
        Cost10 = transform.Find("Scroll View/Viewport/content/grid10/Button10/Cost").GetComponent<Text>();
        Cost11 = transform.Find("Scroll View/Viewport/content/grid11/Button11/Cost").GetComponent<Text>();
        Cost12 = transform.Find("Scroll View/Viewport/content/grid12/Button12/Cost").GetComponent<Text>();
        Cost13 = transform.Find("Scroll View/Viewport/content/grid13/Button13/Cost").GetComponent<Text>();
        Cost14 = transform.Find("Scroll View/Viewport/content/grid14/Button14/Cost").GetComponent<Text>();
        Cost15 = transform.Find("Scroll View/Viewport/content/grid15/Button15/Cost").GetComponent<Text>();
        Cost16 = transform.Find("Scroll View/Viewport/content/grid16/Button16/Cost").GetComponent<Text>();
        Cost17 = transform.Find("Scroll View/Viewport/content/grid17/Button17/Cost").GetComponent<Text>();
        Cost18 = transform.Find("Scroll View/Viewport/content/grid18/Button18/Cost").GetComponent<Text>();
        Cost19 = transform.Find("Scroll View/Viewport/content/grid19/Button19/Cost").GetComponent<Text>();
        Cost20 = transform.Find("Scroll View/Viewport/content/grid20/Button20/Cost").GetComponent<Text>();
        Cost21 = transform.Find("Scroll View/Viewport/content/grid21/Button21/Cost").GetComponent<Text>();
        Cost22 = transform.Find("Scroll View/Viewport/content/grid22/Button22/Cost").GetComponent<Text>();
        Cost23 = transform.Find("Scroll View/Viewport/content/grid23/Button23/Cost").GetComponent<Text>();
        Cost24 = transform.Find("Scroll View/Viewport/content/grid24/Button24/Cost").GetComponent<Text>();
        Cost25 = transform.Find("Scroll View/Viewport/content/grid25/Button25/Cost").GetComponent<Text>();
        Cost26 = transform.Find("Scroll View/Viewport/content/grid26/Button26/Cost").GetComponent<Text>();
        Cost27 = transform.Find("Scroll View/Viewport/content/grid27/Button27/Cost").GetComponent<Text>();
        Cost28 = transform.Find("Scroll View/Viewport/content/grid28/Button28/Cost").GetComponent<Text>();
        Cost29 = transform.Find("Scroll View/Viewport/content/grid29/Button29/Cost").GetComponent<Text>();
        Cost30 = transform.Find("Scroll View/Viewport/content/grid30/Button30/Cost").GetComponent<Text>();
        Cost31 = transform.Find("Scroll View/Viewport/content/grid31/Button31/Cost").GetComponent<Text>();
        // The level label is a direct child of the row, beside the slider, and not under the
        // button.
        GradeText1 = transform.Find("Scroll View/Viewport/content/grid1/Grade").GetComponent<Text>();
        GradeText2 = transform.Find("Scroll View/Viewport/content/grid2/Grade").GetComponent<Text>();
        GradeText3 = transform.Find("Scroll View/Viewport/content/grid3/Grade").GetComponent<Text>();
        GradeText4 = transform.Find("Scroll View/Viewport/content/grid4/Grade").GetComponent<Text>();
        GradeText5 = transform.Find("Scroll View/Viewport/content/grid5/Grade").GetComponent<Text>();
        GradeText6 = transform.Find("Scroll View/Viewport/content/grid6/Grade").GetComponent<Text>();
        GradeText7 = transform.Find("Scroll View/Viewport/content/grid7/Grade").GetComponent<Text>();
        GradeText8 = transform.Find("Scroll View/Viewport/content/grid8/Grade").GetComponent<Text>();
        GradeText9 = transform.Find("Scroll View/Viewport/content/grid9/Grade").GetComponent<Text>();
        GradeText10 = transform.Find("Scroll View/Viewport/content/grid10/Grade").GetComponent<Text>();
        GradeText11 = transform.Find("Scroll View/Viewport/content/grid11/Grade").GetComponent<Text>();
        GradeText12 = transform.Find("Scroll View/Viewport/content/grid12/Grade").GetComponent<Text>();
        GradeText13 = transform.Find("Scroll View/Viewport/content/grid13/Grade").GetComponent<Text>();
        GradeText14 = transform.Find("Scroll View/Viewport/content/grid14/Grade").GetComponent<Text>();
        GradeText15 = transform.Find("Scroll View/Viewport/content/grid15/Grade").GetComponent<Text>();
        GradeText16 = transform.Find("Scroll View/Viewport/content/grid16/Grade").GetComponent<Text>();
        GradeText17 = transform.Find("Scroll View/Viewport/content/grid17/Grade").GetComponent<Text>();
        GradeText18 = transform.Find("Scroll View/Viewport/content/grid18/Grade").GetComponent<Text>();
        GradeText19 = transform.Find("Scroll View/Viewport/content/grid19/Grade").GetComponent<Text>();
        GradeText20 = transform.Find("Scroll View/Viewport/content/grid20/Grade").GetComponent<Text>();
        GradeText21 = transform.Find("Scroll View/Viewport/content/grid21/Grade").GetComponent<Text>();
        GradeText22 = transform.Find("Scroll View/Viewport/content/grid22/Grade").GetComponent<Text>();
        GradeText23 = transform.Find("Scroll View/Viewport/content/grid23/Grade").GetComponent<Text>();
        GradeText24 = transform.Find("Scroll View/Viewport/content/grid24/Grade").GetComponent<Text>();
        GradeText25 = transform.Find("Scroll View/Viewport/content/grid25/Grade").GetComponent<Text>();
        GradeText26 = transform.Find("Scroll View/Viewport/content/grid26/Grade").GetComponent<Text>();
        GradeText27 = transform.Find("Scroll View/Viewport/content/grid27/Grade").GetComponent<Text>();
        GradeText28 = transform.Find("Scroll View/Viewport/content/grid28/Grade").GetComponent<Text>();
        GradeText29 = transform.Find("Scroll View/Viewport/content/grid29/Grade").GetComponent<Text>();
        GradeText30 = transform.Find("Scroll View/Viewport/content/grid30/Grade").GetComponent<Text>();
        GradeText31 = transform.Find("Scroll View/Viewport/content/grid31/Grade").GetComponent<Text>();

    }
    /// <summary>
    /// 刷新神圣之光升级花费
    /// </summary>
    public void FreshCost()
    {
        // A new array is built on every call, so prices always follow the current levels. Rows 3
        // to 13 and the first row have fixed prices, and most other rows cost a factor times the
        // next level. For example, epicTimes[13] at 2 gives 25 * 3 = 75. Row 15 takes its price
        // from FamilyCostUpdate.
        EpicCost = new int[]{
            5,
           10 * (GameData.instance.epicTimes[1] + 1) ,
            100,                  //枪兵库存
            200 ,
            300 ,
            400 ,
            500 ,
            600 ,
            700 ,
            800 ,
            900 ,
            1000 ,                //骑士库存
            1100 ,
           25 * (GameData.instance.epicTimes[13] + 1) ,        //角斗土库存
            FamilyCostUpdate(GameData.instance.epicTimes[14]),  //定位陷阱物理的持续时间
           30 * (GameData.instance.epicTimes[15] + 1) ,           //暗影陪练伤害
           30 * (GameData.instance.epicTimes[16] + 1) ,           //火女伤害
           60 * (GameData.instance.epicTimes[17] + 1) ,           //马车生命
            30 * (GameData.instance.epicTimes[18] + 1) ,           //投石车攻击间隔
            25* (GameData.instance.epicTimes[19] + 1) ,            //投石车伤害
            5 * (GameData.instance.epicTimes[20] + 1) ,            //苹果BUFF生命
            5 * (GameData.instance.epicTimes[21] + 1) ,            //苹果BUFF攻速
            8 * (GameData.instance.epicTimes[22] + 1) ,            //苹果BUFF攻击
            10* (GameData.instance.epicTimes[23] + 1) ,            //召回BUFF生命
            25 * (GameData.instance.epicTimes[24] + 1) ,           //射手BUFF攻击速度
            30* (GameData.instance.epicTimes[25] + 1) ,             //射手BUFF攻击范围
            35 * (GameData.instance.epicTimes[26] + 1) ,           // 战神BUFF生命
            40* (GameData.instance.epicTimes[27] + 1) ,            // 战神BUFF范围
            45 * (GameData.instance.epicTimes[28] + 1) ,           // 战神BUFF攻击
            50 * (GameData.instance.epicTimes[29] + 1) ,            //终极BUFF生命
            55 * (GameData.instance.epicTimes[30] + 1) ,             //终极BUFF攻击
        };               
        // This writes a number over every price label, including any max-level label.
        // SetAndJudgementButton puts the label back on capped rows, and the EpicUpdate branches
        // also rewrite it after this call.
        Cost1.text = EpicCost[0].ToString();
        Cost2.text = EpicCost[1].ToString();
        Cost3.text = EpicCost[2].ToString();
        Cost4.text = EpicCost[3].ToString();
        Cost5.text = EpicCost[4].ToString();
        Cost6.text = EpicCost[5].ToString();
        Cost7.text = EpicCost[6].ToString();
        Cost8.text = EpicCost[7].ToString();
        Cost9.text = EpicCost[8].ToString();
        Cost10.text = EpicCost[9].ToString();
        Cost11.text = EpicCost[10].ToString();
        Cost12.text = EpicCost[11].ToString();
        Cost13.text = EpicCost[12].ToString();
        Cost14.text = EpicCost[13].ToString();
        Cost15.text = EpicCost[14].ToString();
        Cost16.text = EpicCost[15].ToString();
        Cost17.text = EpicCost[16].ToString();
        Cost18.text = EpicCost[17].ToString();
        Cost19.text = EpicCost[18].ToString();
        Cost20.text = EpicCost[19].ToString();
        Cost21.text = EpicCost[20].ToString();
        Cost22.text = EpicCost[21].ToString();
        Cost23.text = EpicCost[22].ToString();
        Cost24.text = EpicCost[23].ToString();
        Cost25.text = EpicCost[24].ToString();
        Cost26.text = EpicCost[25].ToString();
        Cost27.text = EpicCost[26].ToString();
        Cost28.text = EpicCost[27].ToString();
        Cost29.text = EpicCost[28].ToString();
        Cost30.text = EpicCost[29].ToString();
        Cost31.text = EpicCost[30].ToString();
    }
    /// <summary>
    /// 刷新神圣之光升级等级
    /// </summary>
    public void FreshGradeText()
    {
        // The text is the stored level as is. After a level rises, FreshGradeText must run again
        // to keep the text current.
        GradeText1.text = GameData.instance.epicTimes[0].ToString();
        GradeText2.text = GameData.instance.epicTimes[1].ToString();
        GradeText3.text = GameData.instance.epicTimes[2].ToString();
        GradeText4.text = GameData.instance.epicTimes[3].ToString();
        GradeText5.text = GameData.instance.epicTimes[4].ToString();
        GradeText6.text = GameData.instance.epicTimes[5].ToString();
        GradeText7.text = GameData.instance.epicTimes[6].ToString();
        GradeText8.text = GameData.instance.epicTimes[7].ToString();
        GradeText9.text = GameData.instance.epicTimes[8].ToString();
        GradeText10.text = GameData.instance.epicTimes[9].ToString();
        GradeText11.text = GameData.instance.epicTimes[10].ToString();
        GradeText12.text = GameData.instance.epicTimes[11].ToString();
        GradeText13.text = GameData.instance.epicTimes[12].ToString();
        GradeText14.text = GameData.instance.epicTimes[13].ToString();
        GradeText15.text = GameData.instance.epicTimes[14].ToString();
        GradeText16.text = GameData.instance.epicTimes[15].ToString();
        GradeText17.text = GameData.instance.epicTimes[16].ToString();
        GradeText18.text = GameData.instance.epicTimes[17].ToString();
        GradeText19.text = GameData.instance.epicTimes[18].ToString();
        GradeText20.text = GameData.instance.epicTimes[19].ToString();
        GradeText21.text = GameData.instance.epicTimes[20].ToString();
        GradeText22.text = GameData.instance.epicTimes[21].ToString();
        GradeText23.text = GameData.instance.epicTimes[22].ToString();
        GradeText24.text = GameData.instance.epicTimes[23].ToString();
        GradeText25.text = GameData.instance.epicTimes[24].ToString();
        GradeText26.text = GameData.instance.epicTimes[25].ToString();
        GradeText27.text = GameData.instance.epicTimes[26].ToString();
        GradeText28.text = GameData.instance.epicTimes[27].ToString();
        GradeText29.text = GameData.instance.epicTimes[28].ToString();
        GradeText30.text = GameData.instance.epicTimes[29].ToString();
        GradeText31.text = GameData.instance.epicTimes[30].ToString();
    }
    /// <summary>
    /// 设置并判断可用性
    /// </summary>
    public void SetAndJudgementButton()
    {        
        // Row numbers in scene paths run from 1 to 31, while ob, epicTimes, max and EpicCost use i
        // - 1.
        for (int i = 1; i < 32; i++)
        {
            // Every button is first greyed out and its ChangAn component disabled, and its ob
            // entry hidden. Without this reset, a button unlocked on an earlier call would stay
            // unlocked after the balance fell below its price.
            GameObject.Find($"Scroll View/Viewport/content/grid{i}/Button{i}").GetComponent<Image>().sprite = canNotClickSprite;     
            GameObject.Find($"Scroll View/Viewport/content/grid{i}/Button{i}").GetComponent<ChangAn>().enabled = false;
            ob[i - 1].SetActive(false);
            // The test is exact equality with the cap. A level above the cap is not labelled here,
            // and it also fails the "below cap" test further on, so that row stays locked.
            if (GameData.instance.epicTimes[i - 1] == max[i-1])   //判断是否是满级，如果是就置灰
            {
                // The row shows the max-level text instead of a price, and the continue skips the
                // purchase test, so that button is never unlocked again.
                GameObject.Find($"Scroll View/Viewport/content/grid{i}/Button{i}/Cost").GetComponent<Text>().text = "已满级"; //级数满了按钮禁用
                GameObject.Find($"Scroll View/Viewport/content/grid{i}/Button{i}").GetComponent<ChangAn>().enabled = false;

                continue;
            }
            // For example, a balance of 35 against EpicCost[1] = 40 (second row at level 3) keeps
            // the button grey, while a balance of 40 unlocks it, because the test uses
            // greater-or-equal.
            if (GameData.instance.Diamond >= EpicCost[i - 1] && GameData.instance.epicTimes[i - 1] < max[i-1])
            {
                GameObject.Find($"Scroll View/Viewport/content/grid{i}/Button{i}").GetComponent<Image>().sprite = canClickSprite;
                GameObject.Find($"Scroll View/Viewport/content/grid{i}/Button{i}").GetComponent<ChangAn>().enabled = true;
                ob[i-1].SetActive(true);
            }
          


        }
    }
    /// <summary>
    /// 刷新神圣之光家族天赋破阵的持续时间每级花费
    /// </summary>
    /// <returns></returns>
    public int FamilyCostUpdate(int familyGrade)
    {
        // The price tier is chosen from epicTimes[14]. Levels 0 to 4 cost 10, 30, 60, 100 and 140,
        // levels 5 and 6 stay at 140, and any other value, including the cap of 7, gives 0. At the
        // cap the row is labelled as maxed, so that 0 is never shown.
        switch (GameData.instance.epicTimes[14])
        {
            case 0:
                return 10;
            case 1:
                return 30;
            case 2:
                return 60;
            case 3:
                return 100;
            case 4:
                return 140;
            case 5:
                return 140;
            case 6:
                return 140;
            default:
                return 0;
        }
    }

    void Update()
    {
        // This check runs every frame. As soon as MarketManager reports the value 1, the screen
        // closes itself through Back.
        if (MarketManager.Instance.IsStartNewCityTeach == 1)
        {
            // Back destroys this GameObject. Unity carries out Destroy at the end of the frame, so
            // Update is not reached again after this call.
            Back();
        }


    }
    public void Back()
    {
        // Back undoes what opening the screen set. It plays a sound, clears the open-UI marker to
        // -1, gives control back to AndroidTouch and hides the mask that OnEnable may have shown.
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // The main menu re-checks its tasks before the screen is destroyed, so any task tied to
        // upgrade levels can see the new values.
        UI_MainMenu.Instance.CheckTaskComplete();

        //关闭升级界面
        Destroy(this.gameObject);


    }
    public void GoToStore()
    {

    }
    public void OnEnable()
    {
        // The mask is shown only when IsFullScreen equals 2. Back calls Hide in every case,
        // whether or not the mask was shown.
        if (MarketManager.Instance.IsFullScreen == 2)
        {
            // The colour is given as RGBA bytes, with full alpha, and the second argument is
            // white.
            FullScreenMaskManager.Instance.Show(new Color32(3, 173, 156, 255), Color.white);
        }
    }
    /// <summary>
    /// 神圣之光升级
    /// </summary>
    public void EpicUpdate(GameObject obj)
    {
        
        // The row is chosen by the exact name of the pressed object, from "Button1" to "Button31".
        // Any other name matches no case, but the levels are still saved and the buttons are still
        // re-checked below.
        switch (obj.name)
        {
            case "Button1":
               
                // The price is read back from the label that FreshCost wrote. For example, Cost1
                // showing "5" makes this AddDiamond(-5).
                GameData.instance.AddDiamond(-int.Parse(Cost1.text));
                Sound.Instance.PlayAudioByName("8");
                // The slider moves by one step to match the level increment on the next line.
                // FreshCost and FreshGradeText then redraw prices and levels from the new value.
                slider1.value += 1;
                GameData.instance.epicTimes[0]++;
                FreshCost();
                FreshGradeText();
                break;
            case "Button2":
                // Setting the cap again before adding to value keeps the slider's clamp at 10,
                // even if the slider range in the scene was changed.
                slider2.maxValue = 10; //防止修改场景数值
                // Both the slider and the stored level must be below 10. If either one has reached
                // the cap, no diamonds are taken.
                if (slider2.value < 10 && GameData.instance.epicTimes[1] < 10)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost2.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider2.value += 1;
                    
                    GameData.instance.epicTimes[1]++;
                    
                    FreshCost();
                    FreshGradeText();
                    // This runs after FreshCost, because FreshCost would otherwise replace the
                    // max-level text with a number.
                    if (GameData.instance.epicTimes[1] >= 10)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost2.text = "已满级";
                    }
                    // Example: after the fifth purchase the level is 5, and the label reads "25".
                    Num.text = (GameData.instance.epicTimes[1] * 5).ToString(); //增加文字显示
                }
                // This sits outside the guard, so it is recomputed from the slider even when the
                // purchase was refused.
                MoveSpeed = 0.05f * slider2.value;
                break;
            case "Button3":
                slider3.maxValue = 1; //防止修改场景数值
                // Rows 3 to 13 have a single level. One purchase moves the level from 0 to 1 and
                // the row is then maxed, and the guard stops any second charge before the label
                // text is parsed.
                if (GameData.instance.epicTimes[2] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost3.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider3.value += 1;
                
                    GameData.instance.epicTimes[2]++;
                    
                    FreshCost();
                    FreshGradeText();
                    // The ChangAn component on the pressed button is disabled at once. The
                    // SetAndJudgementButton call at the end of EpicUpdate also leaves it off.
                    if (GameData.instance.epicTimes[2] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost3.text = "已满级";
                    }
                }
                break;
            case "Button4":
                slider4.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[3] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost4.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider4.value += 1;
                                        
                    GameData.instance.epicTimes[3]++;
                    
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[3] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost4.text = "已满级";
                    }
                }

                break;
            case "Button5":
                slider5.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[4] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost5.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider5.value += 1;
                                       
                    GameData.instance.epicTimes[4]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[4] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost5.text = "已满级";
                    }
                }

                break;
            case "Button6":
                slider6.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[5] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost6.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider6.value += 1;
                    
                    GameData.instance.epicTimes[5]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[5] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost6.text = "已满级";
                    }
                }

                break;
            case "Button7":
                slider7.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[6] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost7.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider7.value += 1;
                                       
                    GameData.instance.epicTimes[6]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[6] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost7.text = "已满级";
                    }
                }

                break;
            case "Button8":
                slider8.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[7] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost8.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider8.value += 1;
                    
                    GameData.instance.epicTimes[7]++;
                    
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[7] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost8.text = "已满级";
                    }
                }

                break;
            case "Button9":
                slider9.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[8] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost9.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider9.value += 1;
                    
                    GameData.instance.epicTimes[8]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[8] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost9.text = "已满级";
                    }
                }

                break;
            case "Button10":
                slider10.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[9] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost10.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider10.value += 1;
                   
                    GameData.instance.epicTimes[9]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[9] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost10.text = "已满级";
                    }
                }

                break;
            case "Button11":
                slider11.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[10] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost11.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider11.value += 1;
                    
                    GameData.instance.epicTimes[10]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[10] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost11.text = "已满级";
                    }
                }

                break;
            case "Button12":
                slider12.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[11] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost12.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider12.value += 1;
                    
                    GameData.instance.epicTimes[11]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[11] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost12.text = "已满级";
                    }
                }
                break;
            case "Button13":
                slider13.maxValue = 1; //防止修改场景数值
                if (GameData.instance.epicTimes[12] < 1)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost13.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider13.value += 1;
                    
                    GameData.instance.epicTimes[12]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[12] == 1)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost13.text = "已满级";
                    }
                }

                break;
            case "Button14":
                slider14.maxValue = 10; //防止修改场景数值
                if (GameData.instance.epicTimes[13] < 14)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost14.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider14.value += 1;
                   
                    GameData.instance.epicTimes[13]++;
                    // This multiplies serverdNum by 1 + 0.05 × the slider value after the
                    // increment, and the int cast drops any fraction. For example, at slider 2,
                    // 100 becomes 110 and 95 becomes 104. The growth compounds across levels,
                    // because each purchase scales the value already raised.
                    GameData.instance.serverdNum = (int)(GameData.instance.serverdNum * (1 + 0.05f * slider14.value));//调用式神粘答赔率增加的方法                    
                    FreshCost();
                    FreshGradeText();


                    // The max-level text is shown when the level reaches 10, which matches this
                    // row's slider cap and its entry in max.
                    if (GameData.instance.epicTimes[13] == 10)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost14.text = "已满级";
                    }
                }

                break;
            case "Button15":
                slider15.maxValue = 7; //防止修改场景数值
                // Row 15 is capped at 7. Its price comes from the FamilyCostUpdate table, not from
                // a linear formula.
                if (GameData.instance.epicTimes[14] < 7)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost15.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider15.value += 1;
                    
                    GameData.instance.epicTimes[14]++;
                    
                    FreshCost();
                    FreshGradeText();
                    // The logged value reports the component's state just after it was disabled.
                    if (GameData.instance.epicTimes[14] == 7)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost15.text = "已满级";
                        Debug.Log(obj.GetComponent<ChangAn>().enabled);
                    }
                }

                break;
            case "Button16":
                slider16.maxValue = 10; //防止修改场景数值
                // Rows 16 and 17 follow the same pattern with a cap of 10, and their prices are 30
                // × (level + 1).
                if (GameData.instance.epicTimes[15] < 10)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost16.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider16.value += 1;
                   
                    GameData.instance.epicTimes[15]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[15] == 10)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost16.text = "已满级";
                    }
                }

                break;
            case "Button17":
                slider17.maxValue = 10; //防止修改场景数值
                if (GameData.instance.epicTimes[16] < 10)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost17.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider17.value += 1;
                   
                    GameData.instance.epicTimes[16]++;
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[16] == 10)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost17.text = "已满级";
                    }
                }

                break;
            case "Button18":
                slider18.maxValue = 7; //防止修改场景数值
                // Row 18 is capped at 7, and it costs 60 × (level + 1), e.g. 420 for the last
                // level, bought at level 6.
                if (GameData.instance.epicTimes[17] < 7)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost18.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider18.value += 1;
                    
                    GameData.instance.epicTimes[17]++;
                    
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[17] == 7)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost18.text = "已满级";
                    }
                }

                break;
            case "Button19":
                // This is the row with the highest cap, 50. At 30 × (level + 1), the last
                // purchase, made at level 49, costs 1500.
                slider19.maxValue = 50; //防止修改场景数值
                if (GameData.instance.epicTimes[18] < 50)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost19.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider19.value += 1;
                    
                    GameData.instance.epicTimes[18]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[18] == 50)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost19.text = "已满级";
                    }
                }

                break;
            case "Button20":
                // Row 20 is capped at 36, and it costs 25 × (level + 1), so the last purchase, at
                // level 35, costs 900.
                slider20.maxValue = 36; //防止修改场景数值
                if (GameData.instance.epicTimes[19] < 36)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost20.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider20.value += 1;
                    
                    GameData.instance.epicTimes[19]++;
                    
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[19] == 36)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost20.text = "已满级";
                    }
                }

                break;
            case "Button21":
                // Rows 21 to 31 share a cap of 20, and only the price factor changes between them,
                // from 5 up to 55 per level.
                slider21.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[20] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost21.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider21.value += 1;
                    
                    GameData.instance.epicTimes[20]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[20] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost21.text = "已满级";
                    }
                }

                break;
            case "Button22":
                slider22.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[21] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost22.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider22.value += 1;
                    
                    GameData.instance.epicTimes[21]++;
                    
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[21] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost22.text = "已满级";
                    }
                }

                break;
            case "Button23":
                slider23.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[22] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost23.text));
                    Sound.Instance.PlayAudioByName("8");
                    // The slider and the stored level move together. If one were skipped, the
                    // slider would drift from epicTimes until the screen is opened again and
                    // InitSliderValue re-syncs them.
                    slider23.value += 1;                   
                    GameData.instance.epicTimes[22]++;                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[22] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost23.text = "已满级";
                    }
                }

                break;
            case "Button24":
                slider24.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[23] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost24.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider24.value += 1;
                    
                    GameData.instance.epicTimes[23]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[23] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost24.text = "已满级";
                    }
                }

                break;
            case "Button25":
                slider25.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[24] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost25.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider25.value += 1;
                    
                    GameData.instance.epicTimes[24]++;
                    
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[24] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost25.text = "已满级";
                    }
                }

                break;
            case "Button26":
                slider26.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[25] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost26.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider26.value += 1;
                    
                    GameData.instance.epicTimes[25]++;
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[25] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost26.text = "已满级";
                    }
                }

                break;
            case "Button27":
                slider27.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[26] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost27.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider27.value += 1;
                    
                    GameData.instance.epicTimes[26]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[26] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost27.text = "已满级";
                    }
                }

                break;
            case "Button28":
                slider28.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[27] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost28.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider28.value += 1;
                    
                    GameData.instance.epicTimes[27]++;
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[27] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost28.text = "已满级";
                    }
                }

                break;
            case "Button29":
                slider29.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[28] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost29.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider29.value += 1;
                    
                    GameData.instance.epicTimes[28]++;
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[28] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost29.text = "已满级";
                    }
                }
                break;
            case "Button30":
                slider30.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[29] < 20)
                {
                    GameData.instance.AddDiamond(-int.Parse(Cost30.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider30.value += 1;
                    
                    GameData.instance.epicTimes[29]++;
                   
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[29] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost30.text = "已满级";
                    }
                }

                break;
            case "Button31":
                slider31.maxValue = 20; //防止修改场景数值
                if (GameData.instance.epicTimes[30] < 20)
                {
                    // Example: at level 19, Cost31 reads 55 × 20 = 1100. This purchase takes 1100
                    // diamonds, raises the level to 20, and the check below then replaces the
                    // price with the max-level text.
                    GameData.instance.AddDiamond(-int.Parse(Cost31.text));
                    Sound.Instance.PlayAudioByName("8");
                    slider31.value += 1;
                    
                    GameData.instance.epicTimes[30]++;
                    
                    FreshCost();
                    FreshGradeText();
                    if (GameData.instance.epicTimes[30] == 20)
                    {
                        obj.GetComponent<ChangAn>().enabled = false;
                        Cost31.text = "已满级";
                    }
                }
                break;
        }
        // The levels are saved after every press, even when no row matched or a guard refused the
        // purchase.
        GameData.instance.WriteEpicGrade();
        // This runs last, with the new balance and the prices FreshCost just rebuilt, so an
        // upgrade the player can no longer afford is greyed out straight away.
        SetAndJudgementButton();
    }
   
}
