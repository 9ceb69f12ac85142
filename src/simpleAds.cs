/*
 * Initializes Unity Ads in test mode, then waits frame by frame until the default ad is ready and
 * shows it once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class simpleAds : MonoBehaviour {

    void Start() {
        Advertisement.Initialize("YOUR_GAME_ID", true);
        StartCoroutine(showAd());
    }

    IEnumerator showAd() {
        while (!Advertisement.IsReady()) {
            yield return null;
        }
        Advertisement.Show();
    }
}
