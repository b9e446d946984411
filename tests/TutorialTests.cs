/*
 * Plays the tutorial by tapping scene objects through Host, as a player would. Progress is read
 * from Teach.Instance.CurTeachStatus and from the dialog text found under the canvas. The two
 * helpers must run in order: PlayToParkingPanel leaves the parking panel open at step 15, which is
 * where PlayToTruck starts. The full run and the restart checks both reuse these helpers. The
 * restart test checks that a saved step resumes with its dialog or panel, and the last test walks
 * the new-city steps 40 to 49.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    static int Step => Teach.Instance.CurTeachStatus;

    static string Dialog()
    {
        string text = null;
        // Keeps the last canvas line that belongs to the teach dialog and returns the text after
        // its first ": ". It returns null when no dialog is shown, which several asserts rely on.
        foreach (string line in Host.Show("Canvas")) if (line.Contains("UI_Teach(Clone)/Dialog/Text: ")) text = line.Substring(line.IndexOf(": ") + 2);
        return text;
    }

    static void Ok(int times = 1)
    {
        // Each tap must succeed, so calling Ok when no confirm button is shown fails the test.
        for (int i = 0; i < times; i++) Assert.True(Host.Tap("BT_sure"));
    }

    // Steps 0..15: the first customer's visit, the first area level, up to the parking panel.
    static void PlayToParkingPanel()
    {
        Ok(2);
        Host.Wait(3);
        Assert.Equal("顾客停好车后，会走进超市选购商品。", Dialog());
        Ok();
        // The wait lets the first customer's visit finish, which takes the tutorial to step 5.
        Host.Wait(20);
        Assert.Equal(5, Step);
        Ok();
        Host.Wait(1.2f);
        Ok(2);
        Assert.True(Host.Tap("Market/Area_0/ShopUI/Box"));
        Assert.Equal("点击升级按钮，提升商品等级。", Dialog());
        Assert.True(Host.Tap("UI_Area(Clone)/BG/Level/BT_update"));
        Ok();
        Assert.True(Host.Tap("UI_Area(Clone)/BT_back"));
        Host.Wait(1.2f);
        Ok(2);
        Assert.True(Host.Tap("Market/Parking"));
        Assert.Equal(15, Step);
    }

    // Steps 15..27: parking and advertising, the second cashier, up to the truck's dialog.
    static void PlayToTruck()
    {
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_ParkingUpdate"));
        Ok(2);
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_AdvertiseUpdate"));
        Assert.Equal(18, Step);                                   // the advertising goes to level 3
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_AdvertiseUpdate"));
        Ok();
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_back"));
        Host.Wait(1.2f);
        Ok(2);
        Assert.True(Host.Tap("UI_mainMenu(Clone)/BG/BT_Stastistics"));   // the menu is locked during the tutorial
        Assert.Null(Host.Find("UI_stastistics(Clone)"));
        // Polls in ten-second waits, at most 100 times, and stops as soon as cash reaches 100.
        for (int i = 0; i < 100 && GameData.Instance.Cash < 100; i++) Host.Wait(10);   // the long queue earns the cashier's wage
        Assert.True(Host.Tap("checker(Clone)"));
        Assert.True(Host.Tap("bt_employ"));
        Assert.Equal(2, GameData.Instance.CashierNum);
        Assert.True(Host.Tap("Cashier_bg/BT_back"));
        Ok();
        Assert.Equal("一辆送货卡车开过来了！点击卡车领取奖励。", Dialog());
    }

    [Fact]
    public void ANewGameReachesTheEndOfTheTutorialThroughThePlayersOwnActions()
    {
        Play.NewGame();
        Assert.Equal("欢迎来到你的超市！我来带你熟悉经营。", Dialog());
        PlayToParkingPanel();
        PlayToTruck();
        Ok();
        Host.Wait(1.2f);
        Assert.True(Host.Tap("Truck(Clone)001"));
        Assert.Equal(29, Step);
        Ok(2);
        Host.Wait(1.2f);
        // Until the last confirms, no VIP car exists and the bus button stays hidden.
        Assert.Null(Object.FindObjectOfType<VipCar>());
        Assert.False(Host.Find("Event/BT_Bus").activeSelf);
        Ok(3);

        Assert.Equal(34, Step);
        Assert.True(AndroidTouch.Instance.IsCanControol);
        Assert.NotNull(Object.FindObjectOfType<VipCar>());
        Host.Wait(11);
        // The bus button shows up only after some game time has passed at step 34.
        Assert.True(Host.Find("Event/BT_Bus").activeSelf);
        Assert.True(Host.Tap("UI_mainMenu(Clone)/BG/BT_Stastistics"));
        Assert.NotNull(Host.Find("UI_stastistics(Clone)"));
        // Once the tutorial has ended, a restart keeps step 34 and shows no dialog.
        Play.Restart();
        Assert.Equal(34, Step);
        Assert.Null(Dialog());
    }

    [Fact]
    public void ARestartInTheMiddleResumesAtTheSavedStep()
    {
        Play.NewGame();
        Ok();
        Play.Restart();                                           // a dialog step shows its dialog again
        Assert.Equal("看，第一位顾客开车来了！", Dialog());
        Ok();
        Host.Wait(3);
        Ok();
        Play.Restart();                                           // the first customer brings the step's dialog, once
        Assert.Equal(3, Step);
        Assert.Null(Dialog());
        Host.Wait(3);
        // Exactly one teach panel line is on the canvas, so the step's dialog is not shown twice.
        Assert.Single(Host.Show("Canvas"), l => l.Contains("UI_Teach"));
        Host.Wait(20);
        Assert.Equal(5, Step);

        Play.NewGame();
        PlayToParkingPanel();
        Play.Restart();                                           // inside a panel: the panel opens again
        Assert.Equal(15, Step);
        Assert.Equal("点击升级按钮，增加车位。", Dialog());
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_ParkingUpdate"));
        Assert.Equal(16, Step);
        Ok(2);
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_AdvertiseUpdate"));
        Play.Restart();
        // The advertising upgrade made before the restart is kept at level 2. The second upgrade
        // then brings step 19, matching the uninterrupted run's second tap.
        Assert.Equal(2, ParkingData.parkingData.currentAdGrade);
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_AdvertiseUpdate"));
        Assert.Equal(19, Step);
        Ok();
        Assert.True(Host.Tap("UI_Parking(Clone)/BT_back"));
        Host.Wait(1.2f);
        Ok(2);
        Play.Restart();                                           // a tap step starts again from the dialog before it
        Assert.Equal("点击收银台，再雇一位收银员吧。", Dialog());
        Ok();
        Assert.Equal(23, Step);
    }

    [Fact]
    public void AMoveToANewCityRunsTheNewCityTutorial()
    {
        Play.PastTutorial();
        // Setting the count directly stands in for building the areas.
        GameData.Instance.CounterNum = 4;                         // four areas built: the first city can be left
        Assert.True(Host.Tap("UI_mainMenu(Clone)/BG/BT_NewCity"));
        Assert.True(Host.Tap("UI_NewCity(Clone)/BG/BT_newCity"));
        Assert.Equal(40, Step);
        Assert.Equal("欢迎来到新的城市！", Dialog());
        Assert.True(Host.Tap("BT_Task"));                         // no panel during the dialog, and none held back
        Assert.True(Host.Tap("Area_0/ShopUI/Box"));
        // The taps themselves succeed during the dialog, but the task panel never opens, either
        // then or after the dialog.
        Assert.Null(Host.Find("UI_task(Clone)"));
        Ok(4);
        Assert.Equal(44, Step);
        Assert.False(Host.Tap("BT_sure"));                        // the hand points at the new-city button
        Assert.True(Host.Tap("UI_mainMenu(Clone)/BG/BT_NewCity"));
        // The new-city panel opens at this step without showing a dialog.
        Assert.Null(Dialog());
        Assert.True(Host.Tap("UI_NewCity(Clone)/BG/BT_back"));
        Assert.Equal(45, Step);
        Ok(4);
        Assert.Equal(49, Step);
        Assert.True(AndroidTouch.Instance.IsCanControol);
        // Finishing the new-city tutorial clears its start flag back to 0.
        Assert.Equal(0, MarketManager.Instance.IsStartNewCityTeach);
        Play.Restart();
        Assert.Equal(49, Step);
        Assert.Null(Dialog());
    }
}
