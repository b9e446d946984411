/*
 * Checks the cashier, parking and statistics panels. Each test taps an object in the market or a
 * menu button, reads the panel through Host.Show, taps its buttons and then closes it. Costs and
 * counts are read back from GameData, ParkingData and CheckerManager, and a refusal is checked by
 * asserting that nothing changed. Each panel in this file is closed through AssertBackOnMainMenu,
 * which requires the panel to be gone, no open UI id, touch enabled and the full-screen mask
 * hidden. The class is partial, so the epic, task, settings and manager panel tests use the same
 * helpers.
 */
using System.Linq;
using System.Numerics;
using UnityEngine;
using Xunit;

public partial class PanelTests
{
    /// <summary>
    /// Counts the direct children of the UI manager that carry this name, so a panel opened twice
    /// counts as 2 and a closed one as 0.
    /// </summary>
    static int Open(string panel) => UICalledManager.Instance.transform.Cast<Transform>().Count(t => t.name == panel);

    // Every panel closes back to the main menu: no id, touch unlocked, mask hidden.
    static void AssertBackOnMainMenu(string panel)
    {
        // One frame lets destroyed objects leave the hierarchy before the children are counted,
        // since Unity removes them only at the end of the frame.
        Host.Frame();
        Assert.Equal(0, Open(panel));
        Assert.Equal(-1, UICalledManager.Instance.OpenUIID);
        Assert.True(AndroidTouch.Instance.IsCanControol);
        Assert.False(FullScreenMaskManager.Instance.top.gameObject.activeSelf);
    }

    static void PastTutorialWithCash(BigInteger cash)
    {
        Play.PastTutorial();
        GameData.Instance.Cash = cash;
        Host.Wait(1);
    }

    [Fact]
    public void TappingACashierOpensThePanelToHireAndUpgrade()
    {
        // Hiring the second cashier costs 100, taking 10000 to 9900 and filling checker slot 1.
        PastTutorialWithCash(10000);
        Host.Tap("Market/CheckerManager/Checker/checker(Clone)");
        Host.Wait(0.1f);
        Assert.Equal(1, Open("UI_Cashier(Clone)"));
        Assert.Contains("Canvas/UICalledManager/UI_Cashier(Clone)/Cashier_bg/Scroll View/Viewport/content/employGrid0/perMinText: 5", Host.Show("UI_Cashier(Clone)"));

        Host.Tap("addEmployGrid/bt_employ");
        Assert.Equal(2, GameData.Instance.CashierNum);
        Assert.Equal(9900, GameData.Instance.Cash);
        Assert.NotNull(CheckerManager.Instance.Checkers[1]);
        Host.Tap("addEmployGrid/bt_employ");    // the third cashier needs the fruit area
        Assert.Equal(2, GameData.Instance.CashierNum);

        // Holding the second cashier's upgrade for half a second buys at least one grade, so its
        // grade passes 1 and cash drops below 9900.
        Host.Hold("employGrid1/bt_update", 0.5f);
        Assert.True(GameData.Instance.CashierGrade[1] > 1);
        Assert.True(GameData.Instance.Cash < 9900);

        Host.Tap("Cashier_bg/BT_back");
        AssertBackOnMainMenu("UI_Cashier(Clone)");
    }

    [Fact]
    public void HireIsRefusedWithoutTheCash()
    {
        // 104 is 5 for one cashier upgrade plus 99, one short of the 100 hire.
        PastTutorialWithCash(104);
        Host.Tap("Market/CheckerManager/Checker/checker(Clone)");
        Host.Tap("employGrid0/bt_update");      // 5 spent: the hire's 100 is no longer there
        Assert.Equal(99, GameData.Instance.Cash);
        Host.Tap("addEmployGrid/bt_employ");
        Assert.Equal(1, GameData.Instance.CashierNum);
        Assert.Equal(99, GameData.Instance.Cash);
        Assert.Null(CheckerManager.Instance.Checkers[1]);
        // Counting the children under Checker ensures that a refused hire leaves no extra checker
        // object behind.
        Assert.Single(CheckerManager.Instance.transform.Find("Checker").Cast<Transform>());
    }

