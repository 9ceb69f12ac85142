/*
 * Runs the post-game sharing panels for three game modes through SoomlaProfile. Every frame,
 * Update clears the static cancel and login-complete flags on ProfileEvents after reading them,
 * and picks a screen index from the mode flags. It then shows or hides the Twitter button, opens a
 * share screen once a login has been both requested and reported, and rebuilds the share message
 * into that screen's texts. The button handlers only request actions or set flags, and the panels
 * change on the next Update.
 */
using System.Collections.Generic;
using Soomla.Profile;
using UnityEngine;
using UnityEngine.UI;

public class socialMedia : MonoBehaviour
{
    /// <summary>
    /// Static handle to the instance whose Awake ran last, so other scripts reach it without a
    /// reference.
    /// </summary>
    public static socialMedia share;
   

    public string message;
    public List<Text> tweet, facebookPost;
    public List<GameObject> shareTwitterButton, shareFacebookButton, shareScreen, shareScreenFacebook, socialPanel, gameOverScreen;
    public Provider targetProvider = Provider.TWITTER;
    public Provider targetProviderFB = Provider.FACEBOOK;
    public string URL;
    public string os;
    public List<Text> osText;
    public bool careerMode;
    public bool tournamentMode;
    public bool X01;
    public bool ready;
    public bool loggedInFB;
    public bool loggedIn;
    public bool sendEmail;
    public bool playerWin;
    public bool cancelled;

    public List<string> competitionName;
    public List<string> difficulty;
    public int competitionIndex;
    public int difficultyIndex;

    /// <summary>
    /// Picks the entry in every per-screen list: 0 for X01, 1 for tournament and 2 for career, so
    /// each list needs an entry at every index a mode can reach.
    /// </summary>
    public int socialMediaScreenIndex;

    private void Awake()
    {
        share = this;
        ready = false;
        socialMediaScreenIndex = 0;
    }

    void Start()
    {
        // The flag lives on setUpScript.set, so Initialize runs once even when this component is
        // created again in a later scene.
        if(!setUpScript.set.socialInitialised)
        {
            SoomlaProfile.Initialize();
            setUpScript.set.socialInitialised = true;
        }
    }

    void Update()
    {
        os = SystemInfo.operatingSystem;
        osText[socialMediaScreenIndex].text = os;

        // Each flag is cleared as soon as it is seen, so each cancel or completed login is acted
        // on in one frame only.
        if (ProfileEvents.cancel == true)
        {
            Debug.Log("Cancelled");
            cancelled = true;
            ProfileEvents.cancel = false;
        }

        if (ProfileEvents.loginComplete == true)
        {
            Debug.Log("LoggedIn");
            ready = true;
            ProfileEvents.loginComplete = false;
        }

        if (sendEmail == true)
        {
            SendFeedback();
            sendEmail = false;
        }

        // The first true flag clears the other two, so career outranks tournament and both outrank
        // X01: with careerMode and X01 both set, the index becomes 2 and X01 is cleared.
        if (careerMode)
        {
            socialMediaScreenIndex = 2;
            tournamentMode = false;
            X01 = false;
        }

        if (tournamentMode)
        {
            socialMediaScreenIndex = 1;
            careerMode = false;
            X01 = false;
        }

        if (X01)
        {
            socialMediaScreenIndex = 0;
            careerMode = false;
            tournamentMode = false;
        }

        // The button shows only when social prompts are on and the player won; if either is false,
        // the first branch hides it.
        if (AppManager.dataControl.optionsData.socialPrompts == false || playerWin == false)
        {
            shareTwitterButton[socialMediaScreenIndex].SetActive(false);
        }
        else if (AppManager.dataControl.optionsData.socialPrompts == true || playerWin == true)
        {
            shareTwitterButton[socialMediaScreenIndex].SetActive(true);
        }

        // ready comes from a completed login and loggedIn from the login button, so the Twitter
        // share screen opens only after both.
        if (ready && loggedIn)
        {
            showShareScreenTwitter();
            ready = false;
            loggedIn = false;
        }

        if (ready && loggedInFB)
        {
            Debug.Log("134");
            showShareScreenFB();
            ready = false;
            loggedInFB = false;
        }

        // With no mode flag set, message keeps its previous text.
        if (careerMode && X01 == false && tournamentMode == false)
        {
            message = "I won " + competitionName[competitionIndex] + " at " + difficulty[difficultyIndex] + ". Can You Do Better? Get @ExampleDartApp Here: " + URL;
        }
        else if (careerMode == false && X01 == true && tournamentMode == false)
        {
            message = "I just won a Game of " + test.scoreLog.startingTotal + " in @ExampleDartApp. Get it here: " + URL;
        }
        else if (careerMode == false && X01 == false && tournamentMode == true)
        {
            message = "I won a Tournament on " + difficulty[difficultyIndex] + ". Can You Do Better? Get @ExampleDartApp Here: " + URL;
        }

        tweet[socialMediaScreenIndex].text = message;
        facebookPost[socialMediaScreenIndex].text = message;

        if (cancelled == true)
        {
            shareCancelled();
			cancelled = false;
        }

    }

    public void login()
    {
        SoomlaProfile.Login(targetProvider, null, null);
        loggedIn = true;
    }

    /// <summary>
    /// Unlike login, this also sets ready, so the next Update opens the Facebook share screen
    /// without waiting for the login-complete event.
    /// </summary>
    public void loginFacebook()
    {
        SoomlaProfile.Login(Provider.FACEBOOK, string.Empty, null);
        loggedInFB = true;
        ready = true;
        Debug.Log("Should be Logging In");
    }

    public void showShareScreenFB()
    {
        Debug.Log("180");
        shareScreenFacebook[socialMediaScreenIndex].SetActive(true);
    }

    public void showShareScreenTwitter()
    {
        Debug.Log("ShowShareScreen");
        shareScreen[socialMediaScreenIndex].SetActive(true);
    }

    public void postTweet()
    {
        SoomlaProfile.UpdateStatus(targetProvider, message, null, null);
    }

    public void postToFacebook()
    {
        SoomlaProfile.UpdateStatus(targetProviderFB, message, null, null);
        Debug.Log("Posted");
    }

    
    public void readyAgain()
    {
        Debug.Log("Setting Ready");
    }

    /// <summary>
    /// Called from Update after a cancel, and reopens the game-over screen and social panel for the
    /// current mode.
    /// </summary>
    public void shareCancelled()
    {
        gameOverScreen[socialMediaScreenIndex].SetActive(true);
        socialPanel[socialMediaScreenIndex].SetActive(true);
    }

    public void RateApp()
    {
        SoomlaProfile.OpenAppRatingPage();
    }
    
    /// <summary>
    /// Opens the device mail client through a mailto URL; Update calls it when sendEmail is set.
    /// </summary>
    public void SendFeedback()
    {
        Application.OpenURL("mailto:feedback@dartapp.example?subject=DartTrainerFeedback&body= ");
        Debug.Log("Send");
    }
}
