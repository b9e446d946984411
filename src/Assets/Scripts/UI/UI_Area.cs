/*
 * Drives one area's panel, with a 1-based id. For an unbuilt area, init shows the build panel with
 * a power-of-ten price. For a built one it shows the level, current item, profit and next cost
 * from that area's table, which ReadTable reads. UpdateLevel and Build spend cash through
 * GameData, save with WriteAll and call init again to refresh. Areas are built strictly in order,
 * because only index CounterNum can be built.
 */
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 专区界面：升级商品（长按），未建的专区花钱建造
/// </summary>
public class UI_Area : MonoBehaviour
{
    public int id;                  //专区号，从1开始
    public Text areaNameText;
    public Text itemNameText;       //当前出售的商品
    public Text levelText;
    public Text profitText;         //每位顾客的利润
    public Text costText;           //下一级的价格
    public GameObject canUpdate;    //钱够时的提示
    public GameObject levelPanel;   //已建：升级
    public GameObject buildPanel;   //未建：建造
    public Text priceText;          //建造价格
    public Text buildTipText;

    /// <summary>
    /// These four are filled by ReadTable. init and UpdateLevel each call it before using them.
    /// </summary>
    BigInteger profit;
    BigInteger cost;
    List<int> grades;
    List<string> names;

    public void OnEnable()
    {
        if (MarketManager.Instance.IsFullScreen != 2)
        {
            return;
        }
        FullScreenMaskManager.Instance.Show(new Color(3 / 255f, 173 / 255f, 156 / 255f, 1f), Color.white);
    }

    public void init()
    {
        int i = id - 1;
        areaNameText.text = GameData.Instance.AreaName[i];
        // Areas with an index below CounterNum are built. With CounterNum 3, ids 1 to 3 show the
        // level panel and id 4 onward the build panel.
        bool built = i < GameData.Instance.CounterNum;
        levelPanel.SetActive(built);
        buildPanel.SetActive(!built);
        if (!built)
        {
            priceText.text = FormatChange.instance.NumberFormatChange(Price().ToString());
            // Only the next area in order gets an empty tip. Any later one names the area that
            // must be built first: with CounterNum 3, id 6 points at AreaName[3].
            buildTipText.text = i == GameData.Instance.CounterNum ? "" : "你需要先建造：" + GameData.Instance.AreaName[GameData.Instance.CounterNum];
            return;
        }
        ReadTable();
        int level = GameData.Instance.itemCurrentLevel[i];
        int tier = 0;
        // With grades in ascending order, this picks the highest item reached: [1, 10, 25] and
        // level 12 give tier 1. A level below grades[0] stays at tier 0.
        for (int k = 0; k < grades.Count; k++)
        {
            if (level >= grades[k])
            {
                tier = k;
            }
        }
        levelText.text = level.ToString();
        itemNameText.text = names[tier];
        profitText.text = FormatChange.instance.NumberFormatChange(profit.ToString());
        // The last grade is the cap. At or past it the cost shows 已满级 and the hint stays off.
        bool max = level >= grades[grades.Count - 1];
        costText.text = max ? "已满级" : FormatChange.instance.NumberFormatChange(cost.ToString());
        canUpdate.SetActive(!max && GameData.Instance.Cash >= cost);
    }

