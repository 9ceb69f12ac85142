/*
 * Exercises the finishing-touch mode. A helper pays for the bundle and opens the mode from the
 * menu. The tests then type scores digit by digit as button presses and read the target, hint and
 * messages off the screen text. One test plays a target down to zero and checks the dart counts;
 * the other checks that a round leaving one is taken back after a delay.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class FinishingTouchTests
{
    /// <summary>Paid by the test's own call, then opened from the menu as a player would; returns the target shown.</summary>
    static int Open(Play play)
    {
        Soomla.Store.StoreInventory.GiveItem("bundle_item_id", 1);
        var screen = play.Do("wait 2.1", "Title", "wait 0.5", "BonusTrainingButton");
        Assert.Matches(@"FinishingHint: \S", screen);
        return Target(screen);
    }

    /// <summary>
    /// Reads the first FinishingTarget number on the screen; int.Parse throws if none is shown,
    /// which fails the test.
    /// </summary>
    static int Target(string screen) => int.Parse(Regex.Match(screen, @"FinishingTarget: (\d+)").Groups[1].Value);

    /// <summary>
    /// Each digit becomes its own button press, e.g. 57 gives Finishing5 then Finishing7.
    /// </summary>
    static string Type(Play play, int score) => play.Do(score.ToString().Select(c => "Finishing" + c).ToArray());

    [Fact]
    public void GamePlayedToZero()
    {
        var play = new Play();
        int target = Open(play);

        // A score above the target leaves Enter disabled.
        Assert.Contains("[FinishingEnter (off)]", Type(play, target + 1));
        play.Do("FinishingCancel", "FinishingCancel", "FinishingCancel");
        // Scoring the target minus 2 leaves a new target of 2.
        Type(play, target - 2);
        var screen = play.Do("FinishingEnter", "wait 0.04");
        Assert.Contains("FinishingTarget: 2", screen);
        Assert.Contains("FinishingHint: D1", screen);

        Type(play, 2);
        screen = play.Do("FinishingEnter");
        Assert.Contains("FinishingMessage1: Target Achieved!", screen);
        Assert.Contains("FinishingMessage2: Darts Thrown: 6", screen);
        // Finishing-1 and Finishing-2 lower the dart count from 6 to 5, then to 3.
        Assert.Contains("FinishingMessage2: Darts Thrown: 5", play.Do("Finishing-1"));
        Assert.Contains("FinishingMessage2: Darts Thrown: 3", play.Do("Finishing-2"));
        Assert.Equal(1, AppManager.dataControl.finishingTouchRounds);

        screen = play.Do("FinishingRestart", "wait 0.04");
        Assert.DoesNotContain("FinishingMessage1", screen);
        // A restart clears the messages and draws a new target between 2 and 169.
        Assert.InRange(Target(screen), 2, 169);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RoundLeavingOneIsUndoneAfterHalfASecond()
    {
        var play = new Play();
        int target = Open(play);

        Type(play, target - 1);
        Assert.Contains("FinishingTarget: 1\n", play.Do("FinishingEnter", "wait 0.4"));
        Assert.Contains($"FinishingTarget: {target}\n", play.Do("wait 0.1"));
        Assert.Empty(Host.Errors);
    }
}
