/*
 * Checks sharing after an X01 win and the rate and feedback links in settings. A helper starts a
 * match from the menu with the given options and types the visits in turn. The tests read the
 * share panel from the screen and the sign-in, post and link lines from the output log. The second
 * test shows that Share appears only after a player-one win with social prompts on.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SocialTests
{
    /// <summary>From the menu: a two-player match of one leg, the visits typed in turn; player one wins it with a finish.</summary>
    static string Match(Play play, string[] options, params string[] visits)
    {
        play.Do(new[] { "X01Button" }.Concat(options).Append("X01Start").Append("wait 0.1").ToArray());
        foreach (var visit in visits) play.Do(visit.Select(c => c.ToString()).Append("Enter").ToArray());
        // An odd visit count means player one threw the finish, whose darts are confirmed with
        // GameShot3; with an even count, e.g. "0" then "101", player two won and only a short wait
        // is given.
        return play.Do(visits.Length % 2 == 1 ? "GameShot3" : "wait 0.1", "wait 7");
    }

    [Fact]
    public void AWinOf301IsSharedOnTwitterAndFacebookAndRateAndFeedbackOpen()
    {
        var play = new Play();
        play.Do("Title", "wait 0.1");
        // Pressing X01TotalButton twice gives a game of 301; player one's 180 and 121 make 301,
        // with player two's 60 between.
        var screen = Match(play, new[] { "X01TotalButton", "X01TotalButton", "TwoPlayer" }, "180", "60", "121");
        Assert.Contains("X01OverText2: Player 1 Wins!", screen);
        Assert.Contains("[Share]", screen);
        const string message = "I just won a Game of 301 in @ExampleDartApp. Get it here: https://dartapp.example/get";

        screen = play.Do("Share", "Twitter", "wait 0.1");
        Assert.Contains("Signed in to TWITTER", play.Output);
        Assert.Contains("TwitterText: " + message, screen);
        screen = play.Do("Post");
        Assert.Contains("Posted to TWITTER: " + message, play.Output);
        Assert.DoesNotContain("TwitterText", screen);

        screen = play.Do("Share", "Facebook", "wait 0.1");
        Assert.Contains("FacebookText: " + message, screen);
        // Cancel closes the share screen and brings back the game-over screen with its social panel.
        screen = play.Do("CancelShare");
        Assert.DoesNotContain("FacebookText", screen);
        Assert.Contains("X01OverText1: Match Over!", screen);
        Assert.Contains("[Twitter] [Facebook]", screen);
        Assert.DoesNotContain("Posted to FACEBOOK", play.Output);
        play.Do("Facebook", "wait 0.1", "Post");
        Assert.Contains("Posted to FACEBOOK: " + message, play.Output);

        play.Do("X01OverMenu", "SettingsButton", "RateApp", "SendFeedback");
        Assert.Contains("Open app rating page", play.Output);
        Assert.Contains("Open URL: mailto:feedback@dartapp.example?subject=DartTrainerFeedback&body= ", play.Output);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void NoShareButtonAfterALossNorWithSocialPromptsOff()
    {
        var play = new Play();
        play.Do("Title", "wait 0.1");
        Assert.Contains("[Share]", Match(play, new[] { "TwoPlayer" }, "101"));
        play.Do("X01OverMenu");
        var screen = Match(play, new string[0], "0", "101");
        Assert.Contains("X01OverText2: Player 2 Wins!", screen);
        Assert.DoesNotContain("[Share]", screen);

        // Toggling Social and saving turns social prompts off, so the next win shows no Share
        // button.
        play.Do("X01OverMenu", "SettingsButton", "Social", "SaveSettings", "CloseSettings");
        screen = Match(play, new string[0], "101");
        Assert.Contains("X01OverText2: Player 1 Wins!", screen);
        Assert.DoesNotContain("[Share]", screen);
        Assert.Empty(Host.Errors);
    }
}
