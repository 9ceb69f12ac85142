using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class StatsTests
{
    static string Day(int daysBack) => DateTime.Today.AddDays(-daysBack).ToString("dd/MM/yyyy");

    /// <summary>A two-player 101 from the menu: the visits typed in turn, the finish in `shot` darts, back to the menu.</summary>
    static string Match(Play play, string shot, params string[] visits)
    {
        play.Do("X01Button", "TwoPlayer", "X01Start", "wait 0.1");
        foreach (var visit in visits) play.Do(visit.Select(c => c.ToString()).Append("Enter").ToArray());
        return play.Do("GameShot" + shot, "wait 7", "X01OverMenu");
    }

    /// <summary>Saves copies of the first record, dated three days back, before the others.</summary>
    static void SaveOlder(int count)
    {
        var saved = AppManager.dataControl.XZeroOneStats;
        foreach (var field in saved.GetType().GetFields().Where(f => f.Name != "statsButton"))
        {
            var list = (System.Collections.IList)field.GetValue(saved);
            for (int i = 0; i < count; i++) list.Insert(0, field.Name == "dateSaved" ? Day(3) : list[0]);
        }
        AppManager.dataControl.Save();
    }

    [Fact]
    public void LiveViewFollowsTheMatchAndTheSavedViewShowsItOnceSaved()
    {
        var play = new Play();
        // Month-first dates on the clock: the match is still kept under today.
        Assert.Contains("[MenuStatsButton (off)]", play.Do("SettingsButton", "DateFormatButton", "CloseSettings", "Title", "wait 0.1"));
        play.Do("X01Button", "X01TotalButton", "TwoPlayer", "X01Start", "wait 0.1", "1", "4", "0", "Enter", "4", "5", "Enter");
        var screen = play.Do("StatsButton");
        Assert.Contains("Live140Plus: 1", screen);
        Assert.Contains("LiveAverage: 140.00", screen);
        Assert.DoesNotContain("[Enter]", screen);
        play.Do("LiveClose", "6", "1", "Enter", "GameShot2", "wait 7", "X01OverMenu");

        screen = play.Do("MenuStatsButton");
        foreach (var shown in new[] { "SavedDate: " + Day(0), "SavedLegsPlayed: 1", "SavedLegsWon: 1", "Saved140Plus: 1",
            "SavedHighestCheckout: 61", "SavedBestLeg: 5", "SavedWorstLeg: 5", "SavedAverage: 120.60", "[SavedLeft (off)]" })
            Assert.Contains(shown, screen);
        Assert.Contains("[X01StatsButton]", play.Do("SavedClose", "X01Button"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ArrowsSwitchBetweenYesterdayAndTodayAndOlderRecordsAreDropped()
    {
        var play = new Play();
        play.Do("Title", "wait 0.1");
        Match(play, "3", "101");
        Match(play, "3", "101");
        var saved = AppManager.dataControl.XZeroOneStats;
        (saved.dateSaved[0], saved.dateSaved[1]) = (Day(2), Day(1));
        AppManager.dataControl.Save();

        play = play.Restart();
        play.Do("Title", "wait 0.1");
        Match(play, "2", "60", "45", "41");
        // Player two wins this one: a match with no leg won leaves the day's best leg alone.
        Match(play, "3", "60", "101");
        Assert.Equal(new[] { Day(1), Day(0), Day(0) }, AppManager.dataControl.XZeroOneStats.dateSaved);

        var screen = play.Do("MenuStatsButton");
        Assert.Contains("SavedDate: " + Day(1), screen);
        Assert.Contains("SavedHighestCheckout: 101", screen);
        Assert.Contains("SavedBestLeg: 3", screen);
        screen = play.Do("SavedRight");
        Assert.Contains("SavedDate: " + Day(0), screen);
        Assert.Contains("SavedHighestCheckout: 41", screen);
        Assert.Contains("SavedBestLeg: 5", screen);
        Assert.Contains("SavedDate: " + Day(1), play.Do("SavedLeft"));
        Assert.Empty(Host.Errors);

        // Opened at the start, before AppManager has dropped the older records: the days keep their own.
        SaveOlder(10);
        play = play.Restart();
        screen = play.Do("MenuStatsButton");
        Assert.Contains("SavedLegsPlayed: 1", screen);
        Assert.Contains("SavedHighestCheckout: 101", screen);
        screen = play.Do("SavedRight");
        Assert.Contains("SavedLegsPlayed: 2", screen);
        Assert.Contains("SavedHighestCheckout: 41", screen);

        // Only older records: nothing to show, and nothing thrown.
        var dates = AppManager.dataControl.XZeroOneStats.dateSaved;
        for (int i = 0; i < dates.Count; i++) dates[i] = Day(3);
        SaveOlder(10);
        play = play.Restart();
        Assert.Contains("[SavedClose]", play.Do("MenuStatsButton", "wait 0.1"));
        Assert.Empty(Host.Errors);
    }
}
