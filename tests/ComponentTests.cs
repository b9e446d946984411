/*
 * Checks two pieces of behaviour in the running game: a long-press button that repeats its event
 * while held, and a salesperson completing a sale. The first test counts the upgrade levels bought
 * by a held button. The second adds a bare ChangAn to the canvas and holds it. The third steps
 * frames until a salesperson starts serving, then waits out one serving time.
 */
using UnityEngine;
using Xunit;

public class ComponentTests
{
    [Fact]
    public void HoldingALongPressButtonRepeatsItsEventEachIntervalUntilReleased()
    {
        Play.PastTutorial();
        GameData.Instance.Cash = 100000000;
        Host.Tap("Market/Area_0/ShopUI/Box");
        Host.Wait(0.1f);
        // One tap buys one level; a one-second hold then buys between 7 and 11 more, and another
        // second with the button released must buy none.
        int level = GameData.Instance.itemCurrentLevel[0];
        Host.Tap("UI_Area(Clone)/BG/Level/BT_update");
        Assert.Equal(level + 1, GameData.Instance.itemCurrentLevel[0]);
        Host.Hold("UI_Area(Clone)/BG/Level/BT_update", 1);
        int held = GameData.Instance.itemCurrentLevel[0] - level - 1;
        Assert.InRange(held, 7, 11); // once on press, then every 0.1 s held
        Host.Wait(1);
        Assert.Equal(level + 1 + held, GameData.Instance.itemCurrentLevel[0]);
    }

    [Fact]
    public void ALongPressButtonWithoutAFlashTargetRepeatsWithoutFlashes()
    {
        Play.PastTutorial();
        // The object has only a RectTransform and ChangAn, so holding it must repeat without
        // creating any ButtonFlash1 clone.
        GameObject button = new GameObject("Hold", typeof(RectTransform));
        button.transform.SetParent(AddUI.instance.Canvas, false);
        button.AddComponent<ChangAn>();
        Host.Hold("Hold", 1);
        Assert.Null(Host.Find("ButtonFlash1(Clone)001"));
    }

    [Fact]
    public void WhenTheSalespersonsRingIsFullTheCustomerPaysIsCountedAndMovesOn()
    {
        Play.PastTutorial();
        Shop shop = MarketManager.Instance.ShopList[0].GetComponent<Shop>();
        Salesperson salesperson = shop.Salesperson[0].GetComponent<Salesperson>();
        // Steps up to 2400 frames until the salesperson's progress timer leaves zero, that is,
        // until a customer is being served.
        for (int i = 0; i < 2400 && salesperson.GetProgressTime() == 0; i++) Host.Frame();
        Customer customer = shop.CurCustomer[0];
        var money = customer.Money;
        int served = GameData.Instance.AreaServerdNum[0];
        Host.Wait(2.1f); // area 0 serves in 2 s
        Assert.False(salesperson.quadSlide.activeSelf);
        Assert.Equal(served + 1, GameData.Instance.AreaServerdNum[0]);
        Assert.Equal(money + GameData.Instance.AreaProfit[0], customer.Money);
        Assert.Equal(0, customer.IsBuying);
        Assert.NotSame(customer, shop.CurCustomer[0]);
    }
}
