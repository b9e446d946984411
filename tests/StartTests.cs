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
}