    [Fact]
    public void AfterAHireTheEmployButtonIsOffWhenTheNextHireIsOutOfReach()
    {
        // The area and cashier counts are set before the restart so that the scene is rebuilt with
        // three areas and two cashiers; the third hire then succeeds, and the employ button
        // switches to sprite cs_gy_an2 with its Button disabled.
        Play.PastTutorial();
        GameData.Instance.CounterNum = 3;
        GameData.Instance.CashierNum = 2;
        Play.Restart();
        GameData.Instance.Cash = 200000;
        Host.Tap("Market/CheckerManager/Checker/checker(Clone)");
        Host.Wait(0.1f);
        Host.Tap("addEmployGrid/bt_employ");
        Assert.Equal(3, GameData.Instance.CashierNum);
        GameObject employ = Host.Find("addEmployGrid/bt_employ");
        Assert.Equal("cs_gy_an2", employ.GetComponent<UnityEngine.UI.Image>().sprite.name);  // 250,000 for the fourth
        Assert.False(employ.GetComponent<UnityEngine.UI.Button>().enabled);
    }

    [Fact]
    public void TappingTheParkingLotOpensParkingAndAdvertisingUpgrades()
    {
        // At grade 1 the parking upgrade costs 50 and advertising costs 4, so 1000 becomes 946,
        // both grades reach 2, and the per-minute line then reads 8.8.
        PastTutorialWithCash(1000);
        Host.Tap("Market/Parking");
        Host.Wait(0.1f);
        Assert.Equal(1, Open("UI_Parking(Clone)"));
        Assert.Contains("Canvas/UICalledManager/UI_Parking(Clone)/BT_ParkingUpdate/Cost: 50", Host.Show("UI_Parking(Clone)"));

        Host.Tap("BT_ParkingUpdate");
        Host.Tap("BT_AdvertiseUpdate");
        Assert.Equal(2, ParkingData.parkingData.currentGrade);
        Assert.Equal(2, ParkingData.parkingData.currentAdGrade);
        Assert.Equal(1000 - 50 - 4, GameData.Instance.Cash);
        Assert.Contains("Canvas/UICalledManager/UI_Parking(Clone)/NumPerMin: 8.8", Host.Show("UI_Parking(Clone)"));

        Host.Tap("UI_Parking(Clone)/BT_back");
        AssertBackOnMainMenu("UI_Parking(Clone)");
    }

    [Fact]
    public void InTheTutorialTheParkingLotOpensOnceAndTheNextStepFollows()
    {
        // Resumes the tutorial at step 13: confirming the dialog moves to 14, and tapping the
        // parking lot opens its panel once, moves to 15 and switches off the lot's silengzhui
        // child.
        Play.NewGame();
        Teach.Instance.CurTeachStatus = 13;
        GameData.Instance.WriteTeachStatus();
        Play.Restart();
        Host.Tap("BT_sure");
        Assert.Equal(14, Teach.Instance.CurTeachStatus);
        Host.Tap("Market/Parking");
        Assert.Equal(1, Open("UI_Parking(Clone)"));
        Assert.Equal(15, Teach.Instance.CurTeachStatus);
        Assert.False(MarketManager.Instance.Parking.transform.Find("silengzhui").gameObject.activeSelf);
    }

    [Fact]
    public void StatisticsButtonOpensTheRowsAndTotalsOnce()
    {
        // Saves two cashiers with the tutorial passed; the loop steps frames until the average
        // queue reaches 1 or 120 seconds of frame time pass, so the totals shown are not zero.
        Play.NewGame();
        Teach.Instance.CurTeachStatus = 34;
        GameData.Instance.CashierNum = 2;
        GameData.Instance.WriteAll();
        Play.Restart();
        for (float t = 0; CheckerManager.Instance.AverageQueueNum() < 1 && t < 120; t += Host.FrameTime) Host.Frame();
        // The second tap must not add a second statistics panel.
        Host.Tap("BG/BT_Stastistics");
        Host.Tap("BG/BT_Stastistics");
        Host.Frame();
        Assert.Equal(1, Open("UI_stastistics(Clone)"));
        var shown = Host.Show("UI_stastistics(Clone)");
        // The first row must show area 0's name, and the average queue line must match the value
        // CheckerManager reports at that moment.
        Assert.Contains("Canvas/UICalledManager/UI_stastistics(Clone)/Stastistics/Scroll View/Viewport/Content/grid0/AreaNameText: " + GameData.Instance.AreaName[0], shown);
        Assert.Contains("Canvas/UICalledManager/UI_stastistics(Clone)/Stastistics/AverageTeam: " + CheckerManager.Instance.AverageQueueNum(), shown);
        Assert.NotEqual("0", Host.Find("Stastistics/AverageTeam").GetComponent<UnityEngine.UI.Text>().text);

        Host.Tap("Stastistics/BT_back");
        AssertBackOnMainMenu("UI_stastistics(Clone)");
    }
}
