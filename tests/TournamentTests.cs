using System.Linq;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class TournamentTests
{
    /// <summary>Pays, as only a test may, then opens the tournament setup from the title as a player would.</summary>
    static Play Open(int size, Play play = null)
    {
        play ??= new Play();
        StoreInventory.GiveItem("bundle_item_id", 1);
        play.Do("wait 2.1", "Title", "wait 0.1", "TournamentButton", "wait 0.1");
        if (size == 32) play.Do("TournamentPlayersButton");
        return play;
    }

    static string[] Bracket(string screen) =>
        Regex.Matches(screen, @"^(Sixteen|ThirtyTwo)\d+: .*$", RegexOptions.Multiline).Select(m => m.Value).ToArray();

    static string[] Names(int round) => Tournament.knockout.round[round].roundNames.Select(t => t.text).ToArray();

    static void Visit(Play play, string score) => play.Do(score.Select(c => c.ToString()).Append("Enter").ToArray());

    /// <summary>501 in three visits, the computer's two visits committed between: it can't finish in two.</summary>
    static string Win(Play play)
    {
        foreach (var score in new[] { "180", "180" }) { Visit(play, score); play.Do("wait 5", "Enter"); }
        Visit(play, "141");
        return play.Do("GameShot3", "wait 7");
    }

    static string Lose(Play play)
    {
        var screen = "";
        for (int visit = 0; visit < 60 && !screen.Contains("Wins!"); visit++) screen = play.Do("0", "Enter", "wait 5", "Enter");
        return screen;
    }

    [Fact]
    public void ATournamentIsPlayedToItsWinnerAtBothSizes()
    {
        // 16: the player wins every match and the final names them; 32: the player loses the first and the rest play out.
        foreach (var size in new[] { 16, 32 })
        {
            var play = Open(size);
            var bracket = Bracket(play.Do("TournamentStart", "wait 0.1"));
            Assert.Equal(size, bracket.Length);
            Assert.EndsWith("1: Player One", bracket[0]);
            Assert.DoesNotContain(bracket, line => line.EndsWith(": "));
            int final = size == 16 ? 3 : 4;
            if (size == 16)
                for (int round = 0; round <= final; round++)
                {
                    Assert.Contains("PlayerTwoName: " + Names(round)[1], play.Do("Proceed"));
                    Assert.Contains("TournamentOverText2: Player 1 Wins!", Win(play));
                    play.Do("TournamentContinue", "wait 0.1");
                }
            else
            {
                play.Do("Proceed");
                Assert.Contains("TournamentOverText2: " + Names(0)[1] + " Wins!", Lose(play));
                play.Do("TournamentContinue", "wait 0.1");
                for (int round = 1; round <= final; round++) play.Do("Proceed", "wait 0.1");
                // Beaten, the player goes no further.
                Assert.DoesNotContain("Player One", Enumerable.Range(1, final).SelectMany(Names));
            }
            var finalists = Names(final);
            Assert.Equal(2, finalists.Length);
            var screen = play.Do("wait 1");
            Assert.Contains("TournamentWinner: " + (size == 16 ? "Player One" : finalists[1]), screen);
            Assert.Contains("BronzeTournamentTrophy", screen);
            Assert.DoesNotContain("[Proceed]", screen);
            Assert.Contains("[TournamentStart]", play.Do("wait 7"));
            // Back to the menu in its left-side pose, past the title.
            screen = play.Do("TournamentBack", "wait 1");
            Assert.Contains("[TournamentButton]", screen);
            Assert.DoesNotContain("OpeningMessage", screen);
            Assert.Empty(Host.Errors);
            play.Restart();
            Assert.Empty(AppManager.dataControl.tournamentStats.round[0].roundNames);
        }
    }

    [Fact]
    public void APlayerBeatenInTheFinalLeavesTheTitleToTheOpponent()
    {
        var play = Open(16);
        play.Do("TournamentStart", "wait 0.1");
        for (int round = 0; round < 3; round++)
        {
            play.Do("Proceed");
            Win(play);
            play.Do("TournamentContinue", "wait 0.1");
        }
        var opponent = Names(3)[1];
        // The draw that would send the final's first entrant, the player, on.
        Tournament.knockout.eliminated[0] = 0;
        play.Do("Proceed");
        Assert.Contains("TournamentOverText2: " + opponent + " Wins!", Lose(play));
        Assert.Contains("TournamentWinner: " + opponent, play.Do("TournamentContinue", "wait 1"));
        Assert.Equal(new[] { opponent }, Names(4));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void EachRoundIsSavedAndResumeRebuildsTheBracket()
    {
        // Resume matches saved names to the name Texts, so a draw with a name twice can't be told apart: draw again.
        Play play = null;
        string[] bracket = null;
        for (int draw = 0; draw < 20 && (bracket == null || bracket.Select(l => l.Split(": ")[1]).Distinct().Count() < 16); draw++)
        {
            play = Open(16);
            bracket = Bracket(play.Do("TournamentStart", "wait 0.1"));
        }
        play.Do("Proceed");
        Win(play);
        bracket = Bracket(play.Do("TournamentContinue", "wait 0.1"));
        var second = Names(1);
        Assert.Equal(8, second.Length);
        Assert.Equal("Player One", second[0]);
        Assert.Equal(second, bracket.Skip(8).Select(l => l.Split(": ")[1]));

        play = Open(16, play.Restart());
        Assert.Equal(bracket, Bracket(play.Do("TournamentResume", "wait 0.1")));
        Assert.Contains("PlayerTwoName: " + second[1], play.Do("Proceed"));
        Lose(play);
        bracket = Bracket(play.Do("TournamentContinue", "wait 0.1"));
        Assert.Equal(4, Names(2).Length);

        // Resumed after a defeat, Proceed plays the others' round: no match for the beaten player.
        play = Open(16, play.Restart());
        Assert.Equal(bracket, Bracket(play.Do("TournamentResume", "wait 0.1")));
        Assert.DoesNotContain("PlayerTwoName", play.Do("Proceed", "wait 0.1"));
        Assert.Equal(2, Names(3).Length);
        Assert.DoesNotContain("Player One", Names(3));
        Assert.Empty(Host.Errors);
    }
}
