/*
 * Runs a knockout bracket of 16 or 32 entries, where each round is a list of UI Text objects. A
 * winner's Text is added to the next round's list and moved under a newly created match panel, two
 * entries to a panel. Start either fills round 0 with random opponent names or rebuilds the
 * bracket from AppManager.dataControl.tournamentStats by matching saved texts. advanceGame either
 * launches the player's match or sets advance, and Update turns that flag into one
 * advanceTournament call. That call raises save, so the next Update writes the bracket back, while
 * TournamentSetup pushes its settings in through Tournament.knockout before Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Tournament : MonoBehaviour {
    [System.Serializable]
    public class roundProgress {
        public List<Text> roundNames;
    }
    /// <summary>
    /// Needs entries up to maxRoundIndex + 1, because the final adds the winner to round[roundIndex
    /// + 1]: round[4] for 16 entries and round[5] for 32.
    /// </summary>
    public List<roundProgress> round = new List<roundProgress>();
    /// <summary>
    /// Set in Awake, so it points at whichever Tournament awoke last; TournamentSetup writes its
    /// options through it.
    /// </summary>
    public static Tournament knockout;
    /// <summary>
    /// Prefab created once per match; matchPanelAdded is the panel currently being filled and takes
    /// at most two Texts.
    /// </summary>
    public GameObject matchPanel;
    public GameObject matchPanelAdded;
    public GameObject tournamentTable;
    public GameObject tournamentTableTwo;
    public GameObject game;
    public GameObject tournamentScreen;
    public GameObject trophies;
    public GameObject match;

    public Button leftProceed;
    public Button rightProceed;

    public int participants;  // no. of participants at tournament
    public int roundIndex;    // index for round UI text
    public int maxRoundIndex; // no. of rounds 
    public int legs;          // no. of legs per match
    public int doublesIndex;  // in-out switch index
    public int difficultyIndex;
    /// <summary>
    /// Index, within the current round's list, of the entry that goes on from the pair starting at
    /// i; it is i + eliminated[i], so it picks i when eliminated[i] is 0 and i + 1 when it is 1.
    /// </summary>
    public int goingOut;
    /// <summary>
    /// Index in the current round's list of the entry sent on from the player's pair; a value of 1
    /// clears playerIn after the round is processed.
    /// </summary>
    public int playerGoThrough;
    public int roundPlayerAmount;
    public int index;
    /// <summary>
    /// Per-slot random roll from 0 to 8; eliminated is read at the even index that starts each
    /// pair, so eliminated[i] alone decides pair i / i + 1.
    /// </summary>
    public List<int> added;
    public List<int> eliminated;

    public Text winner;

    public bool doublesInOut;
    public bool advance;
    /// <summary>
    /// True means the next winner opens a new match panel; it turns false once a panel is created
    /// and true again when that panel holds two entries.
    /// </summary>
    public bool ready;
    /// <summary>
    /// While playerTurn is true, the first pair of the round is the player's pair: advanceGame
    /// starts a match instead of advancing, and advanceTournament sends playerGoThrough on for that
    /// pair.
    /// </summary>
    public bool playerTurn;
    public bool playerIn;

    /// <summary>
    /// Prebuilt round-0 Text sets; one of them becomes round[0].roundNames depending on
    /// participants, so its count must cover participants.
    /// </summary>
    public List<Text> sixteenTexts;
    public List<Text> thirtyTwoTexts;
    /// <summary>
    /// Parents for the match panels of each round in the 16 bracket, indexed by the round being
    /// played; roundsL and roundsR split the 32 bracket into left and right halves.
    /// </summary>
    public List<GameObject> rounds;
    public List<GameObject> roundsL;
    public List<GameObject> roundsR;
    public List<string> opponentForenames;
    public List<string> opponentSurnames;
    public List<string> names;
    /// <summary>
    /// Animator state names indexed by roundIndex after it has been advanced; each list needs
    /// maxRoundIndex + 1 entries, since roundIndex stops at maxRoundIndex.
    /// </summary>
    public List<string> sixteenComp;
    public List<string> thirtyTwoComp;

    private Animator anim;
    private Animator anim32;

    public bool newGame;
    public bool save;
    /// <summary>
    /// Runs before any Start, so the singleton and both Animators are in place before
    /// TournamentSetup or Start use them; both tables need an Animator.
    /// </summary>
    private void Awake() {
        knockout = this;
        ready = true;
        playerTurn = true;
        playerIn = true;
        anim = tournamentTable.GetComponent<Animator>();
        anim32 = tournamentTableTwo.GetComponent<Animator>();
    }
    private void OnEnable() {
        // Copies whatever difficultyIndex holds when the object is enabled; Start copies it again
        // once the value has been set or loaded.
        socialMedia.share.difficultyIndex = difficultyIndex;
    }
    private void Start() {
        if (newGame) {
            // Any other participants value leaves round[0], maxRoundIndex and both tables
            // unchanged.
            if (participants == 16) {
                round[0].roundNames = sixteenTexts;
                tournamentTable.SetActive(true);
                tournamentTableTwo.SetActive(false);
                // maxRoundIndex is the index of the final: 16 entries give rounds 0 to 3 with 16,
                // 8, 4 and 2 entries; 32 entries add one more round.
                maxRoundIndex = 3;
            }
            else if (participants == 32) {
                round[0].roundNames = thirtyTwoTexts;
                tournamentTable.SetActive(false);
                tournamentTableTwo.SetActive(true);
                maxRoundIndex = 4;
            }

            // names, added and eliminated are written by index, so each must already hold at least
            // participants entries.
            for (int i = 0; i < participants; i++) {
                // Random.Range with ints excludes the upper bound, so any list entry can be drawn,
                // and two slots can end up with the same name.
                names[i] = opponentForenames[Random.Range(0, opponentForenames.Count)] + " " + opponentSurnames[Random.Range(0, opponentSurnames.Count)];
                // Rolls run from 0 to 8; a roll of 6 sets eliminated to 1, so entry i + 1 of that
                // pair goes on, and rolls 0 to 4 keep entry i.
                added[i] = Random.Range(0, 9);
                if (added[i] > 4) { eliminated[i] = 1; } // this opponent departs the tournament
                else if (added[i] <= 4) { eliminated[i] = 0; } // this opponent goes on to the next round      
            }
            // Starts at 1 because slot 0 is the player, so names[0] is drawn but never shown.
            for (int i = 1; i < participants; i++) {
                if (AppManager.dataControl.optionsData.playerOneName == string.Empty) {
                    round[0].roundNames[0].text = "Player One";
                }
                else {
                    round[0].roundNames[0].text = AppManager.dataControl.optionsData.playerOneName;
                }
                round[0].roundNames[i].text = names[i];
            }
        }
        else if (!newGame) {
            // Restores the saved settings; maxRoundIndex is derived again below rather than
            // loaded.
            participants = AppManager.dataControl.tournamentStats.participants;
            legs = AppManager.dataControl.tournamentStats.legs;
            doublesInOut = AppManager.dataControl.tournamentStats.doubles;
            difficultyIndex = AppManager.dataControl.tournamentStats.difficultyIndex;
            roundIndex = AppManager.dataControl.tournamentStats.roundIndex;
            playerIn = AppManager.dataControl.tournamentStats.playerIn;
            if (participants == 16) {
                round[0].roundNames = sixteenTexts;
                maxRoundIndex = 3;
                tournamentTable.SetActive(true);
                tournamentTableTwo.SetActive(false);
            }
            else if (participants == 32) {
                round[0].roundNames = thirtyTwoTexts;
                maxRoundIndex = 4;
                tournamentTable.SetActive(false);
                tournamentTableTwo.SetActive(true);
            }
            for (int i = 0; i < participants; i++) {
                names[i] = AppManager.dataControl.tournamentStats.names[i];
                // Only the names are restored; the pair results for rounds not yet played are
                // rolled again on each resume.
                added[i] = Random.Range(0, 9);
                if (added[i] > 4) { eliminated[i] = 1; } // this opponent departs the tournament
                else if (added[i] <= 4) { eliminated[i] = 0; } // this opponent goes on to the next round      
            }
            for (int i = 1; i < participants; i++) {
                if (AppManager.dataControl.optionsData.playerOneName == string.Empty) {
                    round[0].roundNames[0].text = "Player One";
                }
                else {
                    round[0].roundNames[0].text = AppManager.dataControl.optionsData.playerOneName;
                }
                round[0].roundNames[i].text = names[i];
            }
            // Replays each played round: every saved name of round i, in saved order, is looked up
            // by text among round i - 1's Texts, and each match is moved into a panel. Saved order
            // therefore decides how entries are paired into panels.
            for (int i = 1; i <= roundIndex; i++) { // for each played round
                if (participants == 16) {
                    for (int j = 0; j < AppManager.dataControl.tournamentStats.round[i].roundNames.Count; j++) {
                        for (int l = 0; l < round[i - 1].roundNames.Count; l++) {
                            // Matching is by displayed text, so if two entries of the earlier
                            // round share a name, each of them is moved.
                            if (round[i - 1].roundNames[l].text == AppManager.dataControl.tournamentStats.round[i].roundNames[j]) {
                                if (ready) {
                                    matchPanelAdded = Instantiate(matchPanel);
                                    ready = false;
                                }
                                if (!ready) {
                                    Destroy(round[i - 1].roundNames[l].transform.parent.GetComponent<GridLayoutGroup>());
                                    round[i].roundNames.Add(round[i - 1].roundNames[l]);
                                    round[i].roundNames[round[i].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                                    matchPanelAdded.transform.SetParent(rounds[i - 1].transform, false);
                                }
                                // childCount counts direct children only, so the matchPanel prefab
                                // must have no children of its own for a full panel to read 2.
                                if (matchPanelAdded.transform.childCount == 2 || matchPanelAdded == null) {
                                    ready = true;
                                }
                            }
                        }
                    }
                }

                if (participants == 32) {
                    for (int j = 0; j < AppManager.dataControl.tournamentStats.round[i].roundNames.Count; j++) {
                        for (int l = 0; l < round[i - 1].roundNames.Count; l++) {
                            if (round[i - 1].roundNames[l].text == AppManager.dataControl.tournamentStats.round[i].roundNames[j]) {
                                if (ready) {
                                    matchPanelAdded = Instantiate(matchPanel);
                                    ready = false;
                                }
                                if (!ready) {
                                    // Saved order decides the half: in round 1 of 32 there are 16
                                    // saved names, so j values 0 to 7 go left and 8 to 15 go
                                    // right.
                                    if (j < AppManager.dataControl.tournamentStats.round[i].roundNames.Count / 2) {
                                        Destroy(round[i - 1].roundNames[l].transform.parent.GetComponent<GridLayoutGroup>());
                                        round[i].roundNames.Add(round[i - 1].roundNames[l]);
                                        round[i].roundNames[round[i].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                                        matchPanelAdded.transform.SetParent(roundsL[i - 1].transform, false);
                                    }
                                    else {
                                        Destroy(round[i - 1].roundNames[l].transform.parent.GetComponent<GridLayoutGroup>());
                                        round[i].roundNames.Add(round[i - 1].roundNames[l]);
                                        round[i].roundNames[round[i].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                                        matchPanelAdded.transform.SetParent(roundsR[i - 1].transform, false);
                                    }
                                }
                                if (matchPanelAdded.transform.childCount == 2 || matchPanelAdded == null) {
                                    ready = true;
                                }
                            }
                            // Checked for every scanned entry of the 32 bracket; once
                            // playerGoThrough is 1 the player is treated as out for the rest of
                            // the load.
                            if (playerGoThrough == 1) {
                                playerIn = false;
                            }
                        }
                    }
                }
            }
        }
        // OnEnable ran before the difficulty was set or loaded; the share message names this one.
        socialMedia.share.difficultyIndex = difficultyIndex;
    }
    /// <summary>
    /// Start reads newGame, so this has to run before Start; it empties every column's list, and
    /// Start then assigns round 0 again.
    /// </summary>
    public void startNewTournament() {
        newGame = true;
        for (int i = 0; i < round.Count; i++) {
            round[i].roundNames.Clear();
        }
    }
    public void resumeTournament() {
        newGame = false;
    }
    /// <summary>
    /// Each frame this syncs the proceed buttons with the bracket animation, applies a pending
    /// advance and a pending save, and keeps playerTurn off once the player is out.
    /// </summary>
    private void Update() {
        if (participants == 32) {
            // The 32 bracket is driven by Animator layer 2 and the 16 bracket by layer 1; a
            // proceed button is off only while its named state is current.
            if (anim32.GetCurrentAnimatorStateInfo(2).IsName("LeftRound32")) {
                leftProceed.interactable = false;
            }
            else {
                leftProceed.interactable = true;
            }
            if (anim32.GetCurrentAnimatorStateInfo(2).IsName("RightRound32")) {
                rightProceed.interactable = false;
            }
            else {
                rightProceed.interactable = true;
            }
        }
        if (participants == 16) {
            if (anim.GetCurrentAnimatorStateInfo(1).IsName("RoundLeft")) {
                leftProceed.interactable = false;
            }
            else {
                leftProceed.interactable = true;
            }
            if (anim.GetCurrentAnimatorStateInfo(1).IsName("FinalLeft")) {
                rightProceed.interactable = false;
            }
            else {
                rightProceed.interactable = true;
            }
        }
        if (advance) {
            // roundPlayerAmount is counted before advanceTournament increments roundIndex, so it
            // describes the round being resolved.
            roundPlayerAmount = round[roundIndex].roundNames.Count; // how many players in this round
            advanceTournament();
            if (participants == 16) {
                // roundIndex has already moved to the next round, and a normalized time of 1.0
                // jumps straight to the end of that round's state.
                anim.Play(sixteenComp[roundIndex], 1, 1.0f);
            }
            else if (participants == 32) {
                anim32.Play(thirtyTwoComp[roundIndex], 2, 1.0f);
            }
            advance = false;
        }
        // Set every frame so only the layer of the active bracket has weight.
        if (participants == 16) {
            anim.SetLayerWeight(1, 1);
            anim.SetLayerWeight(2, 0);
        }
        else if (participants == 32) {
            anim32.SetLayerWeight(1, 0);
            anim32.SetLayerWeight(2, 1);
        }
        // advanceTournament only raises save, so the write happens on the next frame after the
        // bracket has changed.
        if (save) {
            SaveProgress();
            save = false;
        }

        if (!playerIn) {
            playerTurn = false;
        }
    }
    /// <summary>
    /// Resolves the current round pair by pair (entries i and i + 1), adds each winner to the next
    /// round and moves it under a match panel. At the final it names the winner instead, then
    /// advances roundIndex and asks for a save.
    /// </summary>
    private void advanceTournament() {
        roundPlayerAmount = round[roundIndex].roundNames.Count; // how many players in this round

        // Without this, a player who is out could still have playerTurn set and fall through both
        // branches below.
        if (!playerIn) {
            playerTurn = false;
        }
        if (participants == 16 && roundIndex < maxRoundIndex) { // 16 player tournaments
            if (!playerTurn && !playerIn) { // if no player at tournament to process

                #region NPC-128
                // The bound roundPlayerAmount - 1 keeps i + 1 inside the list; with an odd count,
                // the last entry is not processed.
                for (int i = 0; i < roundPlayerAmount - 1; i += 2) {

                    // Reset on every pair so the first pair always sends entry 1 on: i = 0 gives
                    // goingOut = 1 + 0 = 1, while i = 2 with eliminated[2] = 1 gives 3.
                    eliminated[0] = 0;
                    eliminated[1] = 1;

                    if (i == 0) {
                        goingOut = 1 + eliminated[i];
                    }
                    else {
                        goingOut = i + eliminated[i];
                    }

                    if (ready) {
                        matchPanelAdded = Instantiate(matchPanel);
                        ready = false;
                    }
                    if (!ready) {
                        Destroy(round[roundIndex].roundNames[goingOut].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                        round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[goingOut]);
                        round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                        matchPanelAdded.transform.SetParent(rounds[roundIndex].transform, false);
                    }
                    if (matchPanelAdded.transform.childCount == 2 || matchPanelAdded == null) {
                        ready = true;
                    }
                }
                #endregion NPC-128
            }
            else if (playerIn) {
                #region PC-128
                // On entry, playerTurn is true, so the first pair (i = 0) is the player's pair and
                // sends playerGoThrough on. Every later pair uses its random result.
                for (int i = 0; i < roundPlayerAmount - 1; i += 2) {

                    // Computed for every pair but only read for pairs after the player's.
                    goingOut = i + eliminated[i];
                    if (ready) {
                        matchPanelAdded = Instantiate(matchPanel);
                        ready = false;
                    }
                    if (!ready) {
                        if (playerTurn) {
                            Destroy(round[roundIndex].roundNames[playerGoThrough].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                            round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[playerGoThrough]);
                            round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                            matchPanelAdded.transform.SetParent(rounds[roundIndex].transform, false);
                            playerTurn = false;
                        }
                        else if (!playerTurn) {
                            Destroy(round[roundIndex].roundNames[goingOut].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                            round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[goingOut]);
                            round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                            matchPanelAdded.transform.SetParent(rounds[roundIndex].transform, false);
                        }
                    }
                    if (matchPanelAdded.transform.childCount == 2 || matchPanelAdded == null) {
                        ready = true;
                    }
                }
                // Entry 1 of the player's pair went on, so from the next round this switches to
                // the path where no player is processed.
                if (playerGoThrough == 1) {
                    playerIn = false;
                }
                #endregion PC-128
            }
        }
        if (participants == 32 && roundIndex < maxRoundIndex) { // 32 player tournaments
            if (!playerTurn && !playerIn) { // if no player at tournament to process
                #region NPC-256
                eliminated[0] = 1; // pair 0 sends on entry 1, as in NPC-128: the beaten player is out
                for (int i = 0; i < roundPlayerAmount - 1; i += 2) {

                    goingOut = i + eliminated[i];
                    if (ready) {
                        matchPanelAdded = Instantiate(matchPanel);
                        ready = false;
                    }
                    if (!ready) {
                        // Splits pairs by start index: with 32 entries, (31) / 2 = 15, so i from 0
                        // to 14 fills the left half and 16 to 30 the right; with 8 entries, (7) /
                        // 2 = 3 gives i = 0 and 2 on the left.
                        if (i < (roundPlayerAmount - 1) / 2) {
                            Destroy(round[roundIndex].roundNames[goingOut].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                            round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[goingOut]);
                            round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                            matchPanelAdded.transform.SetParent(roundsL[roundIndex].transform, false);
                        }
                        else {
                            Destroy(round[roundIndex].roundNames[goingOut].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                            round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[goingOut]);
                            round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                            matchPanelAdded.transform.SetParent(roundsR[roundIndex].transform, false);
                        }
                    }
                    if (matchPanelAdded.transform.childCount == 2 || matchPanelAdded == null) {
                        ready = true;
                    }
                }
                #endregion NPC-256
            }
            else if (playerIn) {
                #region PC-256
                for (int i = 0; i < roundPlayerAmount - 1; i += 2) {

                    goingOut = i + eliminated[i];
                    if (ready) {
                        matchPanelAdded = Instantiate(matchPanel);
                        ready = false;
                    }
                    if (!ready) {
                        // The player's pair is always placed in the left half.
                        if (playerTurn) {
                            Destroy(round[roundIndex].roundNames[playerGoThrough].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                            round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[playerGoThrough]);
                            round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                            matchPanelAdded.transform.SetParent(roundsL[roundIndex].transform, false);
                            playerTurn = false;
                        }
                        else if (!playerTurn) {
                            if (i < (roundPlayerAmount - 1) / 2) {
                                Destroy(round[roundIndex].roundNames[goingOut].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                                round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[goingOut]);
                                round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                                matchPanelAdded.transform.SetParent(roundsL[roundIndex].transform, false);
                            }
                            else {
                                Destroy(round[roundIndex].roundNames[goingOut].transform.parent.GetComponent<GridLayoutGroup>()); // removes layout group so matchPanel location near 0,0,0 doesn't mess with parent layout group
                                round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[goingOut]);
                                round[roundIndex + 1].roundNames[round[roundIndex + 1].roundNames.Count - 1].transform.SetParent(matchPanelAdded.transform, false);
                                matchPanelAdded.transform.SetParent(roundsR[roundIndex].transform, false);
                            }
                        }
                    }
                    if (matchPanelAdded.transform.childCount == 2 || matchPanelAdded == null) {
                        ready = true;
                    }
                }
                if (playerGoThrough == 1) {
                    playerIn = false;
                }
                #endregion PC-256
            }
        }
        // No panel is created at the final; the winning Text is added to round[roundIndex + 1]
        // without being moved.
        if (roundIndex == maxRoundIndex) {
            if (!playerTurn && !playerIn) {
                eliminated[0] = 1; // pair 0 sends on entry 1, as in NPC-256: a player beaten in the final is out
                // With the two entries of a final, only i = 0 runs, and goingOut = 0 + 1 = 1; with
                // more entries, the value from the last i would stand.
                for (int i = 0; i < roundPlayerAmount - 1; i++) {
                    goingOut = i + eliminated[i];
                }

                round[roundIndex + 1].roundNames.Add(round[roundIndex].roundNames[goingOut]);

                winner.text = round[roundIndex].roundNames[goingOut].text;
                StartCoroutine(tournamentEnd());
            }
            if (playerIn) {
                // While the player is still in, slot 0 of the final is the entry from the player's
                // side, and it is named the winner.
                winner.text = round[roundIndex].roundNames[0].text;
                StartCoroutine(tournamentEnd());
            }
        }
        // roundIndex stays at maxRoundIndex after the final, which keeps the state-name lookup in
        // Update in range.
        if (roundIndex < maxRoundIndex) { roundIndex++; }
        // Re-arms the player's pair so the next advanceGame call starts a match again.
        if (playerIn) { playerTurn = true; }
        matchPanelAdded = null;
        save = true;
    }

    /// <summary>
    /// When it is the player's turn, this sets up and starts the player's match against entry 1 of
    /// the current round. Otherwise it flags the round for Update to resolve.
    /// </summary>
    public void advanceGame() {
        if (playerTurn) {
            match.SetActive(true);
            test.scoreLog.opponent = round[roundIndex].roundNames[1].text;
            test.scoreLog.gameOver = false;
            test.scoreLog.vsCPU = true;
            test.scoreLog.playerIn = true;
            test.scoreLog.tournamentMode = true;
            test.scoreLog.legs = legs;
            // Clears every difficulty flag except the chosen one, then sets that one, leaving
            // exactly one true; difficultyIndex must be below the array's length.
            for (int i = 0; i < cpuScoring.score.difficulty.Length; i++) {// wipes all flags
                if (i != difficultyIndex) {
                    cpuScoring.score.difficulty[i] = false;
                }
            }
            cpuScoring.score.difficulty[difficultyIndex] = true;
            test.scoreLog.doubles = doublesInOut;
            test.scoreLog.startingTotal = 501;
            test.scoreLog.playerIn = true;
            // Leg counts are reset so the match starts fresh for each tournament round.
            test.scoreLog.legsWon = 0;
            test.scoreLog.legsWonCPU = 0;
            test.scoreLog.playerOne = true;
            cpuScoring.score.individualScores.Clear();
            test.scoreLog.startGame();
            // Hides this bracket canvas while the match runs.
            GetComponent<Canvas>().enabled = false;
        }
        else if (!playerTurn) {
            // Handled in Update on the next frame, where advanceTournament resolves every pair.
            advance = true;
        }
    }
    /// <summary>
    /// Stores each column as plain strings in column order, so a resume can match entries back to
    /// Text objects by their text. The stored round list must have at least as many columns as
    /// round.
    /// </summary>
    public void SaveProgress() {
        AppManager.dataControl.tournamentStats.names = names;
        AppManager.dataControl.tournamentStats.participants = participants;  // no. of participants at tournament
        for (int i = 0; i < AppManager.dataControl.tournamentStats.round.Count; i++) { // wipe the round data
            AppManager.dataControl.tournamentStats.round[i].roundNames.Clear();
        }
        for (int l = 0; l < round.Count; l++) { // for each round
            for (int k = 0; k < round[l].roundNames.Count; k++) { // store result at this index on that round lane
                AppManager.dataControl.tournamentStats.round[l].roundNames.Add(round[l].roundNames[k].text);
            }
        }
        AppManager.dataControl.tournamentStats.doubles = doublesInOut;
        AppManager.dataControl.tournamentStats.playerIn = playerIn;
        AppManager.dataControl.tournamentStats.playerTurn = playerTurn;
        AppManager.dataControl.tournamentStats.legs = legs;
        AppManager.dataControl.tournamentStats.difficultyIndex = difficultyIndex;
        AppManager.dataControl.tournamentStats.roundIndex = roundIndex;
        AppManager.dataControl.Save();
    }
    /// <summary>
    /// Empties the stored bracket and resets the settings; an empty stored round 0 is what
    /// TournamentSetup treats as "no tournament to resume".
    /// </summary>
    public void clearSave() {
        AppManager.dataControl.tournamentStats.round[0].roundNames.Clear();
        AppManager.dataControl.tournamentStats.round[1].roundNames.Clear();
        AppManager.dataControl.tournamentStats.round[2].roundNames.Clear();
        AppManager.dataControl.tournamentStats.round[3].roundNames.Clear();
        AppManager.dataControl.tournamentStats.round[4].roundNames.Clear();
        AppManager.dataControl.tournamentStats.names.Clear();
        for (int i = 0; i < AppManager.dataControl.tournamentStats.difficulty.Count; i++) {
            AppManager.dataControl.tournamentStats.difficulty[i] = false;
        }
        AppManager.dataControl.tournamentStats.doubles = false;
        AppManager.dataControl.tournamentStats.playerIn = false;
        AppManager.dataControl.tournamentStats.playerTurn = false;
        AppManager.dataControl.tournamentStats.legs = 0;
        AppManager.dataControl.tournamentStats.difficultyIndex = 0;
        AppManager.dataControl.tournamentStats.participants = 0;
        AppManager.dataControl.tournamentStats.roundIndex = 0;
        AppManager.dataControl.Save();
    }

    /// <summary>
    /// Fires the trigger on the animator of the active bracket; any other participants value does
    /// nothing.
    /// </summary>
    public void moveRight() {
        if (participants == 16) {
            anim.SetTrigger("Right");
        }
        else if (participants == 32) {
            anim32.SetTrigger("Right");
        }
    }
    public void moveLeft() {
        if (participants == 16) {
            anim.SetTrigger("Left");
        }
        else if (participants == 32) {
            anim32.SetTrigger("Left");
        }
    }

    /// <summary>
    /// Swaps the game view for the trophy view.
    /// </summary>
    public void TrophyDisplay() {
        game.SetActive(false);
        trophies.SetActive(true);
    }


    /// <summary>
    /// Waits 0.5 s before showing the trophies, then 6.5 s more before wiping the stored bracket
    /// and returning to the tournament screen; both waits use scaled game time.
    /// </summary>
    IEnumerator tournamentEnd() {
        yield return new WaitForSeconds(0.5f);
        TrophyDisplay();
        yield return new WaitForSeconds(6.5f);
        game.SetActive(false);
        clearSave();
        tournamentScreen.SetActive(true);
    }
}
