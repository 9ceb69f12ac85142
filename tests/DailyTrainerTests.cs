/*
 * Tests the daily trainer through Play. OpenTrainer grants the bundle item and opens the trainer
 * from the title, and Shown keeps only the listed challenge lines. The first test checks that the
 * drawn challenges, a completion and its 5 exp survive restarts, and that finishing all three
 * leaves only the completed text. The second test edits the save through AppManager.dataControl to
 * force a new day and then a level at the cap, and checks the fresh draw, the level-up and the
 * trophy.
 */
using System;
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class DailyTrainerTests
{
    /// <summary>
    /// The local date in the dd/MM/yyyy form that the tests compare with the save's
    /// dateOfChallenge.
    /// </summary>
    static readonly string Today = DateTime.Now.ToString("dd/MM/yyyy");

    /// <summary>Pays, as only a test may, then opens the trainer from the title as a player would.</summary>
    internal static string OpenTrainer(Play play)
    {
        StoreInventory.GiveItem("bundle_item_id", 1);
        return play.Do("wait 2.1", "Title", "DailyTrainerButton", "wait 0.1");
    }

    /// <summary>
    /// Keeps the lines that start with Challenge, so an empty result means no challenge is listed.
    /// </summary>
    internal static string[] Shown(string screen) => screen.Split('\n').Where(l => l.StartsWith("Challenge")).ToArray();

    [Fact]
    public void ADaysChallengesCompletedAreKeptAcrossARestart()
    {
        var play = new Play();
        var screen = OpenTrainer(play);
        // Builds the expected lines from the drawn indices: position i holding index n gives
        // "Challenge{i+1}: " followed by entry n of challengeList. For example, a first index of 4
        // gives Challenge1 with entry 4.
        var drawn = dailyChallenge.select.index.Select((n, i) => $"Challenge{i + 1}: {dailyChallenge.select.challengeList[n]}").ToArray();
        Assert.Equal(drawn, Shown(screen));
        Assert.Contains("[Complete1] [Complete2] [Complete3]", screen);

        screen = play.Do("Complete2", "wait 0.1");
        Assert.Contains("[Complete1] [Complete2 (off)] [Complete3]", screen);
        Assert.Contains("Level: Lvl: 0  exp: 5", screen);

        play = play.Restart();
        Assert.Equal(Today, AppManager.dataControl.dailyTrainerData.dateOfChallenge);
        screen = OpenTrainer(play);
        Assert.Equal(drawn, Shown(screen));
        Assert.Contains("[Complete1] [Complete2 (off)] [Complete3]", screen);
        Assert.Contains("exp: 5", screen);

        screen = play.Do("Complete1", "Complete3", "wait 0.1");
        Assert.Empty(Shown(screen));
        Assert.Contains("DailyCompletedText: Today's challenges completed", screen);

        screen = OpenTrainer(play.Restart());
        Assert.Empty(Shown(screen));
        Assert.Contains("DailyCompletedText", screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ANewDayBringsNewChallengesAndExpRaisesTheLevelUpToATrophy()
    {
        var play = new Play();
        var data = AppManager.dataControl;
        // Yesterday's date with all three challenges completed, so the restart is expected to
        // treat the day as new and draw three fresh challenges.
        data.dailyTrainerData.dateOfChallenge = DateTime.Now.AddDays(-1).ToString("dd/MM/yyyy");
        data.dailyTrainerData.completedChallenges = Enumerable.Repeat(true, 3).ToList();
        data.dailyTrainerData.noOfChallenges = 3;
        data.playerInfo.exp = 5;
        data.Save();

        play = play.Restart();
        var screen = OpenTrainer(play);
        Assert.Equal(3, Shown(screen).Length);
        Assert.Contains("[Complete1] [Complete2] [Complete3]", screen);
        Assert.Equal(Today, AppManager.dataControl.dailyTrainerData.dateOfChallenge);

        screen = play.Do("Complete1", "wait 0.1");
        // From exp 5, one completion's 5 exp (as the first test shows from an empty save) is
        // expected to give Lvl 1 with exp back at 0.
        Assert.Contains("Level: Lvl: 1  exp: 0", screen);
        Assert.Contains("CurrentLevel: 1", screen);
        Assert.Contains("NextLevel: 2", screen);

        // A save at the last level: the cap brings the challenge trophy and the next challenge level.
        data = AppManager.dataControl;
        // One completion adds 5 to the 95. The test expects that to reset level and exp to 0 and
        // show only the bronze trophy.
        data.playerInfo.level = 9;
        data.playerInfo.exp = 95;
        data.Save();
        play = play.Restart();
        OpenTrainer(play);
        screen = play.Do("Complete2", "wait 0.1");
        Assert.Contains("DailyTrophyMessage: Go for the Silver Level", screen);
        Assert.Contains("Level: Lvl: 0  exp: 0", screen);
        Assert.True(Game.Find("BronzeTrophy").activeSelf);
        Assert.False(Game.Find("SilverTrophy").activeSelf);

        screen = play.Do("wait 6.5");
        Assert.DoesNotContain("DailyTrophyMessage", screen);
        // Complete1 was done earlier in this test and kept across the restart, and Complete2 was
        // done just now, so both stay off.
        Assert.Contains("[Complete1 (off)] [Complete2 (off)] [Complete3]", screen);
        Assert.Empty(Host.Errors);
    }
}
