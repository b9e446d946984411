/*
 * Drives the market's area panels and the new-city panel through simulated taps and holds. It then
 * checks cash, area levels, the built-area count and the city count in GameData, the shop models
 * in MarketManager, and the text the panels show. Each test starts from a fresh save past the
 * tutorial with a set cash amount and opens an area by tapping its shop box. Where saving matters,
 * a test restarts on the same save to confirm the values come back. Panel text is matched as a
 * full hierarchy path followed by ': ' and the displayed string.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

public class AreaAndCityTests
{
    /// <summary>
    /// Prefixes for lines returned by Host.Show, which give each element's full path and then its
    /// text, so these must match the clone names the UI manager creates.
    /// </summary>
    const string Panel = "Canvas/UICalledManager/UI_Area(Clone)/BG/";
    const string CityPanel = "Canvas/UICalledManager/UI_NewCity(Clone)/BG/";

    /// <summary>
    /// The ShopList index is the area number, the same number used in the Market/Area_N object
    /// names.
    /// </summary>
    static Shop ShopOf(int area) => MarketManager.Instance.ShopList[area].GetComponent<Shop>();

    /// <summary>
    /// Cash is set after PastTutorial's restart, so it replaces whatever the fresh save started
    /// with; the one-second wait lets the restarted scene settle before any tap.
    /// </summary>
    static void PastTutorialWithCash(BigInteger cash)
    {
        Play.PastTutorial();
        GameData.Instance.Cash = cash;
        Host.Wait(1);
    }

    /// <summary>
    /// Area numbers start at 0; the 0.1 s wait gives the panel time to appear before later taps
    /// look for its buttons.
    /// </summary>
    static void OpenArea(int area)
    {
        Host.Tap("Market/Area_" + area + "/ShopUI/Box");
        Host.Wait(0.1f);
    }

    /// <summary>
    /// Checks neither cash nor order, so callers must give enough cash and build areas in sequence,
    /// because an out-of-order build is refused.
    /// </summary>
    static void BuildArea(int area)
    {
        OpenArea(area);
        Host.Tap("BT_build");
        Host.Tap("UI_Area(Clone)/BT_back");
        Host.Wait(0.1f);
    }

    [Fact]
    public void TappingAnAreaShowsItAndBuysALevelThatIsSaved()
    {
        // With 100 cash and area 0 at level 1, the upgrade costs 4, so one tap leaves 96 and level
        // 2; the restart then checks that both values were saved.
        PastTutorialWithCash(100);
        OpenArea(0);
        Assert.Contains(Panel + "AreaName: 农产品专区", Host.Show("UI_Area(Clone)"));
        Assert.Contains(Panel + "Level/BT_update/Cost: 4", Host.Show("UI_Area(Clone)"));

        Host.Tap("BT_update");
        Assert.Equal(2, GameData.Instance.itemCurrentLevel[0]);
        Assert.Equal(96, GameData.Instance.Cash);
        Assert.Contains(Panel + "Level/Level: 2", Host.Show("UI_Area(Clone)"));

        Play.Restart();
        Assert.Equal(2, GameData.Instance.itemCurrentLevel[0]);
        Assert.Equal(96, GameData.Instance.Cash);
    }

    [Fact]
    public void ALevelIsRefusedWhenCashIsShort()
    {
        // 3 cash is one short of the level-2 cost of 4, so the tap must change neither the level
        // nor the cash.
        PastTutorialWithCash(3);
        OpenArea(0);
        Host.Tap("BT_update");
        Assert.Equal(1, GameData.Instance.itemCurrentLevel[0]);
        Assert.Equal(3, GameData.Instance.Cash);
    }

    [Fact]
    public void HoldingTheUpgradeButtonRaisesTheShopAtANewItem()
    {
        // A 3-second hold repeats the upgrade enough times to pass level 25, where the shop
        // switches to its second model and the panel names a different item.
        PastTutorialWithCash(10000);
        OpenArea(0);
        Host.Hold("BT_update", 3);
        Assert.True(GameData.Instance.itemCurrentLevel[0] >= 25);
        Assert.Equal(2, ShopOf(0).Lv);
        Assert.Equal("1/1_lvl_2", ShopOf(0).ShopModel.name);
        Assert.Contains(Panel + "Level/ItemName: 大萝卜", Host.Show("UI_Area(Clone)"));
    }

    [Fact]
    public void BuildingTheNextAreaBringsItsShopIntoTheMarket()
    {
        // Area 1 costs 10 to build, so 100 becomes 90 and the built-area count goes from 1 to 2.
        PastTutorialWithCash(100);
        OpenArea(1);
        Assert.Contains(Panel + "Build/BT_build/Price: 10", Host.Show("UI_Area(Clone)"));
        Host.Tap("BT_build");
        Assert.Equal(2, GameData.Instance.CounterNum);
        Assert.Equal(90, GameData.Instance.Cash);
        Assert.NotNull(ShopOf(1).ShopModel);
        Assert.Contains(Panel + "Level/ItemName: 梨", Host.Show("UI_Area(Clone)"));
    }

    [Fact]
    public void AnAreaIsNotBuiltOutOfOrderOrWithoutItsPrice()
    {
        // Area 2 is refused before area 1 exists, and area 1 is refused with 9 cash against its
        // price of 10; after both refusals only area 0 stands and neither shop has a model.
        PastTutorialWithCash(1000);
        OpenArea(2);
        Assert.Contains(Panel + "Build/Tip: 你需要先建造：水果专区", Host.Show("UI_Area(Clone)"));
        Host.Tap("BT_build");
        Host.Tap("UI_Area(Clone)/BT_back");
        Host.Wait(0.1f);
        GameData.Instance.Cash = 9;
        OpenArea(1);
        Host.Tap("BT_build");
        Assert.Equal(1, GameData.Instance.CounterNum);
        Assert.Null(ShopOf(1).ShopModel);
        Assert.Null(ShopOf(2).ShopModel);
    }

    [Fact]
    public void TheTenthAreaOpensItsOwnPanelDuringTheTutorial()
    {
        // Tutorial step 7 is saved and the game restarted so the tutorial resumes there;
        // confirming its dialog reaches the tap-an-area step, and area 10 must then open with its
        // own name.
        Play.NewGame();
        Teach.Instance.CurTeachStatus = 7;
        GameData.Instance.WriteTeachStatus();
        Play.Restart();
        Host.Tap("BT_sure");                    // step 8: tap an area
        Host.Tap("Market/Area_10/ShopUI/Box");
        Host.Wait(0.1f);
        Assert.Contains(Panel + "AreaName: 汽车专区", Host.Show("UI_Area(Clone)"));
    }

    [Fact]
    public void TheNewCityIsRefusedUntilEnoughAreasAreBuilt()
    {
        // With only area 0 built, the completion marker is off and the move is refused, leaving
        // the city count and the cash untouched.
        PastTutorialWithCash(1000);
        Assert.False(Host.Find("BT_NewCity/complete").activeSelf);
        Host.Tap("BT_NewCity");
        Host.Wait(0.1f);
        Assert.Contains(CityPanel + "Tip: 建成4个专区后可以搬迁（已建1个）", Host.Show("UI_NewCity(Clone)"));
        Host.Tap("BT_newCity");
        Assert.Equal(1, GameData.Instance.CityCounter);
        Assert.Equal(1000, GameData.Instance.Cash);
    }

    [Fact]
    public void MovingToANewCityCountsItAndStartsTheMarketAgain()
    {
        // Reaches four areas: area 0 is levelled by a hold and areas 1 to 3 are built, then the
        // 10-second wait comes before the completion marker is checked.
        PastTutorialWithCash(100000);
        OpenArea(0);
        Host.Hold("BT_update", 3);
        Host.Tap("UI_Area(Clone)/BT_back");
        Host.Wait(0.1f);
        for (int a = 1; a < 4; a++) BuildArea(a);
        Host.Wait(10);
        Assert.True(Host.Find("BT_NewCity/complete").activeSelf);

        Host.Tap("BT_NewCity");
        Host.Wait(0.1f);
        Assert.Contains(CityPanel + "Tip: 搬到新城市，利润×10", Host.Show("UI_NewCity(Clone)"));
        // Moving resets the market to one area at level 1 and restores the starting cash of 100,
        // while the city count rises to 2 and area 0's profit of 2 is multiplied by 10.
        Host.Tap("BT_newCity");
        Host.Wait(0.1f);
        Assert.Equal(2, GameData.Instance.CityCounter);
        Assert.Equal(1, GameData.Instance.CounterNum);
        Assert.Equal(1, GameData.Instance.itemCurrentLevel[0]);
        Assert.Equal(100, GameData.Instance.Cash);
        Assert.Equal(20, AgriculturalProductsData.agriculturalProductsData.Profit());   // 2 × MapTimes[1]
        Assert.Equal(1, ShopOf(0).Lv);
        Assert.True(ShopOf(1).ShopModel == null);     // destroyed
        // The move also sets the tutorial to step 40 and raises the new-city teaching flag, and
        // the restart confirms that the reset market was saved.
        Assert.Equal(40, Teach.Instance.CurTeachStatus);
        Assert.Equal(1, MarketManager.Instance.IsStartNewCityTeach);

        Play.Restart();
        Assert.Equal(2, GameData.Instance.CityCounter);
        Assert.Equal(1, GameData.Instance.CounterNum);
        Assert.Equal(1, ShopOf(0).Lv);
    }
}
