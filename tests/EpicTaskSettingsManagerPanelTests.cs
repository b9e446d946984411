/*
 * Continues the panel tests for epic upgrades, tasks, settings, the manager and the office, using
 * AssertBackOnMainMenu from the other part of PanelTests. Values are read with Shown, which takes
 * the text after the first ': ' of the first line Host.Show returns for a path. Tests set
 * diamonds, levels or completed-task counts directly in GameData and restart where the scene must
 * be rebuilt from the save. They then check that purchases and rewards are paid once and are
 * refused without funds.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class PanelTests
{
    /// <summary>
    /// Splitting with a limit of 2 keeps any later ': ' inside the text; indexing [0] requires
    /// Host.Show to have found the path.
    /// </summary>
    static string Shown(string path) => Host.Show(path)[0].Split(": ", 2)[1];

    [Fact]
    public void AnEpicUpgradeSpendsDiamondsAndLowersTheCashierUpgradeCost()
    {
        // Epic upgrade 17 is stored at epicTimes index 16 and costs 30 diamonds the first time
        // (200 to 170), with 60 shown as the next cost; afterwards the first cashier upgrade costs
        // 4 instead of 5.
        Play.PastTutorial();
        GameData.Instance.Diamond = 200;
        Host.Tap("BT_BuyEpicUpdate");
        Host.Wait(0.1f);
        Host.Tap("grid17/Button17");
        Assert.Equal(170, GameData.Instance.Diamond);
        Assert.Equal(1, GameData.Instance.epicTimes[16]);
        Assert.Equal("60", Shown("grid17/Button17/Cost"));
        Host.Tap("grid1/Button1");
        Assert.Equal("1", Shown("grid1/Grade"));
        Host.Tap("UI_epicUpdate(Clone)/BT_back");
        AssertBackOnMainMenu("UI_epicUpdate(Clone)");
        Host.Tap("checker(Clone)");
        Host.Wait(0.1f);
        Assert.Equal("4", Shown("employGrid0/bt_update/costText"));
    }

    [Fact]
    public void AnEpicUpgradeBeyondTheDiamondsIsNotSold()
    {
        // 20 diamonds is below the price of 30, so neither the diamonds nor the epic count change.
        Play.PastTutorial();
        GameData.Instance.Diamond = 20;
        Host.Tap("BT_BuyEpicUpdate");
        Host.Wait(0.1f);
        Host.Tap("grid17/Button17");
        Assert.Equal(20, GameData.Instance.Diamond);
        Assert.Equal(0, GameData.Instance.epicTimes[16]);
    }

    [Fact]
    public void ACompletedTaskPaysItsRewardOnceAndTheNextTaskFollows()
    {
        // Area 0 at level 25 completes the first task, which pays 100; the restart checks that
        // completeCount was saved and that the next task, not yet done, pays nothing.
        Play.PastTutorial();
        GameData.Instance.itemCurrentLevel[0] = 25;
        Host.Tap("BT_Task");
        Host.Wait(0.1f);
        Assert.True(Host.Find("BT_Task/complete").activeSelf);
        Assert.Equal("25", Shown("BG/Slider/Min"));
        Assert.Equal("100", Shown("BG/RewardNum"));
        var cash = GameData.Instance.Cash;
        Host.Tap("BT_getReward");
        Assert.Equal(cash + 100, GameData.Instance.Cash);
        Assert.Equal(1, GameData.Instance.completeCount);
        Assert.False(Host.Find("BT_Task/complete").activeSelf);
        // After the reward, the three-second wait is followed by a check that the main menu is
        // back with the task panel gone.
        Host.Wait(3);
        AssertBackOnMainMenu("UI_task(Clone)");

        Play.Restart();
        Host.Tap("BT_Task");
        Host.Wait(0.1f);
        Assert.Equal("农产品专区接待20位顾客", Shown("BG/TaskDescription"));
        cash = GameData.Instance.Cash;
        Host.Tap("BT_getReward");
        Assert.Equal(cash, GameData.Instance.Cash);
        Assert.Equal(1, GameData.Instance.completeCount);
        Host.Tap("UI_task(Clone)/BT_back");
        AssertBackOnMainMenu("UI_task(Clone)");
    }

    [Fact]
    public void TheLastTaskPaysOnceAndThePanelStillOpensAfterIt()
    {
        Play.PastTutorial();
        // completeCount 37 with 10 areas built puts the player on the last task, which pays
        // 5,487,200 once; reopening the panel afterwards shows its reward button disabled.
        GameData.Instance.completeCount = 37;
        GameData.Instance.CounterNum = 10;          // the last task: 10 areas
        Play.Restart();
        Host.Tap("BT_Task");
        Host.Wait(0.1f);
        var cash = GameData.Instance.Cash;
        Host.Tap("BT_getReward");
        Assert.Equal(cash + 5487200, GameData.Instance.Cash);
        Assert.Equal(38, GameData.Instance.completeCount);
        Host.Wait(3);
        AssertBackOnMainMenu("UI_task(Clone)");
        Host.Tap("BT_Task");
        Host.Wait(0.1f);
        Assert.False(Host.Find("BG/BT_getReward").GetComponent<Button>().enabled);
        Host.Tap("UI_task(Clone)/BT_back");
        AssertBackOnMainMenu("UI_task(Clone)");
    }

    [Fact]
    public void MusicAndSoundSwitchedOffStayOffAfterARestart()
    {
        // audio[0] is checked through isPlaying after the music switch and audio[1] through its
        // played list after the sound switch.
        Play.PastTutorial();
        AudioSource[] audio = Sound.Instance.GetComponents<AudioSource>();
        Assert.True(audio[0].isPlaying);
        Host.Tap("BT_Settings");
        Host.Tap("BT_music");
        Host.Tap("BT_sound");
        Assert.False(audio[0].isPlaying);
        Host.Tap("UI_Setting(Clone)/BT_back");
        AssertBackOnMainMenu("UI_Setting(Clone)");

        Play.Restart();
        audio = Sound.Instance.GetComponents<AudioSource>();
        // The tap gives a button press after the restart, so the empty played list shows that
        // sound stayed off.
        Host.Tap("BT_Task");
        Assert.False(GameData.Instance.IsMusicOn || GameData.Instance.IsSoundOn);
        Assert.False(audio[0].isPlaying);
        Assert.Empty(audio[1].played);
    }

    [Fact]
    public void TheManagerPanelOpensFromTheMenuAndCloses()
    {
        Play.PastTutorial();
        Host.Tap("BT_Manager");
        Assert.Equal("经理", Shown("UI_manager(Clone)/BG/Title"));
        Host.Tap("UI_manager(Clone)/BG/BT_back");
        AssertBackOnMainMenu("UI_manager(Clone)");
    }

    [Fact]
    public void WithAManagerTheMenuIconShowsItAndNoLongerOpensThePanel()
    {
        // managerCount is set before the restart so that the menu is rebuilt with a manager: the
        // icon sprite becomes zjm_jl2 and tapping the button opens no panel.
        Play.PastTutorial();
        GameData.Instance.managerCount = 1;
        Play.Restart();
        Host.Wait(0.1f);
        Assert.Equal("zjm_jl2", Host.Find("BG/BT_Manager").GetComponent<Image>().sprite.name);
        Host.Tap("BT_Manager");
        Assert.Null(Host.Find("UI_manager(Clone)"));
    }

    [Fact]
    public void TheOfficeOpensFromTheStatisticsGoToManagerButtonAndCloses()
    {
        // The go-to-building button closes the statistics panel and opens the office, and closing
        // the office returns to the main menu.
        Play.PastTutorial();
        Host.Tap("BT_Stastistics");
        Host.Tap("BT_goToBuilding");
        Assert.Null(Host.Find("UI_stastistics(Clone)"));
        Assert.Equal("办公室", Shown("UI_office(Clone)/BG/Title"));
        Host.Tap("UI_office(Clone)/BG/BT_back");
        AssertBackOnMainMenu("UI_office(Clone)");
    }
}
