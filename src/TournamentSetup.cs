/*
 * Lets the user cycle through tournament options and passes the chosen values to the bracket. Each
 * button raises one index, and Update wraps it to 0 once it passes the end of its list, then shows
 * the chosen value. startTournament copies the picks into Tournament.knockout, which must already
 * exist, and sets AppManager.dataControl.tournament.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TournamentSetup : MonoBehaviour {
    public Text noOfPlayers;
    public Text legsText;
    public Text difficultyText;
    public Text doublesText;
    public Button resumeButton;

    public int playersIndex;
    public int legsIndex;
    public int difficultyIndex;
    public int doublesIndex;
    public bool doublesInOut;

    /// <summary>
    /// Each option's values; every list must be non-empty, because Update reads index 0 after
    /// wrapping.
    /// </summary>
    public List<int> players;
    public List<int> legs;
    public List<string> difficulty;
    public List<string> doubles;
    private void Awake() {

    }

    private void Update() {
        if (playersIndex >= players.Count) {
            playersIndex = 0;
        }
        if (legsIndex >= legs.Count) {
            legsIndex = 0;
        }
        if (difficultyIndex >= difficulty.Count) {
            difficultyIndex = 0;
        }
        if (doublesIndex >= doubles.Count) {
            doublesIndex = 0;
        }
        // Only indexes 0 and 1 map to a doubles setting; any other in-range index leaves
        // doublesInOut as it was.
        if (doublesIndex == 0) {
            doublesInOut = false;
        }
        else if (doublesIndex == 1) {
            doublesInOut = true;
        }

        legsText.text = legs[legsIndex].ToString();
        noOfPlayers.text = players[playersIndex].ToString();
        difficultyText.text = difficulty[difficultyIndex];
        doublesText.text = doubles[doublesIndex];

        // An empty stored round 0 means no saved bracket, so resume is switched off.
        if (AppManager.dataControl.tournamentStats.round[0].roundNames.Count == 0) {
            resumeButton.interactable = false;
        }

    }
    public void playerNumberChange() {
        playersIndex++;
    }
    public void legsNumberChange() {
        legsIndex++;
    }
    public void difficultyChange() {
        difficultyIndex++;
    }
    public void doublesChange() {
        doublesIndex++;
    }
    /// <summary>
    /// The values land on the bracket before its Start runs; OnEnable there copies difficultyIndex
    /// too.
    /// </summary>
    public void startTournament() {
        Tournament.knockout.doublesInOut = doublesInOut;
        Tournament.knockout.participants = players[playersIndex];
        Tournament.knockout.legs = legs[legsIndex];
        Tournament.knockout.difficultyIndex = difficultyIndex;
        socialMedia.share.difficultyIndex = difficultyIndex;
        AppManager.dataControl.tournament = true;
    }

}
