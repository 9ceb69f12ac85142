using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class Ads : MonoBehaviour
{
    public static Ads show;
    [SerializeField]
    string gameID = "YOUR_GAME_ID";

    /// <summary>
    /// Holds a static reference to this instance.
    /// </summary>
    void Awake()
    {
        // Whichever instance ran Awake last is the one callers reach through show.
        show = this;
    }

    // Show an ad in the given zone (the default zone when empty). Included code
    // just logs whether the ad succeeded, failed, or was skipped.
    public void showAd(string zone = "")
    {
        // An empty zone becomes null, which selects the default placement.
        if (string.Equals(zone, string.Empty))
        {
            zone = null;
        }

        ShowOptions options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;
        
        // When no ad is ready, nothing is shown and the callback never runs.
        if (Advertisement.IsReady(zone))
        {
            Advertisement.Show(zone, options);
        }
    }

    void AdCallbackhandler(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Ad Finished. Rewarding Player");
                break;
            case ShowResult.Skipped:
                Debug.Log("Ad Skipped");
                break;
            case ShowResult.Failed:
                Debug.Log("Ad Failed");
                break;
        }

    }

    private IEnumerator waitForAd()
    {
        float currentTimeScale = Time.timeScale;
        // Time is frozen while the ad plays and the previous scale is restored afterwards.
        Time.timeScale = 0f;

        // Waiting one frame first gives isShowing time to become true.
        yield return null;

        while (Advertisement.isShowing)
        {
            yield return null;
        }

        Time.timeScale = currentTimeScale;
    }
}
