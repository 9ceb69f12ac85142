using System.Linq;
using UnityEngine;

public static partial class Levels
{
    /// <summary>socialMedia's lists of three, one per win screen: X01, tournament, career.</summary>
    static void BuildSocial()
    {
        social.URL = "https://dartapp.example/get";
        social.difficulty = DifficultyNames.ToList();
        social.competitionName = Enumerable.Range(1, Countries).Select(i => "Country " + i).ToList();
        foreach (var screen in new[] { "X01", "Tournament", "Career" })
        {
            var panel = Obj("Social" + screen, social.gameObject, active: false);
            social.socialPanel.Add(panel);
            social.gameOverScreen.Add(panel);
            social.osText.Add(Label("OS" + screen, panel));
            social.shareTwitterButton.Add(Btn("Share" + screen, panel).gameObject);
            social.shareFacebookButton.Add(Btn("ShareFacebook" + screen, panel).gameObject);
            var tweetScreen = Obj("TweetScreen" + screen, panel, active: false);
            social.shareScreen.Add(tweetScreen);
            social.tweet.Add(Label("Tweet" + screen, tweetScreen));
            var postScreen = Obj("PostScreen" + screen, panel, active: false);
            social.shareScreenFacebook.Add(postScreen);
            social.facebookPost.Add(Label("Post" + screen, postScreen));
        }
    }
}
