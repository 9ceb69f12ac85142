/*
 * Covers the checkout table's page buttons and clearing the save. The paging test shows that Prev
 * on the first page and Next on the last both wrap around three pages. The clear test seeds
 * progress, plays a 301 leg so a record is saved, clears the save from settings, then restarts and
 * checks that the stats, experience and career flags are empty.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SmallScreensTests
{
    [Fact]
    public void CheckoutTablePagesWrapBothWays()
    {
        var play = new Play();
        Assert.Contains("CheckoutTable: (Checkout page 1)", play.Do("Title", "X01Button", "TwoPlayer", "X01Start", "CheckoutButton"));
        Assert.Contains("CheckoutTable: (Checkout page 3)", play.Do("PrevPage"));
        Assert.Contains("CheckoutTable: (Checkout page 1)", play.Do("NextPage"));
        Assert.Contains("CheckoutTable: (Checkout page 2)", play.Do("NextPage"));
    }

    [Fact]
    public void ClearSaveAfterAPlayedMatchWipesTheProgress()
    {
        var play = new Play();
        AppManager.dataControl.playerInfo.exp = 5;
        // Seeded directly in the static data so that the clear has career progress to wipe.
        AppManager.dataControl.careerStats.completedRounds[(int)difficultyLevel.Gold].completedCountries[2] = true;
        play.Do("Title", "X01Button", "X01TotalButton", "X01TotalButton", "TwoPlayer", "X01Start");
        // 180 then 121 finishes 301 for player one, with player two's 0 between.
        foreach (var visit in new[] { "180", "0", "121" }) play.Do(visit.Select(c => c.ToString()).Append("Enter").ToArray());
        play.Do("GameShot3", "wait 7");
        Assert.Contains("Sound: One hundred and eighty", play.Output);
        Assert.Contains("Sound: Leg over", play.Output);
        Assert.Single(AppManager.dataControl.XZeroOneStats.dateSaved);

        play.Do("X01OverMenu", "SettingsButton", "ClearSave");
        play.Restart();
        var data = AppManager.dataControl;
        Assert.Empty(data.XZeroOneStats.dateSaved);
        Assert.Empty(data.XZeroOneStats.legsWon);
        Assert.Equal(0, data.playerInfo.exp);
        Assert.All(data.careerStats.completedRounds, r => Assert.DoesNotContain(true, r.completedCountries));
        Assert.Empty(Host.Errors);
    }
}
