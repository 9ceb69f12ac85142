using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class X01Tests
{
    static Play Start(params string[] options)
    {
        var play = new Play();
        play.Do(new[] { "Title", "wait 0.1", "X01Button" }.Concat(options).Append("X01Start").ToArray());
        return play;
    }

    /// <summary>Types a visit with the number buttons, then Enter.</summary>
    static string Visit(Play play, string score) => play.Do(score.Select(c => c.ToString()).Append("Enter").ToArray());

    [Fact]
    public void TwoPlayerMatchOf101OverTwoLegsRunsToItsEndAndIsSaved()
    {
        var play = new Play();
        play.Do("SettingsButton", "NameOne = Ann", "SaveSettings");
        play = play.Restart();
        play.Do("Title", "wait 0.1", "X01Button", "X01LegsButton", "TwoPlayer", "X01Start");
        Assert.Contains("LegCount: First to 2 legs", play.Do("wait 0.1"));
        var screen = Visit(play, "60");
        Assert.Contains("PlayerOneScore: 60", screen);
        Assert.Contains("PlayerOneLeft: 41", screen);
        Assert.Contains("PlayerTwoLeft: 56", Visit(play, "45"));

        screen = Visit(play, "41");
        Assert.Contains("GameShotText: Game Shot!", screen);
        Assert.Contains("[GameShot1 (off)]", screen);
        screen = play.Do("GameShot2", "wait 6.5");
        Assert.Contains("LegsPlayerOne: 1", screen);
        Assert.DoesNotContain("PlayerOneLeft", screen);

        // The second leg starts from 101 again, player two throwing first.
        Assert.Contains("PlayerTwoLeft: 51", Visit(play, "50"));
        Assert.Contains("GameShotText: Game Shot & Match!", Visit(play, "101"));
        screen = play.Do("GameShot3", "wait 7");
        Assert.Contains("X01OverText1: Match Over!", screen);
        Assert.Contains("X01OverText2: Ann Wins!", screen);

        // A new match started from the menu beside the game-over screen: the match over is not saved again.
        play.Do("X01Button", "TwoPlayer", "X01Start", "wait 6");
        Assert.Single(AppManager.dataControl.XZeroOneStats.legsWon);
        Assert.Empty(Host.Errors);

        play.Restart();
        var saved = AppManager.dataControl.XZeroOneStats;
        Assert.Equal(new[] { 2 }, saved.legsWon);
        Assert.Equal(new[] { 2 }, saved.legsPlayed);
        Assert.Equal(new[] { 101 }, saved.highestCheckout);
        Assert.Equal(new[] { 202f }, saved.startingScore);
    }

    [Fact]
    public void BustsCountNothingRefusedScoresWaitAndUndoTakesTheLastRoundBack()
    {
        var play = Start("TwoPlayer");
        // Leaving 1 counts 0 and keeps the total.
        var screen = Visit(play, "100");
        Assert.Contains("PlayerOneScore: 0", screen);
        Assert.Contains("PlayerOneLeft: 101", screen);

        Assert.Contains("[Enter (off)]", play.Do("1", "6", "3"));
        play.Do("Cancel", "Cancel", "Cancel");
        // More than player two has left is refused: no row, the score stays typed.
        screen = Visit(play, "120");
        Assert.DoesNotContain("PlayerTwoScore", screen);
        Assert.Contains("Input: 120", screen);
        play.Do("Cancel", "Cancel", "Cancel");
        Assert.Contains("PlayerTwoLeft: 56", Visit(play, "45"));

        // More than player one has left is a bust: 0 and the turn passes.
        screen = Visit(play, "150");
        Assert.Equal(2, Regex.Matches(screen, "PlayerOneLeft: 101").Count);
        Visit(play, "6");
        screen = play.Do("Undo");
        Assert.Single(Regex.Matches(screen, "PlayerOneLeft"));
        Assert.DoesNotContain("PlayerTwoLeft: 50", screen);
        Assert.Contains("PlayerOneLeft: 41", Visit(play, "60"));

        // A new match started from the menu before the game-over screen: the end still pending for the match left
        // does not run in the new one, where it would save a record.
        Visit(play, "41");
        Visit(play, "41");
        play.Do("GameShot2", "X01Button", "TwoPlayer", "X01Start", "wait 6");
        Assert.Empty(AppManager.dataControl.XZeroOneStats.legsWon);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void MatchAgainstTheComputerAtEachDifficultyEndsWithItsWin()
    {
        for (int difficulty = 0; difficulty < 4; difficulty++)
        {
            // The last one with doubles: the player never doubles in.
            var play = Start(new[] { "VsComputer" }.Concat(Enumerable.Repeat("X01DifficultyButton", difficulty))
                .Concat(difficulty == 3 ? new[] { "X01DoublesButton" } : new string[0]).ToArray());
            bool dartShown = false, doubleAsked = false;
            var screen = play.Do("wait 0.1");
            for (int visit = 0; visit < 40 && !screen.Contains("CPU Wins!"); visit++)
            {
                if (screen.Contains("[PlayerOneDoubleMiss]")) { doubleAsked = true; play.Do("PlayerOneDoubleMiss"); }
                else if (screen.Contains("[5]")) Assert.Contains("[5 (off)]", Visit(play, "0"));
                dartShown |= Regex.IsMatch(play.Do("wait 1.6"), @"Dart1: (Single|Double|Treble) \d+");
                screen = play.Do("wait 3.5");
            }
            Assert.Contains("X01OverText2: CPU Wins!", screen);
            Assert.True(dartShown);
            Assert.Equal(difficulty == 3, doubleAsked);
            if (difficulty == 0)
            {
                // The number buttons, off on the computer's turn, are back for two players.
                play.Do("X01OverMenu", "X01Button", "TwoPlayer", "X01Start");
                Assert.Contains("PlayerOneLeft: 41", Visit(play, "60"));
            }
            Assert.Empty(Host.Errors);
        }
    }

    [Fact]
    public void ComputerBustsBackToItsStartWhenItWouldLeaveOneOrLess()
    {
        for (int attempt = 0; attempt < 10; attempt++)
        {
            var play = Start("VsComputer");
            play.Do("0", "Enter", "wait 5", "0");
            test.scoreLog.currentScoreCPU = 2;
            var screen = play.Do("Enter", "wait 5");
            if (test.scoreLog.legsWonCPU == 1) continue;
            Assert.Contains("PlayerTwoScore: 0", screen);
            Assert.Contains("PlayerTwoLeft: 2", screen);
            Assert.Empty(Host.Errors);
            return;
        }
        Assert.Fail("the computer never busted");
    }
}
