/*
 * Checks GameData's arithmetic and saving directly, without taps. It covers an item's profit and
 * upgrade cost around the level-25 tier, profit per minute over the built areas, and exact
 * BigInteger costs at high grades. It also checks what a restart restores when the save's
 * last-quit time is moved back.
 */
using System;
using UnityEngine;
using Xunit;

public class GameDataTests
{
    [Fact]
    public void AnItemsProfitAndNextPriceCrossATier()
    {
        Play.NewGame();
        AgriculturalProductsData milk = AgriculturalProductsData.agriculturalProductsData;
        // Profit is cut to a whole number after the tier factor: level 24 gives 6.6, cut to 6, and
        // level 25 gives 6.8 × 2 = 13.6, cut to 13. The cost only moves from 7.89 to 8.13, giving
        // 7 then 8.
        GameData.Instance.itemCurrentLevel[0] = 24;
        GameData.Instance.InitBaseCost(0);
        Assert.Equal(6, milk.Profit());        // 2 + 0.2 × 23, tier ×1
        Assert.Equal(7, milk.UpdateCost());    // 4 × 1.03^23
        GameData.Instance.itemCurrentLevel[0] = 25;
        GameData.Instance.InitBaseCost(0);
        Assert.Equal(13, milk.Profit());       // 2 + 0.2 × 24, tier ×2
        Assert.Equal(13, GameData.Instance.AreaProfit[0]);
        Assert.Equal(8, milk.UpdateCost());
    }

    [Fact]
    public void ProfitPerMinuteSumsTheBuiltAreas()
    {
        Play.NewGame();
        // Area 0 serves every 2 seconds, giving 30 sales a minute; with CounterNum at 2, area 1
        // adds its profit at 20 sales a minute.
        Assert.Equal(GameData.Instance.AreaProfit[0] * 60 / 2, GameData.Instance.ProfitPerMin());
        GameData.Instance.CounterNum = 2;
        FruitData.fruitData.Profit();
        Assert.Equal(GameData.Instance.AreaProfit[0] * 30 + GameData.Instance.AreaProfit[1] * 20, GameData.Instance.ProfitPerMin());
    }

    [Fact]
    public void AdvertisingCostsStayExactAtHighGrades()
    {
        Play.NewGame();
        AdvertisementData.advertisementData.grade = 64;
        // 2^64 + 1 and 2^100 are beyond a long, so exact equality shows that the costs are
        // computed in BigInteger without rounding.
        Assert.Equal(System.Numerics.BigInteger.Pow(2, 64) + 1, AdvertisementData.advertisementData.Cost());
        ParkingData.parkingData.currentAdGrade = 99;
        Assert.Equal(System.Numerics.BigInteger.Pow(2, 100), ParkingData.parkingData.LaneUpdateCost());
    }

    [Fact]
    public void SavedProgressComesBackAfterARestartWithTheTimeAway()
    {
        Play.NewGame();
        GameData.Instance.AddCash(5000);
        GameData.Instance.AddDiamond(7);
        GameData.Instance.itemCurrentLevel[0] = 30;
        Teach.Instance.CurTeachStatus = 5;
        GameData.Instance.WriteTeachStatus();
        // LastTime is rewritten 95 minutes back after quitting, so the start measures 95 minutes
        // away; the cash of 5100 is the starting 100 plus the 5000 added.
        Host.Quit();
        using (ES2Writer w = ES2Writer.Create("GameData"))
        {
            w.Write(DateTime.Now.AddMinutes(-95).Ticks, "LastTime");
            w.Save();
        }
        Game.Start();
        Assert.Equal(5100, GameData.Instance.Cash);
        Assert.Equal(7, GameData.Instance.Diamond);
        Assert.Equal(30, GameData.Instance.itemCurrentLevel[0]);
        Assert.Equal(5, Teach.Instance.CurTeachStatus);
        Assert.Equal(95, GameData.Instance.TimeDifference);
    }
}
