using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>
    /// socialMedia's lists of three, one per game-over panel of the board: X01, tournament, career. Each panel
    /// gets a Share button (shown by socialMedia on a win with prompts on) holding its social panel with the
    /// Twitter and Facebook sign-ins; a sign-in opens that site's share screen (Post or Cancel) on the game-over panel,
    /// which the board keeps shown while the match is over. Rate and Feedback are in the settings.
    /// </summary>
    static void BuildSocial()
    {
        social.URL = "https://dartapp.example/get";
        social.difficulty = DifficultyNames.ToList();
        social.competitionName = Enumerable.Range(1, Countries).Select(i => "Country " + i).ToList();
        foreach (var over in new[] { x01GameOver, tournamentGameOver, careerGameOver })
        {
            var share = Btn("Share", over).gameObject;
            var panel = Obj("SocialPanel", share, active: false);
            share.GetComponent<Button>().onClick.AddListener(Open(panel));
            social.gameOverScreen.Add(over);
            social.socialPanel.Add(panel);
            social.shareTwitterButton.Add(share);
            social.osText.Add(Label("OS", panel));
            GameObject Site(string name, UnityAction login, List<GameObject> screens, List<Text> texts, UnityAction post)
            {
                var screen = Obj(name + "Screen", over, active: false);
                screens.Add(screen);
                texts.Add(Label(name + "Text", screen));
                Btn("Post", screen, post, Close(screen));
                Btn("CancelShare", screen, social.shareCancelled, Close(screen));
                return Btn(name, panel, Close(panel), login).gameObject;
            }
            Site("Twitter", social.login, social.shareScreen, social.tweet, social.postTweet);
            social.shareFacebookButton.Add(Site("Facebook", social.loginFacebook, social.shareScreenFacebook, social.facebookPost, social.postToFacebook));
        }
        Btn("RateApp", settings, social.RateApp);
        Btn("SendFeedback", settings, social.SendFeedback);
    }
}
