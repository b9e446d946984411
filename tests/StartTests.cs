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
        for (float t = 0; family.IsParked && t < 120; t += Host.FrameTime) Host.Frame();
        Assert.All(customers, c => Assert.True(c.IsReturn));
        Host.Wait(30);
        Assert.True(family == null);
    }

    [Fact]
    public void EveryoneLeavingTheMarketGetsBackToTheCar()
    {
        Play.PastTutorial();
        Host.Wait(240);
        var leaving = System.Array.FindAll(FamilyManager.Instance.GetComponentsInChildren<Customer>(), c => c.Status == Customer.STATUS_LEAVEMARKET);
        Host.Wait(60);
        Assert.All(leaving, c => Assert.True(c == null || c.IsReturn || c.Status != Customer.STATUS_LEAVEMARKET));
    }
}