    /// <summary>
    /// 升级商品（长按连续升级）
    /// </summary>
    public void UpdateLevel()
    {
        int i = id - 1;
        ReadTable();
        // The table is read again first so cost and grades are current on every call, including
        // repeated calls during a long press. At the cap or when cash is short, nothing changes.
        if (GameData.Instance.itemCurrentLevel[i] >= grades[grades.Count - 1] || GameData.Instance.Cash < cost)
        {
            return;
        }
        Sound.Instance.PlayAudioByName("8");
        GameData.Instance.AddCash(-cost);
        GameData.Instance.itemCurrentLevel[i]++;
        GameData.Instance.InitBaseCost(i);
        // IndexOf is above 0 only when the new level equals a later item's starting grade, such as
        // reaching 10 with grades [1, 10, 25]. The shop then upgrades, and its Lv and
        // SalespersonNum are saved to its own ES2 file.
        if (grades.IndexOf(GameData.Instance.itemCurrentLevel[i]) > 0)   //到了新商品的等级，店面升级
        {
            Shop shop = MarketManager.Instance.ShopList[i].GetComponent<Shop>();
            shop.UpdateLv();
            using (ES2Writer w = ES2Writer.Create("Shop/shop_" + i))
            {
                w.Write(shop.Lv, "Lv");
                w.Write(shop.SalespersonNum, "SalespersonNum");
                w.Save();
            }
        }
        GameData.Instance.WriteAll();
        // Upgrading during tutorial step 9 closes the guide and marks step 10.
        if (Teach.Instance.CurTeachStatus == 9)
        {
            UI_Teach.Instance.Close();
            Teach.Instance.SetStatus(10, 1);
        }
        init();
        UI_MainMenu.Instance.CheckTaskComplete();
    }

    /// <summary>
    /// 建造专区：按顺序建，价格 10^floorPrice
    /// </summary>
    public void Build()
    {
        int i = id - 1;
        // Only the next area in order can be built. Tapping a later one does nothing, even with
        // enough cash.
        if (i != GameData.Instance.CounterNum || GameData.Instance.Cash < Price())
        {
            return;
        }
        Sound.Instance.PlayAudioByName("8");
        GameData.Instance.AddCash(-Price());
        GameData.Instance.CounterNum++;
        GameData.Instance.WriteAll();
        MarketManager.Instance.ShopList[i].GetComponent<Shop>().Read();
        init();
        UI_MainMenu.Instance.CheckTaskComplete();
    }

    BigInteger Price()
    {
        // FloorPrice is the exponent, so 6 costs 10^6 = 1000000. BigInteger keeps large exponents
        // from overflowing.
        return BigInteger.Pow(10, AreaData.areaData.datalist[id - 1].FloorPrice);
    }

    public void Close()
    {
        // Before tutorial step 11 the panel cannot be closed. At step 11 the guide is closed as
        // well.
        if (Teach.Instance.CurTeachStatus < 11)
        {
            return;
        }
        if (Teach.Instance.CurTeachStatus == 11)
        {
            UI_Teach.Instance.Close();
        }
        Sound.Instance.PlayAudioByName("10");
        UICalledManager.Instance.OpenUIID = -1;
        AndroidTouch.Instance.IsCanControol = true;
        FullScreenMaskManager.Instance.Hide();
        // Touch is unlocked above, then locked again unless the tutorial status is 34, 40 or 49,
        // so at any other status control ends up off.
        if (!(Teach.Instance.CurTeachStatus == 49 || Teach.Instance.CurTeachStatus == 34 || Teach.Instance.CurTeachStatus == 40))
        {
            AndroidTouch.Instance.IsCanControol = false;
        }
        UI_MainMenu.Instance.CheckTaskComplete();
        Destroy(gameObject);
    }

    /// <summary>
    /// 专区的数据表：利润、下一级价格、各档商品
    /// </summary>
    void ReadTable()
    {
        // Any index outside 0 to 9, including 10, reads the vehicle table. Every case fills the
        // same four fields from its own data singleton.
        switch (id - 1)
        {
            case 0: { var t = AgriculturalProductsData.agriculturalProductsData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 1: { var t = FruitData.fruitData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 2: { var t = ButcherData.butcherData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 3: { var t = SeafoodData.seafoodData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 4: { var t = DrinkData.drinkData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 5: { var t = CosmeticsData.cosmeticsData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 6: { var t = DressData.dressData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 7: { var t = ElectricApplianceData.electricApplianceData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 8: { var t = TelephoneData.telephoneData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            case 9: { var t = JewelryData.jewelryData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
            default: { var t = VehicleData.vehicleData; profit = t.Profit(); cost = t.UpdateCost(); grades = t.datalist.ConvertAll(d => d.GRADE); names = t.datalist.ConvertAll(d => d.NAME); break; }
        }
    }
}
