using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PremiumTests
{
    static readonly string[] Modes = { "Tournament", "Career", "TargetPractice", "DailyTrainer", "BonusTraining" };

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
        Assert.Equal(0.5f, Game.Find("CareerButton").GetComponent<Text>().color.r);
        Assert.False(setUpScript.set.premiumBought);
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
    }
}
