/*
 * Runs the daily challenge panel and the experience bar. Awake and OnEnable compare the saved
 * challenge date with menuSystem.menu.theDate to set sameDate and load today's saved progress.
 * When ready is true, Update either rolls new random challenge indices for a new day or restores
 * today's, then saves and clears ready. Every frame it also disables finished challenge buttons,
 * switches to the completed screen once noOfComplete reaches 3, and sizes the bar from exp against
 * levelUp. showTrophy raises challengeLevel when a level run ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

//This class picks random daily challenges for the user, tracks which of them are completed and shows the user's experience level.
public class dailyChallenge : MonoBehaviour {
    /// <summary>
    /// Set in Awake, so select.complete in Update is this object's own list.
    /// </summary>
    public static dailyChallenge select;
    public GameObject trophy, expBar, bar, Game, CompletedScreen, mode;
    public Text[] challengeText;
	public Button[] completeButton;
    /// <summary>
    /// Holds one completion flag per challenge slot, kept in step with index and challengeText;
    /// completeButton uses the same slot numbers.
    /// </summary>
    public List<bool> complete;
    /// <summary>
    /// Holds one position into challengeList for each shown challenge; its Count decides how many
    /// challenges are rolled and drawn.
    /// </summary>
    public List<int> index;
    /// <summary>
    /// Counts today's finished challenges; at 3 or more, Update disables every button and marks the
    /// day as done.
    /// </summary>
    public int noOfComplete;
    /// <summary>
    /// Saved indices point into this array, so adding, removing or reordering entries changes which
    /// challenge a saved index shows. Random.Range picks from the whole array.
    /// </summary>
    public string[] challengeList = new string[]
    {
        "Hit a single 20 ten times without missing",
        "Hit a single 19 ten times without missing",
        "Hit a single 18 ten times without missing",
        "Hit a single 17 ten times without missing",
        "Hit a single 16 ten times without missing",
        "Hit a single 15 ten times without missing",
        "Hit a single 14 ten times without missing",
        "Hit a single 13 ten times without missing",
        "Hit a single 12 ten times without missing",
        "Hit a single 11 ten times without missing",
        "Hit a single 10 ten times without missing",
        "Hit a single 9 ten times without missing",
        "Hit a single 8 ten times without missing",
        "Hit a single 7 ten times without missing",
        "Hit a single 6 ten times without missing",
        "Hit a single 5 ten times without missing",
        "Hit a single 4 ten times without missing",
        "Hit a single 3 ten times without missing",
        "Hit a single 2 ten times without missing",
        "Hit a single 1 ten times without missing",
        "Shanghai 1",
        "Shanghai 2",
        "Shanghai 3",
        "Shanghai 4",
        "Shanghai 5",
        "Shanghai 6",
        "Shanghai 7",
        "Shanghai 8",
        "Shanghai 9",
        "Shanghai 10",
        "Shanghai 11",
        "Shanghai 12",
        "Shanghai 13",
        "Shanghai 14",
        "Shanghai 15",
        "Shanghai the 16’s",
        "Shanghai the 17’s",
        "Shanghai the 18’s",
        "Shanghai the 19’s",
        "Shanghai the 20’s",
        "Win a game of 101 vs computer",
        "Win a game of 301 vs computer",
        "Win a game of 501 vs computer",
        "Win a game of 701 vs computer",
        "Win a game of 1001 vs computer",
        "Win a game of 301 double in / double out vs computer",
        "Win a game of 501 double in / double out vs computer",
        "Win a game of 701 double in / double out vs computer",
        "Win a game of 1001 double in / double out vs computer",
        "Hit 6 double  1‘s",
        "Hit 6 double  2‘s",
        "Hit 6 double  3‘s",
        "Hit 6 double  4‘s",
        "Hit 6 double  5‘s",
        "Hit 6 double  6‘s",
        "Hit 6 double  7‘s",
        "Hit 6 double  8‘s",
        "Hit 6 double  9‘s",
        "Hit 6 double  10‘s",
        "Hit 6 double  11‘s",
        "Hit 6 double  12‘s",
        "Hit 6 double  13‘s",
        "Hit 6 double  14‘s",
        "Hit 6 double  15‘s",
        "Hit 6 double  16‘s",
        "Hit 6 double  17‘s",
        "Hit 6 double  18‘s",
        "Hit 6 double  19‘s",
        "Hit 6 double  20‘s",
        "Hit 6 Triple 1’s",
        "Hit 6 Triple 2’s",
        "Hit 6 Triple 3’s",
        "Hit 6 Triple 4’s",
        "Hit 6 Triple 5’s",
        "Hit 6 Triple 6’s",
        "Hit 6 Triple 7’s",
        "Hit 6 Triple 8’s",
        "Hit 6 Triple 9’s",
        "Hit 6 Triple 10’s",
        "Hit 6 Triple 11’s",
        "Hit 6 Triple 12’s",
        "Hit 6 Triple 13’s",
        "Hit 6 Triple 14’s",
        "Hit 6 Triple 15’s",
        "Hit 6 Triple 16’s",
        "Hit 5 Bulls",
        "Hit 10 Bulls",
        "Hit 15 Bulls",
        "Hit 20 Bulls",
        "Hit 5 Outer Bulls",
        "Hit 10 Outer Bulls",
        "Hit 15 Outer Bulls",
        "Hit 20 Outer Bulls",
        "Finish 101 in 3-4 darts",
        "Finish 201 in 6-7 darts",
        "Finish 301 in 10-11 darts",
        "Finish 501 in 40 darts (Amatuer/Beginner)",
        "Finish 501 in 39 darts (Amatuer/Beginner)",
        "Finish 501 in 38 darts (Amatuer/Beginner)",
        "Finish 501 in 37 darts (Amatuer/Beginner)",
        "Finish 501 in 36 darts (Amatuer/Beginner)",
        "Finish 501 in 35 darts (Amatuer/Beginner)",
        "Finish 501 in 34 darts (Amatuer/Beginner)",
        "Finish 501 in 33 darts (Amatuer/Beginner)",
        "Finish 501 in 32 darts (Amatuer/Beginner)",
        "Finish 501 in 31 darts (Amatuer/Beginner)",
        "Finish 501 in 30 darts (advanced/amateur)",
        "Finish 501 in 29 darts (advanced/amateur)",
        "Finish 501 in 28 darts (advanced/amateur)",
        "Finish 501 in 27 darts (advanced/amateur) ",
        "Finish 501 in 26 darts (advanced/amateur)",
        "Finish 501 in 25 darts (advanced/amateur)",
        "Finish 501 in 24 darts (advanced/amateur)",
        "Finish 501 in 23 darts (advanced/amateur)",
        "Finish 501 in 22 darts (advanced/Pro)",
        "Finish 501 in 21 darts (advanced/Pro)",
        "Finish 501 in 20 darts (advanced/Pro)",
        "Finish 501 in 19 darts (advanced/Pro)",
        "Finish 501 in 18 darts (advanced/Pro)",
        "Finish 501 in 17 darts (advanced/Pro)",
        "Finish 501 in 16 darts (advanced/Pro)",
        "Finish 501 in 15 darts (advanced/Pro)",
        "Finish 501 in 14 darts (for the pros)",
        "Finish 501 in 13 Darts (for the pros)",
        "Finish 501 in 12 Darts (for the pros)",
        "Play around the clock on single numbers without missing",
        "Go round the clock on doubles",
        "Go round the clock on triples",
        "For the Pro’s Complete a 9 Darter",
        "For the Pro’s Hit a 170 checkout",
        "Finish 40 Finishing Tip D20",
        "Finish 41 Finishing Tip 9 + D16",
        "Finish 42 Finishing Tip 2 + D20",
        "Finish 43 Finishing Tip 3 + D20",
        "Finish 44 Finishing Tip 12 + D16",
        "Finish 45 Finishing Tip 13 + D16",
        "Finish 46 Finishing Tip 6 + D20",
        "Finish 47 Finishing Tip 15 + D16",
        "Finish 48 Finishing Tip 16 + D16",
        "Finish 49 Finishing Tip 17 + D16",
        "Finish 50 Finishing Tip 10 + D20",
        "Finish 51 Finishing Tip 19 + D16",
        "Finish 52 Finishing Tip 12 + D20",
        "Finish 53 Finishing Tip 13 + D20",
        "Finish 54 Finishing Tip 14 + D20",
        "Finish 55 Finishing Tip 15 + D20",
        "Finish 56 Finishing Tip 16 + D20",
        "Finish 57 Finishing Tip 17 + D20",
        "Finish 58 Finishing Tip 18 + D20",
        "Finish 59 Finishing Tip 19 + D20",
        "Finish 60 Finishing Tip 20 + D20",
        "Finish 61 Finishing Tip T15 + D8",
        "Finish 62 Finishing Tip T10 + D16",
        "Finish 63 Finishing Tip T13 + D12",
        "Finish 64 Finishing Tip T16 + D8",
        "Finish 65 Finishing Tip T19 + D4",
        "Finish 66 Finishing Tip T10 + D19",
        "Finish 67 Finishing Tip T17 + D8",
        "Finish 68 Finishing Tip T20 + D4",
        "Finish 69 Finishing Tip 19 + Bull",
        "Finish 70 Finishing Tip T18 + D8",
        "Finish 71 Finishing Tip T13 + D16",
        "Finish 72 Finishing Tip T16 + D 12",
        "Finish 73 Finishing Tip T19+ D8",
        "Finish 74 Finishing Tip T14 + D16",
        "Finish 75 Finishing Tip T13 + D18",
        "Finish 76 Finishing Tip T20 + D8",
        "Finish 77 Finishing Tip T15 + D16",
        "Finish 78 Finishing Tip T18 + D12",
        "Finish 79 Finishing Tip T13 + D20",
        "Finish 80 Finishing Tip T16 + D16",
        "Finish 81 Finishing Tip T15 + D18",
        "Finish 82 Finishing Tip T14 + D20",
        "Finish 83 Finishing Tip T17 + D16",
        "Finish 84 Finishing Tip T16 + D18",
        "Finish 85 Finishing Tip T15 + D20",
        "Finish 86 Finishing Tip T18 + D16",
        "Finish 87 Finishing Tip T17 + D18",
        "Finish 88 Finishing Tip T16+ D20",
        "Finish 89 Finishing Tip T19 + D16",
        "Finish 90 Finishing Tip T18 + D18",
        "Finish 91 Finishing Tip T17 + D20",
        "Finish 92 Finishing Tip T20 + D16",
        "Finish 93 Finishing Tip T19 + D18",
        "Finish 94 Finishing Tip T18 + D20",
        "Finish 95 Finishing Tip T19 + D19",
        "Finish 96 Finishing Tip T20 + D18",
        "Finish 97 Finishing Tip T19 + D20",
        "Finish 98 Finishing Tip T20 + D19",
        "Finish 99 Finishing Tip T19 + 10 + D16",
        "Finish 100 Finishing Tip T20 + D20",
        "Finish 101 Finishing Tip T17 + 10 + D20",
        "Finish 102 Finishing Tip T20 + 10 + D16",
        "Finish 103 Finishing Tip T19 + 10 + D18",
        "Finish 104 Finishing Tip T20 + 12 + D16",
        "Finish 105 Finishing Tip T20 + 13 + D16",
        "Finish 106 Finishing Tip T20 + 10 + D18",
        "Finish 107 Finishing Tip T19 + 10 + D20",
        "Finish 108 Finishing Tip T20 + 16 + D16",
        "Finish 109 Finishing Tip T19 + 12 + D20 ",
        "Finish 110 Finishing Tip T20 + 10 + D20",
        "Finish 111 Finishing Tip T20 + 19 + D16",
        "Finish 112 Finishing Tip T20 + 12 + D20",
        "Finish 113 Finishing Tip T20 + 13 + D20",
        "Finish 114 Finishing Tip T20 + 14 + D20",
        "Finish 115 Finishing Tip T20 + 15 + D20",
        "Finish 116 Finishing Tip T20 + 16 + D20",
        "Finish 117 Finishing Tip T20 + 17 + D20",
        "Finish 118 Finishing Tip T20 + 18 + D20",
        "Finish 119 Finishing Tip T20 + 19 + D20 ",
        "Finish 120 Finishing Tip T20 + 20 + D20",
        "Finish 121 Finishing Tip T19 + 14 + Bull",
        "Finish 122 Finishing Tip T18 + 18 + Bull",
        "Finish 123 Finishing Tip T20 +13 + D12",
        "Finish 124 Finishing Tip T20 + 16 + D8",
        "Finish 125 Finishing Tip T20 + 19 + D4",
        "Finish 126 Finishing Tip T19 + 19 + Bull",
        "Finish 127 Finishing Tip T20 + T17 + D8",
        "Finish 128 Finishing Tip T20 + T20 + D4",
        "Finish 129 Finishing Tip T19 + T16 + D12",
        "Finish 130 Finishing Tip T20 + T18 + D8",
        "Finish 131 Finishing Tip T20 + T13 + D16",
        "Finish 132 Finishing Tip T 20 + T16 + D12",
        "Finish 133 Finishing Tip T20 + T19 + D8",
        "Finish 134 Finishing Tip T20 + T14 + D16",
        "Finish 135 Finishing Tip T20 + T13 + D18",
        "Finish 136 Finishing Tip T20 + T20 + D8",
        "Finish 137 Finishing Tip T20 + T19 + D10",
        "Finish 138 Finishing Tip T20 + T20 + D9",
        "Finish 139 Finishing Tip T20 + T13 + D20",
        "Finish 140 Finishing Tip T20 + T20 + D10",
        "Finish 141 Finishing Tip T20 + T19 + D12",
        "Finish 142 Finishing Tip T20 + T14 + D20",
        "Finish 143 Finishing Tip T20 +T17 + D16",
        "Finish 144 Finishing Tip T20 + T20 + D12",
        "Finish 145 Finishing Tip T20 + T15 + D20",
        "Finish 146 Finishing Tip T20 + T18 + D16",
        "Finish 147 Finishing Tip T20 + T17 + D18",
        "Finish 148 Finishing Tip T20 + T20 + D14",
        "Finish 149 Finishing Tip T20 + T19 + D16",
        "Finish 150 Finishing Tip T20 + T18 + D18",
        "Finish 151 Finishing Tip T20 + T17 + D20",
        "Finish 152 Finishing Tip T20 + T20 + D16",
        "Finish 153 Finishing Tip T20 + T19 + D18",
        "Finish 154 Finishing Tip T20 + T18 + D20",
        "Finish 155 Finishing Tip T20 + T19 + D19",
        "Finish 156 Finishing Tip T20 + T20 + D18",
        "Finish 157 Finishing Tip T20 + T19 + D20",
        "Finish 158 Finishing Tip T20 + T20 + D19",
        "Finish 160 Finishing Tip T20 + T20 + D20",
        "Finish 161 Finishing Tip T20 + T17 + Bull",
        "Finish 164 Finishing Tip T20 + T18 Bull",
        "Finish 167 Finishing tip T20 + T19 + Bull",
        "Finish 170 Finishing tip T20 + T20 + Bull",
        "Hit every single number 3 times without missing",
        "Hit 3 100’s",
        "Hit 3 140’s",
        "Hit 3 180’s",
        "Hit 5 100’s ",
        "Hit 5 140’s",
        "Hit 5 180’s",
        "Hit 3 177’s",
        "Hit 5 177’s",
        "Hit 3 174’s",
        "Hit 5 174’s",
        "Hit 3 171’s",
        "Hit 5 171’s",
        "Hit 3 137’s",
        "Hit 5 137’s",
        "Finish 100 in 3-4 darts",
        "Finish 125 in 3-6 darts",
        "Finish 122 in 3-6 darts",
        "Finish 140 in 3-6 darts",
        "Hit double 20, 18 & 16 in a row",
        "Hit Double 19, 17 & 15 in a row",
        "Hit Double 14, 12, & 10 in a row",
        "Hit Double 13, 11 & 9 in a row",
        "Hit Double 8, 6 & 4 in a row",
        "Hit Double 7, 5, & 3 in a row"
    };
    public Text trophyMessage;
    public bool ready, challengesCompleted, sameDate;
    public float maxHeight = 325f;
    public float barSize;
    public Text currentLevel, nextLevel;
    /// <summary>
    /// Both values are floats, so expCurrent / expNeeded keeps its fraction when it sizes the bar.
    /// </summary>
    public float expNeeded, expCurrent;

    void Awake()
    {
        select = this;
        // A saved date equal to today's means today's challenges already exist, so their completed
        // count is restored.
        if(AppManager.dataControl.dailyTrainerData.dateOfChallenge == menuSystem.menu.theDate)
        {
            noOfComplete = AppManager.dataControl.dailyTrainerData.noOfChallenges;
            sameDate = true;
        }
        else if(AppManager.dataControl.dailyTrainerData.dateOfChallenge == string.Empty || AppManager.dataControl.dailyTrainerData.dateOfChallenge != menuSystem.menu.theDate)
        {
            // Any other saved date, including an empty one, counts as a new day, so the next pass
            // with ready true rolls fresh challenges.
            sameDate = false;
        }
        if (AppManager.dataControl.dailyTrainerData.dateOfChallenge == menuSystem.menu.theDate)
        {
            noOfComplete = AppManager.dataControl.dailyTrainerData.noOfChallenges;
        }
        // Shows the game panel only when ready is already true here, the menu reports challenges
        // as incomplete and the day is new. Shows the completed screen when ready is false and
        // nothing is incomplete.
        if (ready && menuSystem.menu.incomplete && sameDate == false)
        {
            CompletedScreen.SetActive(false);
            Game.SetActive(true);
        }
        else if (ready == false && menuSystem.menu.incomplete == false)
        {
            CompletedScreen.SetActive(true);
            Game.SetActive(false);
        }
        // Assigning the saved lists makes complete and index refer to the same list objects as
        // dailyTrainerData, so later writes through them also change the saved lists.
        if (gameObject.activeSelf && sameDate)
        {
            complete = AppManager.dataControl.dailyTrainerData.completedChallenges;
            index = AppManager.dataControl.dailyTrainerData.challenges;
        }
    }

    void OnEnable()
    {
        // The bar is shown each time the panel opens; Update hides it again once challengeLevel
        // passes 3.
        expBar.SetActive(true);
        if (AppManager.dataControl.dailyTrainerData.dateOfChallenge == menuSystem.menu.theDate)
        {
            noOfComplete = AppManager.dataControl.dailyTrainerData.noOfChallenges;
            sameDate = true;
        }
        else if (AppManager.dataControl.dailyTrainerData.dateOfChallenge == string.Empty || AppManager.dataControl.dailyTrainerData.dateOfChallenge != menuSystem.menu.theDate)
        {
            sameDate = false;
        }
        currentLevel.text = AppManager.dataControl.playerInfo.level.ToString();
        expCurrent = AppManager.dataControl.playerInfo.exp;
        // levelUp is indexed by the next level, so it needs an entry at level+1. For example,
        // level 2, exp 150 and levelUp[3] of 300 give a bar of 150 / 300 * 325 = 162.5.
        expNeeded = AppManager.dataControl.playerInfo.levelUp[AppManager.dataControl.playerInfo.level+1];
        barSize = (expCurrent / expNeeded) * 325f;
        // Below level 10 and under the level-10 threshold, the bar shows progress and the next
        // level number; otherwise the bar is drawn full and the next level shows a dash.
        if(AppManager.dataControl.playerInfo.level < 10 && AppManager.dataControl.playerInfo.exp < AppManager.dataControl.playerInfo.levelUp[10])
        {
            // The width stays at 4, so only the height shows progress, capped at 325 when exp
            // equals expNeeded.
            bar.GetComponent<RectTransform>().sizeDelta = new Vector2(4, barSize);
            nextLevel.text = (AppManager.dataControl.playerInfo.level + 1).ToString();
        }
        else
        {
            nextLevel.text = "-";
            bar.GetComponent<RectTransform>().sizeDelta = new Vector2(4, 325f);
        }
        if (gameObject.activeSelf && sameDate)
        {
            complete = AppManager.dataControl.dailyTrainerData.completedChallenges;
            index = AppManager.dataControl.dailyTrainerData.challenges;
        }
    }

    void Update()
    {
        // New day: clear every slot, reroll each challenge, stamp today's date, save, and clear
        // ready so that this block runs once per request.
        if(ready == true && sameDate == false)
        {
            noOfComplete = 0;
            // Buttons are re-enabled slot by slot, so completeButton needs at least as many
            // entries as complete.
            for (int x = 0; x < select.complete.Count; x++)
            {
                select.complete[x] = false;
                completeButton[x].interactable = true;
            }
            challengesCompleted = false;
            // complete and challengeText are read by the same slot number, so both need at least
            // index.Count entries.
            for (int x = 0; x < index.Count; x++)
            {
                complete[x] = false;
                // With int arguments, Random.Range excludes the upper bound, so the result stays
                // within 0 to challengeList.Length-1. Two slots can draw the same challenge.
                index[x] = Random.Range(0, challengeList.Length);
                challengeText[x].text = challengeList[index[x]];
            }
            complete = AppManager.dataControl.dailyTrainerData.completedChallenges;
            menuSystem.menu.challengeReady = false;
            menuSystem.menu.incomplete = true;
            AppManager.dataControl.dailyTrainerData.incomplete = menuSystem.menu.incomplete;
            CompletedScreen.SetActive(false);
            Game.SetActive(true);
            // Stamping today's date makes later Awake and OnEnable calls take the same-day path
            // instead of rerolling.
            AppManager.dataControl.dailyTrainerData.dateOfChallenge = menuSystem.menu.theDate;
            saveChallenges();
            ready = false;
        }
        else if(ready == true && sameDate == true)
        {
            // Same day: each slot's flag and challenge are restored from the save instead of being
            // rolled, then the data is saved and ready is cleared.
            noOfComplete = AppManager.dataControl.dailyTrainerData.noOfChallenges;
            challengesCompleted = false;
            for (int x = 0; x < index.Count; x++)
            {
                complete[x] = AppManager.dataControl.dailyTrainerData.completedChallenges[x];
                index[x] = AppManager.dataControl.dailyTrainerData.challenges[x];
                challengeText[x].text = challengeList[index[x]];
            }
            complete = AppManager.dataControl.dailyTrainerData.completedChallenges;
            menuSystem.menu.challengeReady = false;
            menuSystem.menu.incomplete = true;
            // The menu's incomplete flag ends up as the saved value; the true set on the line
            // before is overwritten.
            menuSystem.menu.incomplete = AppManager.dataControl.dailyTrainerData.incomplete;
            CompletedScreen.SetActive(false);
            Game.SetActive(true);
            saveChallenges();
            ready = false;
        }
        // Shows the completed screen when the day's challenges are done and no load is pending.
        if (ready == false && menuSystem.menu.incomplete == false && challengesCompleted == true)
        {
            CompletedScreen.SetActive(true);
            Game.SetActive(false);
        }
        // Each frame, labels are redrawn from the saved challenge indices. Any slot whose flag is
        // set has its button disabled and its flag copied into the save, so complete needs at
        // least completeButton.Length entries.
        for (int x = 0; x < index.Count; x++)
        {
            challengeText[x].text = challengeList[AppManager.dataControl.dailyTrainerData.challenges[x]];
            for (int y = 0; y < completeButton.Length; y++)
            {
                if (complete[y] == true)
                {
                    completeButton[y].interactable = false;
                    AppManager.dataControl.dailyTrainerData.completedChallenges[y] = complete[y];
                }
            }
        }
        // Three completions finish the day: every button is disabled, and challengesCompleted and
        // the menu's incomplete flag are set, which lets the completed screen show below.
        if (noOfComplete >= 3)
        {
            for (int x = 0; x < completeButton.Length; x++)
            {
                completeButton[x].interactable = false;
                challengesCompleted = true;
                menuSystem.menu.incomplete = false;
            }
        }
        // mode must also be active, so the completed screen replaces the game panel only while
        // that object is shown.
        if (challengesCompleted == true && mode.activeSelf)
        {
            CompletedScreen.SetActive(true);
            Game.SetActive(false);
        }
        // Bar values are recalculated every frame, so exp gained while the panel is open shows at
        // once.
        expCurrent = AppManager.dataControl.playerInfo.exp;
        expNeeded = AppManager.dataControl.playerInfo.levelUp[AppManager.dataControl.playerInfo.level+1];
        barSize = (expCurrent / expNeeded) * 325f;
        if(AppManager.dataControl.playerInfo.level < 10 && AppManager.dataControl.playerInfo.exp < AppManager.dataControl.playerInfo.levelUp[10])
        {
            bar.GetComponent<RectTransform>().sizeDelta = new Vector2(4, barSize);
            nextLevel.text = (AppManager.dataControl.playerInfo.level + 1).ToString();
            currentLevel.text = AppManager.dataControl.playerInfo.level.ToString();
        }
        else
        {
            // Reaching level 10 or the level-10 exp threshold ends a challenge level. Below
            // challengeLevel 3, level and exp reset to 0 and the trophy plays, so the condition is
            // false on the next frame. At 3 the trophy plays without a reset; showTrophy raises
            // challengeLevel to 4 before its first wait, so the check below then resets level and
            // exp.
            nextLevel.text = "-";
            bar.GetComponent<RectTransform>().sizeDelta = new Vector2(4, 325f);
            if(AppManager.dataControl.playerInfo.challengeLevel < 3)
            {
                AppManager.dataControl.playerInfo.level = 0;
                AppManager.dataControl.playerInfo.exp = 0;
                StartCoroutine(showTrophy());
            }
            else if(AppManager.dataControl.playerInfo.challengeLevel == 3)
            {
                StartCoroutine(showTrophy());
            }
        }
        // Past challenge level 3, the bar and exp display are hidden and level and exp stay at 0
        // on every frame.
        if (AppManager.dataControl.playerInfo.challengeLevel > 3)
        {
            bar.SetActive(false);
            AppManager.dataControl.playerInfo.exp = 0;
            AppManager.dataControl.playerInfo.level = 0;
            expBar.SetActive(false);
        }
        // Written last, so the label shows any reset made above in the same frame.
        currentLevel.text = AppManager.dataControl.playerInfo.level.ToString();
    }

    /// <summary>
    /// Saves through AppManager.dataControl, which holds the completion flags that Update copies
    /// into dailyTrainerData.
    /// </summary>
    public void challengeFinished()
    {
        AppManager.dataControl.Save();
    }

    /// <summary>
    /// On a new day, the slot list is stored as the saved challenges; on the same day, the slots
    /// take the saved list instead. Either way both names then refer to one list object. The
    /// assignment does not depend on x, so any number of passes gives the same result as one, and
    /// an empty index assigns nothing.
    /// </summary>
    public void check()
    {
        if(sameDate == false)
        {
            for (int x = 0; x < index.Count; x++)
            {
                AppManager.dataControl.dailyTrainerData.challenges = index;
            }
        }
        else if(sameDate == true)
        {
            for (int x = 0; x < index.Count; x++)
            {
                index = AppManager.dataControl.dailyTrainerData.challenges;
            }
        }
    }

    void saveChallenges()
    {
        AppManager.dataControl.Save();
    }

    /// <summary>
    /// Hides the game, raises challengeLevel and shows the trophy with a message naming the next
    /// difficulty. For example, challengeLevel 1 becomes 2 and shows difficulty[2], so that list
    /// needs entries up to index 3; levels past 3 get an empty message. After 6.5 seconds the game
    /// panel returns only if fewer than 3 challenges are done.
    /// </summary>
    IEnumerator showTrophy()
    {
        Game.SetActive(false);
        // Runs before the first yield, so Update sees the new level in the same frame that started
        // this coroutine.
        AppManager.dataControl.playerInfo.challengeLevel++;
        trophy.SetActive(true);
        if(AppManager.dataControl.playerInfo.challengeLevel <= 3)
        {
            trophyMessage.text = "Go for the " + socialMedia.share.difficulty[AppManager.dataControl.playerInfo.challengeLevel] + " Level";
        }
        else
        {
            trophyMessage.text = string.Empty;
        }
        yield return new WaitForSeconds(6.5f);
        if (noOfComplete < 3)
        {
            Game.SetActive(true);
        }
    }
}
