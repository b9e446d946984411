/*
 * Takes the game past its tutorial with the Play helpers, then advances game time through Host to
 * check the running market. The tests cover three things: areas serve customers and cash rises, a
 * parked family leaves once its customers return, and customers turned away from a full checker
 * queue still get back and drive off. Each wait loop polls frame by frame up to a game-time bound,
 * so a failure ends the test instead of hanging it.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void PastTheTutorialTheMarketEarnsThroughAreaAndCashier()
    {
        Play.PastTutorial();
        var cash = GameData.Instance.Cash;
        Host.Wait(120);
        Assert.True(GameData.Instance.AreaServerdNum[0] > 0);
        Assert.True(GameData.Instance.Cash > cash);
        // The banner must show the cash after the wait, formatted through the same
        // NumberFormatChange call the UI uses.
        Assert.Contains("Canvas/UICalledManager/ProfitBanner(Clone)/Cash: " + FormatChange.instance.NumberFormatChange(GameData.Instance.Cash.ToString()), Host.Show("ProfitBanner(Clone)"));
    }

    [Fact]
    public void AFamilyDrivesOffOnceAllItsCustomersAreBack()
    {
        Play.PastTutorial();
        Host.Wait(5);
        Family family = Object.FindObjectOfType<Family>();
        var customers = family.Customers;
        Assert.True(family.IsParked);
        Assert.Contains(customers, c => !c.IsReturn);
        // Runs frame by frame until the family leaves its space or 120 seconds of game time pass.
        for (float t = 0; family.IsParked && t < 120; t += Host.FrameTime) Host.Frame();
        Assert.All(customers, c => Assert.True(c.IsReturn));
        Host.Wait(30);
        // Unity's overloaded == treats a destroyed object as null, so this checks that the
        // family's object was destroyed.
        Assert.True(family == null);
    }

    [Fact]
    public void CustomersTurnedAwayAtAFullQueueGetBackToTheCarAndDriveOff()
    {
        Play.PastTutorial();
        ParkingData.parkingData.currentGrade = 8;                 // 48 spaces: more customers than the one cashier serves
        GameData.Instance.WriteParkingInfo();
        Play.Restart();
        Family family = null;                                     // the family of a customer turned away at the full queue
        for (float t = 0; t < 300 && family == null; t += Host.FrameTime)
        {
            Host.Frame();
            var queue = Object.FindObjectOfType<Checker>().CheckerQueue;
            foreach (Customer c in FamilyManager.Instance.GetComponentsInChildren<Customer>())
                if (c.Status == Customer.STATUS_CHECKERQUEUEING && !queue.Contains(c)) family = c.CursFamily;
        }
        Assert.NotNull(family);
        Host.Wait(240);
        Assert.True(family == null);
    }
}
