/*
 * Checks target practice with the bundle paid. A helper gives the bundle, waits and opens the
 * mode. The tests pick segments by button, press a hit count for each turn and read the segment,
 * accuracy and end lines from the screen. One test plays five rounds to the end screen and its
 * save file; the other picks and drops segments, undoes a turn and restarts.
 */
using System.IO;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class TargetPracticeTests
{
    static Play Paid()
    {
        var play = new Play();
        StoreInventory.GiveItem("bundle_item_id", 1);
        play.Do("wait 2.1", "Title", "TargetPracticeButton");
        return play;
    }

    [Fact]
    public void GamePlayedToTheEndScreenIsSavedAndNewPracticeClearsIt()
    {
        var play = Paid();
        play.Do("Segment20", "Segment19", "Segment18", "Segment17", "Segment16", "SinglesMode");
        // Five rounds: each segment gets five turns; the first segment's turns hit 2, the others 1.
        for (int turn = 0; turn < 25; turn++) play.Do(turn % 5 == 0 ? "Hits2" : "Hits1");
        var save = Path.Combine(play.Dir, "Darts.sav");
        // No save file exists before the end screen, so the save is written at the end and not
        // after each turn.
        Assert.False(File.Exists(save));

        var screen = play.Do("wait 1.1");
        // Segment 20 hit 2 of 3 darts in each of its five turns, giving 10 of 15 and 66.7; segment
        // 16 hit 1 each turn, giving 5 of 15 and 33.3.
        Assert.Contains("TargetEnd1: 20\nHitsEnd1: 10\nThrownEnd1: 15\nAccuracyEnd1: 66.7", screen);
        Assert.Contains("TargetEnd5: 16\nHitsEnd5: 5\nThrownEnd5: 15\nAccuracyEnd5: 33.3", screen);
        Assert.DoesNotContain("[Hits1", screen);
        Assert.True(File.Exists(save));

        // At once, before the end's delay has run out: the new practice stays.
        screen = play.Do("NewPractice", "wait 1.2");
        Assert.DoesNotContain("HitsEnd1", screen);
        Assert.Contains("TargetSegment1: \nTargetAccuracy1: 0.0\nTargetSegment2", screen);
        Assert.Contains("[SinglesMode (off)]", screen);
        Assert.DoesNotContain("ScoreBox", screen);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SegmentsArePickedTurnsUndoneAndTheGameRestarted()
    {
        var play = Paid();
        // Bull can't be picked while zoomed out, so it is only logged, and singles mode and the
        // hit buttons stay off.
        var screen = play.Do("Segment1", "Segment2", "Segment3", "Segment4", "Bull");
        Assert.Contains("(Bull is off)", play.Output);
        Assert.Contains("[SinglesMode (off)]", screen);
        Assert.Contains("[Hits1 (off)]", screen);

        // Zoomed in, the bulls can be picked; a segment picked again is let go and its slot taken next.
        screen = play.Do("Zoom", "wait 0.1", "Bull", "Segment2", "OuterBull");
        Assert.Contains("TargetSegment2: 25\n", screen);
        Assert.Contains("TargetSegment5: Bull\n", screen);
        Assert.Contains("[TriplesMode]", screen);

        screen = play.Do("TriplesMode", "Hits3", "Hits1");
        // The first turn, on segment 1, hits 3 of 3 darts for 100.0; the second, on 25, hits 1 of
        // 3 for 33.3.
        Assert.Contains("TargetSegment1: 1\nTargetAccuracy1: 100.0\nScoreBox: 3\nTargetSegment2: 25\nTargetAccuracy2: 33.3\nScoreBox: 1\n", screen);
        Assert.Contains("SegmentToHit: 3", screen);
        Assert.DoesNotContain("[SinglesMode", screen);

        screen = play.Do("UndoTurn");
        Assert.Contains("SegmentToHit: 25", screen);
        // Undo takes back segment 25's turn: its accuracy returns to 0.0 and only one ScoreBox
        // remains.
        Assert.Contains("TargetAccuracy2: 0.0\nTargetSegment3", screen);
        Assert.Single(screen.Split('\n'), l => l.StartsWith("ScoreBox"));
        screen = play.Do("Hits2");
        Assert.Contains("TargetAccuracy2: 66.7\nScoreBox: 2\n", screen);

        // The restart keeps the segments and the mode; the scores go.
        screen = play.Do("RestartPractice");
        Assert.Contains("SegmentToHit: 1", screen);
        Assert.Contains("TargetSegment1: 1\nTargetAccuracy1: 0.0\nTargetSegment2: 25", screen);
        Assert.DoesNotContain("ScoreBox", screen);
        Assert.Contains("[Hits0]", screen);
        Assert.Empty(Host.Errors);
    }
}
