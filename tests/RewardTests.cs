/*
 * Exercises the timed rewards around the market: trucks, the VIP car, the bus, express checkout,
 * the fast cashier, the other ad bubble, the video profit boost, offline earnings and purchases.
 * Most tests start past the tutorial and wait for an event's scheduled time. They then tap its
 * bubble or vehicle, take or refuse the video, and compare cash, diamonds and counters with what
 * the panel offered. ComeBackAfter fakes time away by quitting, rewriting LastTime and any other
 * saved values in the GameData save, and starting again; the offline panel and the boost timer are
 * tested this way.
 */
using System;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RewardTests
{
    // Saves and quits, then the player comes back after `minutes` away with these saved values.
    static void ComeBackAfter(int minutes, params object[] tagValue)
    {
        Host.Quit();
        using (ES2Writer w = ES2Writer.Create("GameData"))
        {
            w.Write(DateTime.Now.AddMinutes(-minutes).Ticks, "LastTime");
            for (int i = 0; i < tagValue.Length; i += 2) w.Write(tagValue[i + 1], (string)tagValue[i]);
            w.Save();
        }
        Game.Start();
    }

    /// <summary>
    /// Takes the text after the last space of the first line and removes thousands separators, so
    /// '1,234' reads as 1234; the text must be a plain integer.
    /// </summary>
    static BigInteger Shown(string path)
    {
        string line = Host.Show(path)[0];
        return BigInteger.Parse(line.Substring(line.LastIndexOf(' ') + 1).Replace(",", ""));
    }

    [Fact]
    public void ATappedTruckPaysItsBonusCountsAndDrivesOff()
    {
        Play.PastTutorial();
        Host.Wait(5);
        // perSecond is a minute's profit divided by 60 in whole numbers; a truck's money must
        // equal 5, 10, 15 or 20 seconds of it.
        BigInteger cash = GameData.Instance.Cash, perSecond = GameData.Instance.ProfitPerMin() / 60;
        Truck truck = Host.Find("TruckManager/Truck(Clone)001").GetComponent<Truck>();
        Assert.True(Host.Tap("TruckManager/Truck(Clone)001"));
        Assert.Contains(truck.Money / perSecond, new BigInteger[] { 5, 10, 15, 20 });
        // The check is at-least rather than equal because the market's own earnings can also land
        // during the wait.
        Assert.True(GameData.Instance.Cash >= cash + truck.Money);
        // A second tap on the same truck must not count again, so TrackNum stays 1 and survives
        // the restart.
        Host.Tap("TruckManager/Truck(Clone)001");
        Assert.Equal(1, GameData.Instance.TrackNum);
        Host.Wait(10);
        Assert.False(Host.Find("TruckManager/Truck(Clone)001").activeSelf);
        Host.Wait(30);                          // the next one 40 s after the first
        Assert.True(Host.Find("TruckManager/Truck(Clone)002").activeSelf);
        Play.Restart();
        Assert.Equal(1, GameData.Instance.TrackNum);
    }

    [Fact]
    public void TheTutorialsTruckComesAtStep22AndItsTapAtStep28GoesOn()
    {
        // Resumes the tutorial at step 22; a truck tap counts nothing until SetStatus moves to
        // step 28, after which the tap counts and advances the tutorial to 29.
        Play.NewGame();
        Teach.Instance.CurTeachStatus = 22;
        GameData.Instance.WriteTeachStatus();
        Play.Restart();
        Host.Wait(0.1f);
        Host.Tap("UI_Teach(Clone)/BT_sure");
        Host.Wait(5);
        Host.Tap("TruckManager/Truck(Clone)001");
        Assert.Equal(0, GameData.Instance.TrackNum);    // step 23: the cashier comes first
        Teach.Instance.SetStatus(28, 1);
        Host.Tap("TruckManager/Truck(Clone)001");
        Assert.Equal(1, GameData.Instance.TrackNum);
        Assert.Equal(29, Teach.Instance.CurTeachStatus);
    }

    [Fact]
    public void TheVipVideoPaysTheOfferOnceAndTheCarLeaves()
    {
        Play.PastTutorial();
        GameData.Instance.epicTimes[17] = 7;    // the top epic level: always 30 diamonds
        Host.Wait(5);
        // Cash and the fixed minute profit are read before the tap; the video pays 30 diamonds
        // plus exactly one minute of that profit, closes the panel and marks the car as no longer
        // alive.
        BigInteger cash = GameData.Instance.Cash, minute = GameData.Instance.FixProfitPerMin();
        Host.Tap("VipCarManager/VipCar(Clone)001");
        Host.Wait(0.1f);
        Assert.Contains("Canvas/UICalledManager/UI_VIP(Clone)/BG/ProfitText: 30", Host.Show("UI_VIP(Clone)"));
        Host.Tap("UI_VIP(Clone)/BG/BT_watchVideo");
        Host.Wait(0.1f);
        Assert.Equal(30, GameData.Instance.Diamond);
        Assert.Equal(cash + minute, GameData.Instance.Cash);
        Assert.Null(Host.Find("UI_VIP(Clone)"));
        Assert.False(VipCarManager.Instance.IsAlive);
        Host.Wait(20);
        Assert.False(Host.Find("VipCarManager/VipCar(Clone)001").activeSelf);
    }

    [Fact]
    public void NoThanksSendsTheVipCarAwayUnpaid()
    {
        // With settings open the car tap opens nothing; once settings close, the VIP panel opens,
        // and refusing it pays no diamonds, leaves UmengVIPNum at 0 and the car leaves within 20
        // seconds.
        Play.PastTutorial();
        Host.Wait(5);
        Host.Tap("BT_Settings");
        Host.Tap("VipCarManager/VipCar(Clone)001");     // another panel is open: the car waits
        Assert.Null(Host.Find("UI_VIP(Clone)"));
        Host.Tap("UI_Setting(Clone)/BT_back");
        Host.Tap("VipCarManager/VipCar(Clone)001");
        Host.Wait(0.1f);
        Host.Tap("UI_VIP(Clone)/BG/BT_nothanks");
        Host.Wait(20);
        Assert.Equal(0, GameData.Instance.UmengVIPNum);
        Assert.Equal(0, GameData.Instance.Diamond);
        Assert.Null(Host.Find("UI_VIP(Clone)"));
        Assert.False(Host.Find("VipCarManager/VipCar(Clone)001").activeSelf);
    }

    [Fact]
    public void AParkingUpgradeStopsTheVipCarOnItsWayNotTheOneThatLeft()
    {
        Play.PastTutorial();
        // 1000 cash covers the 50 parking upgrade; at 115.5 s the second car is on its way when
        // parking is upgraded, and it must still open the VIP panel when tapped.
        GameData.Instance.Cash = 1000;
        Host.Wait(5);
        Host.Tap("VipCarManager/VipCar(Clone)001");
        Host.Wait(0.1f);
        Host.Tap("UI_VIP(Clone)/BG/BT_nothanks");
        Host.Wait(115.5f);                      // the next car comes at 120 s
        Host.Tap("Market/Parking");
        Host.Tap("BT_ParkingUpdate");
        Host.Tap("UI_Parking(Clone)/BT_back");
        Host.Tap("VipCarManager/VipCar(Clone)002");
        Host.Wait(0.1f);
        Assert.NotNull(Host.Find("UI_VIP(Clone)"));
    }

    [Fact]
    public void TheBusBubbleBringsTheOfferedCustomers()
    {
        Play.PastTutorial();
        // The bus bubble is shown by 11 s; after the video, the wait allows 0.2 s per offered
        // customer, and every one of them must then be under BusManager with UmengBusNum at 1.
        Host.Wait(11);
        Host.Tap("Event/BT_Bus");
        Host.Wait(0.1f);
        int extra = (int)Shown("UI_extra_customer(Clone)/BG/ExtraNum");
        Host.Tap("UI_extra_customer(Clone)/BG/BT_watchVideo");
        Host.Wait(1);
        Assert.Equal(extra, UI_ExtraCustomer.instance.extra);
        Host.Wait(0.2f * extra);
        Assert.Equal(extra, BusManager.Instance.GetComponentsInChildren<Customer>(true).Length);
        Assert.Equal(1, GameData.Instance.UmengBusNum);
    }

    [Fact]
    public void StoppedEventBubblesDoNotComeBack()
    {
        Play.PastTutorial();
        Host.Wait(11);
        // StopAllEvent must keep all four bubbles hidden even past the bus's next appearance time.
        Assert.True(Host.Find("Event/BT_Bus").activeSelf);
        UI_MainMenu.Instance.StopAllEvent();
        Host.Wait(200);                         // the bus would come again at 190 s
        foreach (string bubble in new[] { "BT_Bus", "BT_ExpressCheckout", "BT_FastTrackCashier", "BT_Advertisement" })
            Assert.False(Host.Find("Event/" + bubble).activeSelf);
    }

    [Fact]
    public void ExpressCheckoutRunsForTwoMinutes()
    {
        Play.PastTutorial();
        // Express checkout is offered by 51 s and lasts 120 s: 1.1 s after the video 118.9 s
        // remain, shown as 1:58, and after 120 more seconds it is off with its indicator hidden.
        Host.Wait(51);
        Host.Tap("Event/BT_ExpressCheckout");
        Host.Wait(0.1f);
        Host.Tap("UI_quick_checkOut(Clone)/BG/BT_watchVideo");
        Host.Wait(1);
        Assert.True(GameData.Instance.ExpressCheckout);
        Assert.Contains("Canvas/UICalledManager/UI_mainMenu(Clone)/UI_Event/ExpressCheckout/Time: 1:58", Host.Show("UI_mainMenu(Clone)"));
        Host.Wait(120);
        Assert.False(GameData.Instance.ExpressCheckout);
        Assert.False(Host.Find("UI_mainMenu(Clone)/UI_Event/ExpressCheckout").activeSelf);
    }

    [Fact]
    public void FastCashierRunsForOneMinute()
    {
        Play.PastTutorial();
        // The fast cashier is offered by 91 s and lasts 60 s: 58.9 s remain after 1.1 s, shown as
        // 0:58.
        Host.Wait(91);
        Host.Tap("Event/BT_FastTrackCashier");
        Host.Wait(0.1f);
        Host.Tap("UI_fast_cashier(Clone)/BG/BT_watchVideo");
        Host.Wait(1);
        Assert.True(GameData.Instance.FastTrackCashier);
        Assert.Contains("Canvas/UICalledManager/UI_mainMenu(Clone)/UI_Event/FastTrackCashier/Time: 0:58", Host.Show("UI_mainMenu(Clone)"));
        Host.Wait(60);
        Assert.False(GameData.Instance.FastTrackCashier);
    }

    [Fact]
    public void TheOtherRewardBubblePaysItsOffer()
    {
        // The payout depends on randomTag: tag 7 pays 30 diamonds instead of the cash shown, and
        // both cases add one minute of fixed profit.
        Play.PastTutorial();
        Host.Wait(1);
        Host.Tap("Event/BT_Advertisement");
        Host.Wait(0.1f);
        BigInteger offer = Shown("UI_OtherAd(Clone)/BG/ProfitText");
        BigInteger cash = GameData.Instance.Cash, minute = GameData.Instance.FixProfitPerMin();
        bool diamonds = UI_OtherAdvertise.instance.randomTag == 7;
        Host.Tap("UI_OtherAd(Clone)/BG/BT_watchVideo");
        Host.Wait(0.1f);
        Assert.Equal(cash + minute + (diamonds ? 0 : offer), GameData.Instance.Cash);
        Assert.Equal(diamonds ? 30 : 0, GameData.Instance.Diamond);
        Host.Wait(3);
        Assert.Null(Host.Find("UI_OtherAd(Clone)"));
    }

    [Fact]
    public void TheVideoBoostDoublesProfitKeepsAcrossARestartAndEndsAtZero()
    {
        // The video sets adTimes to 2 and doubles profit per minute; after 60 minutes away the
        // timer is just under 3 hours, so the boost lasts four hours.
        Play.PastTutorial();
        BigInteger perMin = GameData.Instance.ProfitPerMin();
        Host.Tap("BG/BT_WatchVideo");
        Host.Wait(0.1f);
        Host.Tap("UI_Advertising(Clone)/BG/BT_watchVideo");
        Host.Wait(2);
        Assert.Equal(2, GameData.Instance.adTimes);
        Assert.Equal(perMin * 2, GameData.Instance.ProfitPerMin());
        Assert.Contains("Canvas/UICalledManager/UI_mainMenu(Clone)/BG/BT_WatchVideo/haveAd/Time: 03小时59分钟", Host.Show("UI_mainMenu(Clone)"));
        ComeBackAfter(60);
        Host.Wait(0.1f);
        Assert.Equal(2, GameData.Instance.adTimes);
        Assert.InRange(UI_MainMenu.Instance.time, 3 * 3600 - 5, 3 * 3600);
        // Rewriting AdDurantionTime to 3 seconds makes the boost run out within the 4-second wait,
        // returning adTimes to 1, profit to its base and hiding the indicator.
        ComeBackAfter(0, "AdDurantionTime", 3f);
        Host.Wait(4);
        Assert.Equal(1, GameData.Instance.adTimes);
        Assert.Equal(perMin, GameData.Instance.ProfitPerMin());
        Assert.False(Host.Find("BG/BT_WatchVideo/haveAd").activeSelf);
    }

    [Fact]
    public void OfflineEarningsAreCappedAtTwoHoursWithoutAManagerAndCollectedOnce()
    {
        // After 180 minutes away, the offline panel offers only 120 minutes of profit, and closing
        // it adds that amount to cash once.
        Play.PastTutorial();
        ComeBackAfter(180);
        Host.Wait(0.1f);
        BigInteger cash = GameData.Instance.Cash, offline = 120 * GameData.Instance.ProfitPerMin();
        Assert.Equal(offline, Shown("UI_offline(Clone)/ProfitNumText"));
        Host.Tap("UI_offline(Clone)/BT_back");
        Assert.Equal(cash + offline, GameData.Instance.Cash);
        Host.Wait(3);
        Assert.Null(Host.Find("UI_offline(Clone)"));
    }

    [Fact]
    public void OfflineEarningsAreDoubledOnceThroughTheVideo()
    {
        Play.PastTutorial();
        // After ten minutes away, the video doubles the offline amount to 20 minutes of profit,
        // and the assertion also counts one further minute of profit.
        ComeBackAfter(10);
        Host.Wait(0.1f);
        BigInteger cash = GameData.Instance.Cash, perMin = GameData.Instance.ProfitPerMin();
        Host.Tap("UI_offline(Clone)/BT_twoTimes");
        Host.Wait(0.1f);
        Assert.Equal(cash + perMin + 2 * 10 * perMin, GameData.Instance.Cash);
        Host.Wait(3);
        Assert.Null(Host.Find("UI_offline(Clone)"));
    }

    [Fact]
    public void OfflineTripleTakesTwentyDiamondsAndIsRefusedWithFewer()
    {
        Play.PastTutorial();
        // 19 diamonds is one short of the 20 the triple costs, so nothing is paid and the panel
        // stays open; with 20, the triple pays 30 minutes of profit and leaves 0 diamonds.
        ComeBackAfter(10, "Diamond", 19);
        Host.Wait(0.1f);
        BigInteger cash = GameData.Instance.Cash, perMin = GameData.Instance.ProfitPerMin();
        Host.Tap("UI_offline(Clone)/BT_useDiamond");
        Assert.Equal(cash, GameData.Instance.Cash);
        Assert.Equal(19, GameData.Instance.Diamond);
        Assert.True(Host.Find("UI_offline(Clone)").activeSelf);
        ComeBackAfter(10, "Diamond", 20);
        Host.Wait(0.1f);
        cash = GameData.Instance.Cash;
        Host.Tap("UI_offline(Clone)/BT_useDiamond");
        Assert.Equal(cash + 3 * 10 * perMin, GameData.Instance.Cash);
        Assert.Equal(0, GameData.Instance.Diamond);
    }

    [Fact]
    public void TheOfflineManagerTabLeavesTheMenusManagerButtonAlone()
    {
        Play.PastTutorial();
        // Tapping the manager tab in the offline panel must leave the main menu's manager button
        // enabled.
        ComeBackAfter(10);
        Host.Wait(0.1f);
        Host.Tap("UI_offline(Clone)/BT_Manager");
        Assert.True(Host.Find("UI_mainMenu(Clone)/BG/BT_Manager").GetComponent<Button>().enabled);
    }

    [Fact]
    public void APurchaseStaysUnpaid()
    {
        // A purchase request through SDKManager must change neither cash nor diamonds, even a
        // second later.
        Play.PastTutorial();
        BigInteger cash = GameData.Instance.Cash;
        SDKManager.Instance.SDKPay("0");
        Host.Wait(1);
        Assert.Equal(cash, GameData.Instance.Cash);
        Assert.Equal(0, GameData.Instance.Diamond);
    }
}
