/*
 * Checks how the premium bundle gates five modes and the ads. Without payment, buy and restore
 * both end unpaid, every listed mode stays off with a lock and dimmed text, and three played legs
 * show one ad. With the bundle given before the startup wait, the modes unlock and no ad shows. A
 * shared helper plays the legs and counts ads by matching lines in the output.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PremiumTests
{
    static readonly string[] Modes = { "Tournament", "Career", "TargetPractice", "DailyTrainer", "BonusTraining" };

    /// <summary>Plays the Inspector's desMatchesPlayed (3) legs of 101, each won in one visit; returns the ads shown meanwhile.</summary>
    static int AdsDuringThreeLegs(Play play)
    {
        // Counts only the ads shown from here on, since the output log holds everything printed
        // since the game began.
        int before = Regex.Matches(play.Output, "Ad shown").Count;
        play.Do("X01Button", "X01LegsButton", "X01LegsButton", "TwoPlayer", "X01Start");
        // Each inner array is one leg's visits, the last a 101 finish, confirmed in three darts
        // and followed by a seven-second wait.
        foreach (var visits in new[] { new[] { "101" }, new[] { "0", "101" }, new[] { "101" } })
        {
            foreach (var visit in visits) play.Do(visit.Select(c => c.ToString()).Append("Enter").ToArray());
            play.Do("GameShot3", "wait 7");
        }
        Assert.Contains("X01OverText1: Match Over!", play.Game.Screen());
        return Regex.Matches(play.Output, "Ad shown").Count - before;
    }

    [Fact]
    public void UnpaidModesStayLockedThroughBuyAndRestore()
    {
        var play = new Play();
        var screen = play.Do("Title", "TournamentLock", "BuyPremium", "RestorePurchases", "wait 2.1");
        Assert.Contains("Store: purchase of bundle_item_id cancelled, not paid", play.Output);
        Assert.Contains("Store: restore finished, no purchases to restore", play.Output);
        foreach (var mode in Modes)
        {
            Assert.Contains($"[{mode}Button (off)]", screen);
            Assert.Contains($"[{mode}Lock]", screen);
        }
        // A red value of 0.5 marks the dimmed text of a locked mode; the paid test expects 1.
        Assert.Equal(0.5f, Game.Find("CareerButton").GetComponent<Text>().color.r);
        Assert.False(setUpScript.set.premiumBought);

        play.Do("ClosePremium");
        Assert.Equal(1, AdsDuringThreeLegs(play));
        Assert.Contains("Ad Finished. Rewarding Player", play.Output);

        // The banner in the settings: a side change moves on to the next logo, and a click opens that logo's site.
        Assert.Contains("Advert: (Logo 1)", play.Do("X01OverMenu", "CloseHint", "SettingsButton"));
        // RightButton changes the side, which moves the banner on to the next logo before Advert
        // is clicked.
        Assert.Contains("Advert: (Logo 2)", play.Do("RightButton", "wait 0.5", "Advert"));
        Assert.Contains("Open URL: https://ads.example/2", play.Output);
    }

    [Fact]
    public void PaidBalanceUnlocksTheModes()
    {
        var play = new Play();
        StoreInventory.GiveItem("bundle_item_id", 1);
        var screen = play.Do("wait 2.1");
        foreach (var mode in Modes)
        {
            Assert.Contains($"[{mode}Button]", screen);
            Assert.DoesNotContain($"{mode}Lock", screen);
        }
        Assert.Equal(1f, Game.Find("CareerButton").GetComponent<Text>().color.r);
        Assert.True(setUpScript.set.premiumBought);
        Assert.Equal(0, AdsDuringThreeLegs(play));
    }
}
