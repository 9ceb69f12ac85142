/*
 * Keeps the score and turn flow of an X01 darts match between player one and a second side, human
 * or CPU, and records player one's match statistics. A typed turn goes through changePlayer, which
 * checks it against the remaining score and calls addScore and addTotal to store it as a string
 * and add UI rows; setting change hands the throw over on the next FixedUpdate. FixedUpdate polls
 * the shared flags every physics step to switch between the doubles, game-shot and game panels,
 * refresh names and buttons, and start endGame once gameOver is set. A finished leg runs newLeg,
 * whose LegEnd coroutine clears the board through showScore after six seconds, while endGame saves
 * statistics and shows the result for plain, career or tournament play. The component shares state
 * with cpuScoring.score, menuSystem.menu, socialMedia.share, AppManager.dataControl and
 * Tournament.knockout, and survives scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class test : MonoBehaviour 
{
	[System.Serializable]
	public class stats{
		/// <summary>
		/// Turns by player one scoring 100 to 139; addScore raises it and undoLastScore lowers it
		/// using the same range.
		/// </summary>
		public int over100;
		/// <summary>
		/// Turns by player one scoring 140 to 179, kept in step by addScore and undoLastScore.
		/// </summary>
		public int over140;
		/// <summary>
		/// Turns by player one of exactly 180.
		/// </summary>
		public int oneEighties;
		/// <summary>
		/// Fewest darts in a leg player one finished; 0 means no leg yet, which newLeg checks
		/// before comparing.
		/// </summary>
		public int bestLeg;
		/// <summary>
		/// Most darts in a leg player one finished, with the same rule that 0 means unset.
		/// </summary>
		public int worstLeg;
		/// <summary>
		/// Largest final turn of a leg player one finished, taken in newLeg from the last entry of
		/// scores.
		/// </summary>
		public int highestCheckout;
		/// <summary>
		/// Raised once per leg by LegEnd, whichever side takes the leg.
		/// </summary>
		public int legsPlayed;
		/// <summary>
		/// One entry per leg: the mean of player one's turn scores in that leg, added by newLeg and
		/// averaged again by Save.
		/// </summary>
		public List<float> threeDartLegs;
		/// <summary>
		/// Holds a running sum while in use: newLeg adds the leg's turn scores here, divides when
		/// adding to threeDartLegs, then sets it back to 0.
		/// </summary>
		public float averageOnLeg;
		/// <summary>
		/// Save adds every threeDartLegs entry into this before dividing by their count.
		/// </summary>
		public float matchAverage;

		/// <summary>
		/// Sum of legScoring, rebuilt from scratch on each FixedUpdate rather than kept in step.
		/// </summary>
		public float liveScoresTotal;
		/// <summary>
		/// liveScoresTotal divided by rounds / 3, which is the number of turns because rounds grows
		/// by 3 per turn. Example: turns of 60, 45 and 100 give 205 over 9 / 3 = 3, so 68.33.
		/// </summary>
		public float liveAverage;
		/// <summary>
		/// Player one's recorded turn scores across the whole match, not per leg; undoLastScore
		/// drops the last one.
		/// </summary>
		public List<float> legScoring;
		/// <summary>
		/// Darts thrown by player one this match, 3 per turn, added by addScore and taken back by
		/// undoLastScore.
		/// </summary>
		public float rounds;
	}

	public stats X01Stats = new stats();

	/// <summary>
	/// Set to the live instance in Awake.
	/// </summary>
	public static test scoreLog;
	public GameObject top,bottom;
	public GameObject trophy;
	/// <summary>
	/// playerOne is true while player one is on throw; change asks FixedUpdate to flip it and is
	/// cleared there.
	/// </summary>
	public bool playerOne,vsCPU,change,addCPUScore;
	public GameObject mainScoresPanel;


	public GameObject panelScores,panelTotal,panelScoresCPU,panelTotalCPU;
	/// <summary>
	/// readyToSave lets Save run once per match; Save clears it and singlePlayer and twoPlayer set
	/// it again. While doubles and doublesP1 or doublesP2 hold on that side's turn, FixedUpdate
	/// shows that side's doubles screen in place of the game.
	/// </summary>
	public bool ready, readyToSave,doubles,doublesP1,doublesP2;
	public GameObject doublesScreen1,doublesScreen2,gameShotScreen;
	public Text gameShotScreenText;
	/// <summary>
	/// Templates cloned into score, total and dart-marker rows, the latest clone of each, and the
	/// input field that shows the typed turn.
	/// </summary>
	public GameObject input,enter,cancel,text,textAdded,total, totalAdded,dartsAdded, dartsThrownText, dartsScores,totalCPU,
	totalAddedCPU,textCPU,textAddedCPU;

    public bool gameOver;
	/// <summary>
	/// currentScore and currentScoreCPU are what each side has left, reset to startingTotal at each
	/// leg; roundScore holds the turn being committed; dartsThrown counts darts of whichever side
	/// began the current leg.
	/// </summary>
	public int startingTotal,currentTotal,currentScore,roundScore,dartsThrown,totalDarts,cpuScore,playerRoundStart;
	/// <summary>
	/// Three slots whose concatenation is written into the input field on each FixedUpdate; Awake
	/// writes indexes 0 to 2, so the array needs at least three entries.
	/// </summary>
	public string[] inputs;
	public Button statsButton,newButton,checkoutButton;
	public UnityEngine.UI.ColorBlock colourChange,origColour;
	public Text[] playerOneName,playerTwoName;
	public Text legDisplayPOne,legDisplayPTwo;
	public Text[] gameOverText1, gameOverText2;
	public string opponent;

	public bool tournamentMode,careerMode;
	/// <summary>
	/// Rows cloned per turn. texts with totals, and textsCPU with totalsCPU, are destroyed pairwise
	/// by index, so addTotal has to add one total row for every score row.
	/// </summary>
	public List<GameObject> darts,totals,totalsCPU,texts,textsCPU;
	/// <summary>
	/// Turn scores stored as strings and parsed back with int.Parse wherever they are used.
	/// </summary>
	public List<string> scores,scoresCPU;
	/// <summary>
	/// The second side's per-dart values read by changePlayer; the one-remaining case reads indexes
	/// 0 to 2.
	/// </summary>
	public List<int> individualCPU;
	/// <summary>
	/// origPos is the score panel size at Awake and is restored at each leg start; currentPos is
	/// refreshed at the end of every FixedUpdate and is the base that addScore and undoLastScore
	/// move by 50.
	/// </summary>
	public Vector2 origPos, currentPos;
	/// <summary>
	/// legOver is set by LegEnd and cleared by showScore, and while it holds FixedUpdate shows
	/// neither the doubles screens nor the game panel. readyForNewLeg is cleared by endGame so a
	/// pending LegEnd does not lay out another leg.
	/// </summary>
	public bool trophyReady,playerIn,legOver,readyForNewLeg,readyToShowAd;
	/// <summary>
	/// legs is the number of legs a side needs to win the match, shown as the "First to" text.
	/// </summary>
	public int legs, legsWon, legsWonCPU, playerGoThrough;
	public GameObject gameOverScreen,legOverPanel,GameOverPanel,tournamentGameOver,careerGameOver;
	private Vector3 origAnchorTop,origAnchorBot;
	private Vector2 origSizeDeltaTop,origSizeDeltaBot;
	// The running LegEnd and endGame, kept so that they can be stopped.
	private IEnumerator legEnd,gameEnd;
	public GameObject game;
	/// <summary>
	/// The three per-dart fields of the second side; the last one being filled marks a complete CPU
	/// turn.
	/// </summary>
	public GameObject[] scoreDisplay;
	public Text legScore,legScoreCPU;
	public Text legsPlayer,legsCPU,legDarts;
	/// <summary>
	/// difficultyIndex is the last true index in cpuScoring.score.difficulty, found in OnEnable.
	/// </summary>
	public int difficultyIndex,currentTotalCPU,currentScoreCPU;
	public int index;

	public string player1,player2;

	public bool statsShow,undoOnce;
	/// <summary>
	/// Only its count is used, to pick a random clip index in the 180 sound group.
	/// </summary>
	public List<string> oneEightySFX;
	public int oneEightyIndex;
	public Text legCount;
	

	void Awake ()
	{
		statsShow = false;
		// scoreLog points at this instance, and DontDestroyOnLoad keeps it through scene changes.
		scoreLog = this;
		DontDestroyOnLoad(gameObject);
		inputs [0] = "0";
		inputs [1] = "0";
		inputs [2] = "0";
		playerOne = true;
		readyToSave = true;
		legOver = false;
		readyForNewLeg = true;
		// Captured before any rows exist, so later resets can return the panel to this size.
		origPos = mainScoresPanel.GetComponent<RectTransform> ().sizeDelta;
	}

	void OnEnable(){

		// Runs each time the object is enabled, so every activation starts fresh match flags and
		// statistics without touching legsWon or the score lists.
		readyToSave = true;
		readyForNewLeg = true;
		legOver = false;
		socialMedia.share.playerWin = false;
    
		dartsThrown = 0;
		// Empty slots make FixedUpdate disable Enter and Cancel until something is typed.
		inputs[0] = string.Empty;
		inputs[1] = string.Empty;
		inputs[2] = string.Empty;
		input.GetComponent<InputField>().text = inputs[0] + inputs[1] + inputs[2];;
		GetComponent<Animator>().enabled = true;
		if (!vsCPU)
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		} else if (vsCPU)
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		}

		if (tournamentMode)
		{
			playerTwoName[0].text = opponent;
		}

		// The last true entry wins; if none is true, difficultyIndex keeps its earlier value.
		for (int x = 0; x < cpuScoring.score.difficulty.Length; x++)
		{
			if (cpuScoring.score.difficulty[x])
			{
				difficultyIndex = x;	
			}
		}

		trophyReady = true;

		readyToShowAd = true;
		// threeDartLegs is left as it is here; Save and endGame empty it.
		X01Stats.over100 = 0;
		X01Stats.over140 = 0;
		X01Stats.oneEighties = 0;
		X01Stats.bestLeg = 0;
		X01Stats.worstLeg = 0;
		X01Stats.highestCheckout = 0;
		X01Stats.legsPlayed = 0;
		X01Stats.averageOnLeg = 0;
		X01Stats.matchAverage = 0;
		X01Stats.liveScoresTotal = 0;
		X01Stats.liveAverage = 0;
		X01Stats.legScoring.Clear();
		X01Stats.rounds = 0;
	
	}

	void Start ()
	{
		if (!vsCPU)
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		} else if (vsCPU)
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		}

	}

	/// <summary>
	/// Runs every physics step and turns the shared flags into panel, text and button states, so
	/// screen changes follow an action on the next step.
	/// </summary>
	void FixedUpdate ()
	{
		// Each mode picks its sharing screen; when careerMode and tournamentMode are both true
		// none of the three branches runs.
		if (careerMode && !tournamentMode)
		{
			socialMedia.share.socialMediaScreenIndex = 2;
			socialMedia.share.careerMode = true;
		} if (!careerMode && tournamentMode)
		{
			socialMedia.share.socialMediaScreenIndex = 1;
			socialMedia.share.tournamentMode = true;
		} if (!careerMode && !tournamentMode)
		{
			socialMedia.share.socialMediaScreenIndex = 0;
			socialMedia.share.X01 = true;
		}	

		// The Animator is turned off from the first step the game panel is active.
		if (game.activeSelf)
		{
			GetComponent<Animator>().enabled = false;
		}

		legScore.text = string.Empty + legsWon;
		legScoreCPU.text = string.Empty + legsWonCPU;

		// The doubles screens replace the game panel on that side's turn; the second one never
		// shows against the CPU.
		if (doubles && playerOne && doublesP1 && !legOver)
		{
			doublesScreen1.SetActive(true);
			doublesScreen2.SetActive(false);
			game.SetActive(false);
		} if (doubles && !playerOne && doublesP2 && !vsCPU && !legOver)
		{
			doublesScreen1.SetActive(false);
			doublesScreen2.SetActive(true);
			game.SetActive(false);
		} if (playerOne && doubles && !doublesP1 && currentScore > 1 && currentScoreCPU > 1 && !gameOver && !legOver && !statsShow)
		{
			doublesScreen1.SetActive(false);
			doublesScreen2.SetActive(false);
			game.SetActive(true);

		} if (!playerOne && doubles && !doublesP2 && currentScoreCPU > 1 && currentScore > 1 && !gameOver && !legOver)
		{
			doublesScreen2.SetActive(false);
			doublesScreen1.SetActive(false);
			game.SetActive(true);
		}

		// Outside tournaments, player one on 0 with legs still to win, or legsWon at the target
		// before gameOver, shows the game-shot screen; gameShot then advances the match.
		if (!tournamentMode)
		{
			if (currentScore == 0 && legsWon < legs)
			{
				gameShotScreen.SetActive(true);
				game.SetActive(false);
			} else if (legsWon >= legs && !gameOver)
			{
				gameShotScreen.SetActive(true);
				game.SetActive(false);
			}

			// The second side reaching 0 is handled here: it gets the leg, and newLeg resets
			// currentScoreCPU to startingTotal while readyForNewLeg holds, which stops this firing
			// again on the next step.
			if (currentScoreCPU == 0 && legsWonCPU < legs)
			{
				legsWonCPU++;
				newLeg();
			}else if (legsWonCPU >= legs)
			{
				gameOver = true;
				gameOverText1[0].text = "Match Over!";
				gameOverText2[0].text = playerTwoName[0].text + " Wins!";
			} 	if (legsWon < legs - 1)
			{
				gameShotScreenText.text = "Game Shot!";
			} else if (legs >= legs - 1)
			{
				gameShotScreenText.text = "Game Shot & Match!";
			}
		} else if (tournamentMode)
		{
			if (currentScore == 0 && legsWon < legs)
			{
				gameShotScreen.SetActive(true);
				game.SetActive(false);
			} else if (legsWon >= legs && !gameOver)
			{
				gameShotScreen.SetActive(true);
				game.SetActive(false);
			}

			if (legsWon < legs - 1)
			{
				gameShotScreenText.text = "Game Shot!";
			} else if (legs >= legs - 1)
			{
				gameShotScreenText.text = "Game Shot & Match!";
			}

			if (currentScoreCPU == 0 && legsWonCPU < legs)
			{
				legsWonCPU++;
				newLeg();
			} else if (legsWonCPU >= legs)
			{
				gameOver = true;
				gameOverText1[1].text = "Match Over!";
				gameOverText2[1].text = playerTwoName[0].text + " Wins!";
			} 
		}

		// Player one's live average while the match runs; liveAverage has a worked value.
		if (scores.Count > 0 || X01Stats.legScoring.Count > 0)
		{
			X01Stats.liveScoresTotal = 0;
			for (int x = 0; x < X01Stats.legScoring.Count; x++)
			{
				X01Stats.liveScoresTotal += X01Stats.legScoring[x]; 
			}
			X01Stats.liveAverage = X01Stats.liveScoresTotal / (X01Stats.rounds / 3);
		}

		// This starts once while gameOver is true; startGame lets the next match end again.
		// readyToSave, trophyReady and readyForNewLeg keep the one-time work in endGame from repeating.
		if (gameOver && gameEnd == null)
		{
			StartCoroutine(gameEnd = endGame());
		}

		// Empty menu names fall back to "Player 1" and "Player 2"; against the CPU the second name
		// is "CPU" in plain play and opponent in tournament or career play.
		if (!vsCPU)
		{
			if (menuSystem.menu.playerOne == string.Empty)
			{
				playerOneName[0].text = "Player 1";
				player1 = "Player 1";
			} else
			{
				playerOneName[0].text = menuSystem.menu.playerOne;
				player1 = menuSystem.menu.playerOne;
			}

			if (menuSystem.menu.playerTwo == string.Empty)
			{
				playerTwoName[0].text = "Player 2";
				player2 = "Player 2";
			} else
			{
				playerTwoName[0].text = menuSystem.menu.playerTwo;
				player2 = menuSystem.menu.playerTwo;
			}
		} else if (vsCPU)
		{
			if (!tournamentMode && !careerMode)
			{
				if (menuSystem.menu.playerOne == string.Empty)
				{
					playerOneName[0].text = "Player 1";
					player1 = "Player 1";
				} else
				{
					playerOneName[0].text = menuSystem.menu.playerOne;
					player1 = menuSystem.menu.playerOne;
				}
				playerTwoName[0].text = "CPU";
				player2 = "CPU";
			} else if (tournamentMode || careerMode)
			{
				if (menuSystem.menu.playerOne == string.Empty)
				{
					playerOneName[0].text = "Player 1";
					player1 = "Player 1";
				} else
				{
					playerOneName[0].text = menuSystem.menu.playerOne;
					player1 = menuSystem.menu.playerOne;
				}
				playerTwoName[0].text = opponent;
				player2 = opponent;

			}
		}
        // The field always mirrors the three slots, so text written straight into it, as the
        // double-fail handlers do, is overwritten on the next step and has to be used at once.
        input.GetComponent<InputField>().text = inputs[0] + inputs[1] + inputs[2];;

		// Handing the throw from player one primes the CPU scorer with the second side's remaining
		// score and clears its bust flag.
		if (playerOne && change)
		{
			cpuScoring.score.roundStart = currentScoreCPU;
			cpuScoring.score.roundScore = currentScoreCPU;
			cpuScoring.score.bust = false;
			playerOne = false;
			change = false;
		} if (!playerOne && change)
		{
			playerOne = true;
			change = false;
		}
        
        // Enter and Cancel are enabled only when something is typed or the last CPU dart field is
        // filled.
        if (inputs[0] == string.Empty && scoreDisplay[scoreDisplay.Length-1].GetComponent<InputField>().text == string.Empty)
        {
           enter.GetComponent<Button>().interactable = false;
		   cancel.GetComponent<Button>().interactable = false;
        } else if (inputs[0] != string.Empty)
        {
           enter.GetComponent<Button>().interactable = true;
		   cancel.GetComponent<Button>().interactable = true;
        }

		// Checked after the rule above, so for these typed totals Enter stays off while Cancel
		// stays on.
		if (input.GetComponent<InputField>().text == "163" || input.GetComponent<InputField>().text == "166"
        || input.GetComponent<InputField>().text == "169" || input.GetComponent<InputField>().text == "172"
        || input.GetComponent<InputField>().text == "173" || input.GetComponent<InputField>().text == "175"
        || input.GetComponent<InputField>().text == "176" || input.GetComponent<InputField>().text == "178"
        || input.GetComponent<InputField>().text == "179")
        {
            enter.GetComponent<Button>().interactable = false;
			cancel.GetComponent<Button>().interactable = true;
        }
        
        // Runs last, so a completed CPU turn always leaves Enter on and Cancel off.
        if (scoreDisplay[scoreDisplay.Length-1].GetComponent<InputField>().text != string.Empty)
        {
            enter.GetComponent<Button>().interactable = true;
			cancel.GetComponent<Button>().interactable = false;
        }

		// The side on throw gets the highlight colour; the stats, new and checkout buttons work
		// only on player one's turn.
		if (playerOne)
		{
			panelScores.GetComponent<Image>().color = colourChange.normalColor;
			panelTotal.GetComponent<Image>().color = colourChange.normalColor;

			panelScoresCPU.GetComponent<Image>().color = origColour.normalColor;
			panelTotalCPU.GetComponent<Image>().color = origColour.normalColor;

			statsButton.interactable = true;
			newButton.interactable = true;
			checkoutButton.interactable = true;
		} else if (!playerOne)
		{
			panelScores.GetComponent<Image>().color = origColour.normalColor;
			panelTotal.GetComponent<Image>().color = origColour.normalColor;

			panelScoresCPU.GetComponent<Image>().color = colourChange.normalColor;
			panelTotalCPU.GetComponent<Image>().color = colourChange.normalColor;

			statsButton.interactable = false;
			newButton.interactable = false;
			checkoutButton.interactable = false;
		}
		// Read at the end of the step so the next addScore or undoLastScore moves the panel from
		// its current height.
		currentPos = mainScoresPanel.GetComponent<RectTransform> ().sizeDelta;
	}

	/// <summary>
	/// Called once player one has reached 0. While legsWon is below legs it counts the leg, starts
	/// the next one and passes the throw. On the deciding leg that increment makes legsWon equal
	/// legs, FixedUpdate shows the screen again, and a second call takes the else branch and sets
	/// gameOver. Example with legs 3 and legsWon 2: the first call makes it 3, the second ends the
	/// match.
	/// </summary>
	public void gameShot()
	{
		if (legsWon < legs)
		{
			legsWon++;
			newLeg();
			change = true;
			gameShotScreen.SetActive(false);
		} else if (legsWon >= legs)
		{
            if (!tournamentMode || careerMode || !careerMode)
            {
                gameOver = true;
                gameShotScreen.SetActive(false);
                gameOverText1[0].text = "Match Over!";
                gameOverText2[0].text = playerOneName[0].text + " Wins!";
            }else if (tournamentMode)
            {
                gameOver = true;
				gameShotScreen.SetActive(false);
            }
		}
	}

	void trophyDisplay()
    {
		// Only in career play and only while trophyReady holds: marks the current country at this
		// difficulty as completed and saves at once.
		if (careerMode && trophyReady)
		{
			trophy.SetActive(true);
			AppManager.dataControl.careerStats.completedRounds[difficultyIndex].completedCountries[AppManager.dataControl.careerStats.careerIndex] = true;
			AppManager.dataControl.Save();
			trophyReady = false;
			
		}
    }

	void Save(){

		// Tournament matches are not written to the stored lists, but readyToSave and
		// threeDartLegs are still reset below.
		if (!tournamentMode)
		{
			// Each of these lists gains one entry for this match, in the same order.
			AppManager.dataControl.XZeroOneStats.dateSaved.Add(AppManager.dataControl.theDate);
			AppManager.dataControl.XZeroOneStats.legsWon.Add(legsWon);
			AppManager.dataControl.XZeroOneStats.legsPlayed.Add(X01Stats.legsPlayed);
			AppManager.dataControl.XZeroOneStats.bestLeg.Add(X01Stats.bestLeg);
			AppManager.dataControl.XZeroOneStats.worstLeg.Add(X01Stats.worstLeg);
			AppManager.dataControl.XZeroOneStats.highestCheckout.Add(X01Stats.highestCheckout);
			for (int x = 0; x < X01Stats.threeDartLegs.Count; x++)
			{
				// matchAverage is not cleared here; OnEnable and ResetScore set it to 0 for each match.
				X01Stats.matchAverage += X01Stats.threeDartLegs[x]; 
			}
			// Mean of the per-leg averages: legs averaging 50 and 70 store 60.
			AppManager.dataControl.XZeroOneStats.threeDartAverage.Add(X01Stats.matchAverage / X01Stats.threeDartLegs.Count);
			AppManager.dataControl.XZeroOneStats.timesOver100.Add(X01Stats.over100);
			AppManager.dataControl.XZeroOneStats.timesOver140.Add(X01Stats.over140);
			AppManager.dataControl.XZeroOneStats.OneEighties.Add(X01Stats.oneEighties);
			AppManager.dataControl.XZeroOneStats.rounds.Add(X01Stats.rounds);
			// startingTotal times legs, so 501 with 3 legs stores 1503.
			AppManager.dataControl.XZeroOneStats.startingScore.Add(startingTotal * legs);
			AppManager.dataControl.Save();
		}
		// Clearing the flag keeps endGame from saving the same match twice.
		readyToSave = false;
		X01Stats.threeDartLegs.Clear();	

	}

	/// <summary>
	/// Clears the board for the next leg after LegEnd's delay: destroys every score and total row,
	/// empties the per-dart fields and lists, resets both remaining scores and decides who throws
	/// first.
	/// </summary>
	public void showScore ()
	{
		// Destroys texts[x] together with totals[x], so totals has to hold at least as many rows
		// as texts.
		for (int x = 0; x < texts.Count; x++)
		{
			if(texts.Count>0)
			{
				Destroy(texts[x].transform.gameObject);
				Destroy(totals[x].transform.gameObject);
			}	
		}

		for (int y = 0; y < textsCPU.Count; y++)
		{
			if(textsCPU.Count>0)
			{
				Destroy(textsCPU[y].transform.gameObject);
				Destroy(totalsCPU[y].transform.gameObject);
			}	
		}

		for (int z = 0; z < scoreDisplay.Length; z++)
		{
			scoreDisplay[z].GetComponent<InputField>().text = string.Empty;
		}
		scores.Clear();
		texts.Clear();
		totals.Clear();
		scoresCPU.Clear ();
		textsCPU.Clear();
		totalsCPU.Clear();

		if (individualCPU.Count > 0)
		{
			individualCPU.Clear();
		}
        
		if ((!vsCPU && legsWon < legs) || (!vsCPU && legsWonCPU < legs))
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		} else if (vsCPU && legsWon < legs)
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		}

        game.SetActive(true);
		currentScore = startingTotal;
		currentScoreCPU = startingTotal;
		legOver = false;
        dartsThrown = 0;
        readyForNewLeg = true;
        // The total of legs played decides who starts: an odd total, such as 1-0, primes the CPU
        // scorer so the second side throws first; an even total, including 0-0, gives player one
        // the throw.
        if ((legsWon + legsWonCPU) % 2 == 1 && legsWon + legsWonCPU > 0 ) {
            cpuScoring.score.attempt = 0;
            cpuScoring.score.roundStart = currentScoreCPU;
            cpuScoring.score.roundScore = currentScoreCPU;
            cpuScoring.score.ready = true;
        }
        else if ((legsWon + legsWonCPU) % 2 == 0 || legsWon + legsWonCPU == 0) {
            playerOne = true;
        }
	}

	/// <summary>
	/// Only on player one's turn, once per undoOnce and only with a recorded turn: takes back
	/// player one's last turn and the second side's last turn, restoring both remaining scores and
	/// the counters addScore raised.
	/// </summary>
	public void undoLastScore()
	{
        if (playerOne && undoOnce && scores.Count > 0) {
            
			X01Stats.legScoring.Remove(X01Stats.legScoring[X01Stats.legScoring.Count-1]);
			int score = int.Parse(scores[scores.Count-1]);
			X01Stats.liveScoresTotal -= score;
			if (scores.Count > 0)
            {
				// Same ranges as addScore, so a 120 lowers over100 and a 180 lowers oneEighties.
				if (int.Parse(scores[scores.Count-1]) >= 100 && int.Parse(scores[scores.Count-1]) < 140)
				{
					X01Stats.over100--;
				} if (int.Parse(scores[scores.Count-1]) >= 140 && int.Parse(scores[scores.Count-1]) < 180)
				{
					X01Stats.over140--;
				} if (int.Parse(scores[scores.Count-1]) == 180)
				{
					X01Stats.oneEighties--;
				}
                // Adding the turn back restores the remaining score, so 140 left after a 60
                // returns to 200.
                currentScore += int.Parse(scores[scores.Count-1]);
                scores.RemoveAt(scores.Count-1);
                Destroy(texts[texts.Count-1].transform.gameObject);
                Destroy(totals[totals.Count-1].transform.gameObject);
                totals.RemoveAt(totals.Count-1);
                texts.RemoveAt(texts.Count-1);
            }

            // The second side's last turn is undone too, since on player one's turn it was the
            // most recent one.
            if (scoresCPU.Count > 0)
            {
                currentScoreCPU += int.Parse(scoresCPU[scoresCPU.Count-1]);
                scoresCPU.RemoveAt(scoresCPU.Count-1);
                Destroy(textsCPU[textsCPU.Count-1].transform.gameObject);
                Destroy(totalsCPU[totalsCPU.Count-1].transform.gameObject);
                totalsCPU.RemoveAt(totalsCPU.Count-1);
                textsCPU.RemoveAt(textsCPU.Count-1);
            }

			dartsThrown -= 3;
			cpuScoring.score.darts -= 3;

            Destroy(darts[darts.Count-1].transform.gameObject);
            darts.RemoveAt(darts.Count-1);
            undoOnce = false;

                // The panel shrinks by 50 when at least five rows remain, undoing the growth
                // addScore applied.
                if (scores.Count >= 5)
                {
                    if ((legsWon + legsWonCPU) % 2 == 0 || legsWon + legsWonCPU == 0) {
                       mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x, currentPos.y - 50.0f);
                    }
                }

                if (scoresCPU.Count >= 5)
                {
                   if ((legsWon + legsWonCPU) % 2 == 1 || legsWon + legsWonCPU > 0)
                   {
                       mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x, currentPos.y - 50.0f);
                   }
                 }

				 	// rounds falls by the 3 darts addScore added for that turn.
				 	X01Stats.rounds -= 3;
        }
	}

	/// <summary>
	/// Called when a leg ends, from gameShot for player one or FixedUpdate for the second side. It
	/// stores player one's leg average, and while readyForNewLeg holds and a side is on 0 it starts
	/// LegEnd, updates best and worst legs and the highest checkout, resets both remaining scores,
	/// the CPU scorer and the panel, and removes the dart markers; score rows stay until showScore.
	/// </summary>
	public void newLeg()
	{
		// Example: turns of 100, 140 and 81 sum to 321 and store 107 for the leg.
		for (int x = 0; x < scores.Count; x++)
		{
			X01Stats.averageOnLeg += int.Parse(scores[x]);
		} 
		X01Stats.threeDartLegs.Add(X01Stats.averageOnLeg / scores.Count);
		
		if((currentScore == 0 && readyForNewLeg) || (currentScoreCPU == 0 && readyForNewLeg))
		{
			// LegEnd runs up to its first wait at once, so it reads currentScore before the reset
			// below and shows the right side's dart count.
			StartCoroutine(legEnd = LegEnd());
			if (currentScore == 0)
			{
				// Example: a first 18-dart leg sets both to 18; a later 15-dart leg lowers bestLeg
				// to 15 and leaves worstLeg at 18.
				if (X01Stats.bestLeg == 0 || dartsThrown < X01Stats.bestLeg)
				{
					X01Stats.bestLeg = dartsThrown;
				}
				if (X01Stats.worstLeg == 0 || dartsThrown > X01Stats.worstLeg)
				{
					X01Stats.worstLeg = dartsThrown;
				}
			}
			// The finishing turn is the last entry in scores, so a leg ended with 121 sets 121
			// when that beats the earlier best.
			if (currentScore == 0 && int.Parse(scores[scores.Count-1]) > X01Stats.highestCheckout)
			{
				X01Stats.highestCheckout = int.Parse(scores[scores.Count-1]);
			}
			currentScore = startingTotal;
			currentScoreCPU = startingTotal;
			cpuScoring.score.darts = 0;
			cpuScoring.score.individualScores.Clear();
			cpuScoring.score.totalScore = 0;
			cpuScoring.score.roundStart = 0;
			mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x,origPos.y);

			for (int x = 0; x < darts.Count; x++)
			{
				Destroy(darts[x].transform.gameObject);
			}
			darts.Clear();
		}
		X01Stats.averageOnLeg = 0;
		// Set after LegEnd has already read and cleared it, so the next leg's LegEnd raises
		// matchesPlayed again.
		readyToShowAd = true;
	}

	/// <summary>
	/// Stores roundScore as the next turn of the side on throw, adds its score row, lowers its
	/// remaining score, clears the slots and, for player one, updates the statistics. Against the
	/// CPU, the second side's score comes from cpuScoring.score.totalScore instead. changePlayer
	/// calls it just before addTotal.
	/// </summary>
	public void addScore()
	{
        if (!vsCPU) {

            if (playerOne)
            {

                // Once five rows already exist, each further turn of the side that began the leg
                // grows the panel by 50 from currentPos.
                if (scores.Count >= 5) {
                   if ((legsWon + legsWonCPU) % 2 == 0 || legsWon + legsWonCPU == 0) {
                       mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x, currentPos.y + 50.0f);
                   }
                }
                // Dart markers and dartsThrown count only the side that began the leg: player one
                // when the total of legs played is even.
                if ((legsWon + legsWonCPU) % 2 == 0 || legsWon + legsWonCPU == 0) 
				{
					dartsThrown += 3;
					dartsAdded = Instantiate (dartsThrownText);
					dartsAdded.transform.SetParent(dartsScores.transform,false);
					darts.Add(dartsAdded);
				}
            
                // A turn that would leave exactly 1 is kept as 0 and the remaining score does not
                // change: 41 left and 40 entered records "0" and leaves 41.
                if (currentScore-roundScore != 1)
                {
                    scores.Add(string.Empty + roundScore);
                } else if (currentScore-roundScore == 1)
                {
                    scores.Add(string.Empty + 0);
                }
				if (scores[scores.Count-1] == "180")
				{
					// The random index goes into AudioManager's 180 clip group, so that group
					// needs at least oneEightySFX.Count clips.
					oneEightyIndex = UnityEngine.Random.Range(0,oneEightySFX.Count);
					AudioManager.singleton.sound[1].clip[oneEightyIndex].Play();
				}
				if (roundScore >= 100 && roundScore < 140) X01Stats.over100++;
				if (roundScore >= 140 && roundScore < 180) X01Stats.over140++;
				if (roundScore == 180) X01Stats.oneEighties++;
                textAdded = Instantiate (text);
                textAdded.transform.SetParent(panelScores.transform,false);
                if (currentScore-roundScore != 1)
                {
                    currentScore = currentScore -roundScore;
                }
                texts.Add(textAdded);
				// rounds counts darts, so each turn adds 3.
				X01Stats.rounds += 3;
                inputs[0] = string.Empty;
                inputs[1] = string.Empty;
                inputs[2] = string.Empty;
                roundScore = 0;
				// legScoring takes the recorded value, which is 0 on a turn that would have left
				// 1.
				X01Stats.legScoring.Add(int.Parse(scores[scores.Count-1]));
            } else if (!playerOne)
			{
				// A human second player follows the same one-remaining rule, without statistics.
				if (currentScoreCPU-roundScore != 1)
                {
                    scoresCPU.Add(string.Empty + roundScore);
                } else if (currentScoreCPU-roundScore == 1)
                {
                    scoresCPU.Add(string.Empty + 0);
                }
                 if (scoresCPU.Count >= 5 && (legsWon + legsWonCPU) % 2 == 1) {
                    mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x, currentPos.y + 50.0f);
                }
                if ((legsWon + legsWonCPU) % 2 == 1) {
                        dartsThrown += 3;
                        dartsAdded = Instantiate (dartsThrownText);
                        dartsAdded.transform.SetParent(dartsScores.transform,false);
                        darts.Add(dartsAdded);
                }
				if (scoresCPU[scoresCPU.Count-1] == "180" && scoresCPU.Count>0)
				{
					oneEightyIndex = UnityEngine.Random.Range(0,oneEightySFX.Count);
					AudioManager.singleton.sound[1].clip[oneEightyIndex].Play();
				}
				textAddedCPU = Instantiate (textCPU);
				textAddedCPU.transform.SetParent(panelScoresCPU.transform,false);
				if (currentScoreCPU-roundScore != 1)
                {
                    currentScoreCPU = currentScoreCPU -roundScore;
                }
				textsCPU.Add(textAddedCPU);
				inputs[0] = string.Empty;
                inputs[1] = string.Empty;
                inputs[2] = string.Empty;
				roundScore = 0;
			}
        } else if (vsCPU)
		{
			if (playerOne)
			{

                if (scores.Count >= 5) {
                   if ((legsWon + legsWonCPU) % 2 == 0 || legsWon + legsWonCPU == 0) {
                       mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x, currentPos.y + 50.0f);
                   }
                }
				// Remaining score at the start of this turn.
				playerRoundStart = currentScore;
				if ((legsWon + legsWonCPU) % 2 == 0 || legsWon + legsWonCPU == 0) 
				{
					dartsThrown += 3;
					// totalDarts rises by one per turn, not by three.
					totalDarts++;
					dartsAdded = Instantiate (dartsThrownText);
					dartsAdded.transform.SetParent(dartsScores.transform,false);
					darts.Add(dartsAdded);
				}

                
                if (currentScore-roundScore != 1)
                {
                    scores.Add(string.Empty + roundScore);
                } else if (currentScore-roundScore == 1)
                {
                    scores.Add(string.Empty + 0);
                }

				X01Stats.legScoring.Add(int.Parse(scores[scores.Count - 1])); 
				if (scores[scores.Count-1] == "180")
				{
					oneEightyIndex = UnityEngine.Random.Range(0,oneEightySFX.Count);
					AudioManager.singleton.sound[1].clip[oneEightyIndex].Play();
				}

				if (roundScore >= 100 && roundScore < 140)
				{
					X01Stats.over100++;
				} if (roundScore >= 140 && roundScore < 180)
				{
					X01Stats.over140++;
				} if (roundScore == 180)
				{
					X01Stats.oneEighties++;
				}
				if (playerRoundStart > X01Stats.highestCheckout)
				{
					playerRoundStart = X01Stats.highestCheckout;
				}
                textAdded = Instantiate (text);
                textAdded.transform.SetParent(panelScores.transform,false);
                if (currentScore-roundScore != 1)
                {
                    currentScore = currentScore -roundScore;
                }
                texts.Add(textAdded);
				X01Stats.rounds += 3;
                inputs[0] = string.Empty;
                inputs[1] = string.Empty;
                inputs[2] = string.Empty;
                roundScore = 0;

			} else if (!playerOne)
			{
                    
                	if (scoresCPU.Count >= 5 && (legsWon + legsWonCPU) % 2 == 1) {
	                    mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x, currentPos.y + 50.0f);
                    }
					
                    // The CPU's turn score comes from the CPU scorer; currentScoreCPU is not
                    // lowered in this branch.
                    scoresCPU.Add(cpuScoring.score.totalScore.ToString());

					if (scoresCPU[scoresCPU.Count-1] == "180")
					{
						oneEightyIndex = UnityEngine.Random.Range(0,oneEightySFX.Count);
						AudioManager.singleton.sound[1].clip[oneEightyIndex].Play();
					}
                    if ((legsWon + legsWonCPU) % 2 == 1) {
						dartsThrown += 3;
						totalDarts++;
						dartsAdded = Instantiate (dartsThrownText);
						dartsAdded.transform.SetParent(dartsScores.transform,false);
						darts.Add(dartsAdded);
				    }
					textAddedCPU = Instantiate (textCPU);
					textAddedCPU.transform.SetParent(panelScoresCPU.transform,false);
					textsCPU.Add(textAddedCPU);
					inputs[0] = string.Empty;
                    inputs[1] = string.Empty;
                    inputs[2] = string.Empty;

					// Clearing the CPU scorer's turn values and the three dart fields readies them
					// for its next turn.
					cpuScoring.score.individualScores.Clear();
					cpuScoring.score.totalScore = 0;

					for (int x = 0; x < scoreDisplay.Length; x++)
					{
						scoreDisplay[x].GetComponent<InputField>().text = string.Empty;
					}
			}
		}
	}

	/// <summary>
	/// Adds the total row that goes with the score row addScore has just added, for the side on
	/// throw, which keeps totals and texts paired by index for showScore, ResetScore and
	/// undoLastScore.
	/// </summary>
	public void addTotal()
	{
        if (!vsCPU) {
            if (playerOne)
            {
                if (int.Parse(scores[scores.Count-1]) <= currentScore) {
                    totalAdded = Instantiate (total);
                    totalAdded.transform.SetParent(panelTotal.transform,false);
                    totals.Add(totalAdded);

                } else if (int.Parse(scores[scores.Count-1]) > currentScore) {
                    totalAdded = Instantiate (total);
                    totalAdded.transform.SetParent(panelTotal.transform,false);
                    totals.Add(totalAdded);
                }
            } else if (!playerOne)
            {
                if(int.Parse(scoresCPU[scoresCPU.Count-1]) <= currentScoreCPU) {
                    totalAddedCPU = Instantiate (totalCPU);
                    totalAddedCPU.transform.SetParent(panelTotalCPU.transform,false);
                    totalsCPU.Add(totalAddedCPU);
                } else if (int.Parse(scoresCPU[scoresCPU.Count-1]) > currentScoreCPU)
                {
                    totalAddedCPU = Instantiate (totalCPU);
                    totalAddedCPU.transform.SetParent(panelTotalCPU.transform, false);
                    totalsCPU.Add(totalAddedCPU);
                }
            }
        } else if (vsCPU)
		{
			if (playerOne)
			{

                if (int.Parse(scores[scores.Count-1]) <= currentScore) {
				    totalAdded = Instantiate (total);
				    totalAdded.transform.SetParent(panelTotal.transform,false);
				    totals.Add(totalAdded);
                } else if (int.Parse(scores[scores.Count-1]) > currentScore)
                {
                    totalAdded = Instantiate (total);
				    totalAdded.transform.SetParent(panelTotal.transform,false);
				    totals.Add(totalAdded);
                }
			} else if (!playerOne)
			{
				    totalAddedCPU = Instantiate (totalCPU);
				    totalAddedCPU.transform.SetParent(panelTotalCPU.transform,false);
				    totalsCPU.Add(totalAddedCPU);
			}
		}
	}

    /// <summary>
    /// Resets the whole match: both remaining scores, legs won and their texts, the panel size,
    /// every cloned row and marker, the per-dart fields, the doubles flags and player one's
    /// statistics. threeDartLegs is not emptied here.
    /// </summary>
    public void ResetScore() {
        currentScore = startingTotal;
        currentScoreCPU = startingTotal;
        legsWon = 0;
        legsWonCPU = 0;
        legDisplayPOne.text = string.Empty + legsWon;
        legDisplayPTwo.text = string.Empty + legsWonCPU;
        mainScoresPanel.GetComponent<RectTransform>().sizeDelta = new Vector2(origPos.x,origPos.y);

        for (int x = 0; x < texts.Count; x++)
        {
            if(texts.Count>0)
            {
                Destroy(texts[x].transform.gameObject);
                Destroy(totals[x].transform.gameObject);
            }    
        }

        for (int x = 0; x < textsCPU.Count; x++)
        {
            if(textsCPU.Count>0)
            {
                Destroy(textsCPU[x].transform.gameObject);
                Destroy(totalsCPU[x].transform.gameObject);
            }    
        }

        for (int x = 0; x < darts.Count; x++)
        {
			Destroy(darts[x].transform.gameObject);
		}

        for (int x = 0; x < scoreDisplay.Length; x++)
		{
			scoreDisplay[x].GetComponent<InputField>().text = string.Empty;
		}

        if (individualCPU.Count > 0)
		{
			individualCPU.Clear();
		}
		darts.Clear();

        // texts and totals are emptied only when scores has entries, and the CPU lists only when
        // scoresCPU has entries.
        if (scores.Count > 0)
        {
            scores.Clear();
            texts.Clear();
            totals.Clear();
        }

        if (scoresCPU.Count > 0)
        {
            scoresCPU.Clear();
            textsCPU.Clear();
            totalsCPU.Clear();
        }
		
		if (!vsCPU)
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		} else if (vsCPU)
		{
			doublesP1 = doubles;
			doublesP2 = doubles;
		}
		X01Stats.legsPlayed = 0;
		X01Stats.over100 = 0;
		X01Stats.over140 = 0;
		X01Stats.oneEighties = 0;
		X01Stats.bestLeg = 0;
		X01Stats.worstLeg = 0;
		X01Stats.highestCheckout = 0;
		X01Stats.legScoring.Clear();
		X01Stats.liveScoresTotal = 0;
		X01Stats.liveAverage = 0;
		X01Stats.matchAverage = 0;
		X01Stats.rounds = 0;
        dartsThrown = 0;
    }

	/// <summary>
	/// Commits the typed or CPU-built turn for the side on throw. Each path that stores a turn
	/// returns, so the loop over scoreDisplay only matters when a pass changes nothing but a field,
	/// giving the next pass a new value to use. Example with two players: player one has 40 left
	/// and types 60, so the first pass sets the field to "0" and the second pass commits a 0 turn.
	/// </summary>
	public void changePlayer ()
	{
        for (int x = 0; x < scoreDisplay.Length; x++) {
            if (!vsCPU) {
                if (playerOne) {

                    if(int.Parse(input.GetComponent<InputField>().text) <= 180 
                    && !gameOver && int.Parse(input.GetComponent<InputField>().text) <= currentScore )
                    {
                        roundScore = int.Parse(input.GetComponent<InputField>().text);
                        addScore();
                        addTotal();

                        // Only a turn that leaves points marks the CPU scorer ready and passes the
                        // throw; at 0 player one keeps the turn while the game-shot screen is up.
                        if (currentScore > 0)
                        {
                            cpuScoring.score.ready = true;
                            change = true;
                        }
                        return;

                    } else if (int.Parse(input.GetComponent<InputField>().text) > currentScore)
                    {
                        input.GetComponent<InputField>().text = "0";
                    }
                
                } else if (!playerOne && int.Parse(input.GetComponent<InputField>().text) <= currentScoreCPU 
                && !gameOver && int.Parse(input.GetComponent<InputField>().text) <= 180 ) {
                    roundScore = int.Parse(input.GetComponent<InputField>().text);
                    addScore();
                    addTotal();
                    if (currentScoreCPU > 0)
                    {
                        change = true;
                    }
                    return;
                }
            
            } else if (vsCPU)
            {
                if (playerOne)
                {
                    if (int.Parse(input.GetComponent<InputField>().text) <= 180 && 
                    !gameOver && int.Parse(input.GetComponent<InputField>().text) <= currentScore)
                    {
                        roundScore = int.Parse(input.GetComponent<InputField>().text);
                        addScore();
                        addTotal();
                        
                        if (currentScore > 0)
                        {
                            cpuScoring.score.ready = true;
                            change = true;
                        }
                        
                        return;
                    }else if (gameOver)
                    {
                        // After the match, blank dart fields count as 0 and the three fields are
                        // summed into the turn.
                        for (int y = 0; y < scoreDisplay.Length; y++)
                        {
                            if (scoreDisplay[y].GetComponent<InputField>().text == string.Empty)
                            {
                                scoreDisplay[y].GetComponent<InputField>().text = "0";
                            }
                        }

                        roundScore = int.Parse(scoreDisplay[0].GetComponent<InputField>().text) +
                        int.Parse(scoreDisplay[1].GetComponent<InputField>().text) + 
                        int.Parse(scoreDisplay[2].GetComponent<InputField>().text);
                        addScore();
                        addTotal();
						individualCPU.Clear();
                        return;
                    }
                } else if (!playerOne) {
                    // Against the CPU, each call fills the first empty dart field from the CPU
                    // scorer's current multiplier and base score and returns, so a full turn takes
                    // one call per dart. A dart worth more than the CPU has left is shown as 0 and
                    // zeroed in individualCPU.
                    for (int i = 0; i < individualCPU.Count;i++) {
                        if (scoreDisplay[i].GetComponent<InputField>().text == string.Empty && individualCPU[i] <= 60
                        && !gameOver)
                        {
                            if (individualCPU[i] > currentScoreCPU)
                            {
                                scoreDisplay[i].GetComponent<InputField>().text = "0";
                                individualCPU[i] = 0;
                            } else if (individualCPU[i] <= currentScoreCPU)
                            {
                                scoreDisplay[i].GetComponent<InputField>().text = cpuScoring.score.multiplier[cpuScoring.score.index] 
                                + " " + cpuScoring.score.baseScore;
                            }

                            inputs[0] = string.Empty;
                            inputs[1] = string.Empty;
                            inputs[2] = string.Empty;
							
                            return;
                        } else if (scoreDisplay[scoreDisplay.Length-1].GetComponent<InputField>().text != string.Empty && !gameOver
                        || cpuScoring.score.bust)
                        {
                            if (currentScoreCPU != 1 && currentScoreCPU > 0) {

                                addScore();
                                addTotal();
                                change = true;
								individualCPU.Clear();
                                return;   

                            } else if (currentScoreCPU == 1 && !gameOver) {
                                // With exactly 1 left, roundScore is zeroed and the three dart
                                // values are added back, so 1 left after darts of 20, 5 and 0
                                // returns to 26.
                                roundScore = 0;
                                currentScoreCPU = currentScoreCPU + individualCPU[0] + individualCPU[1] + individualCPU[2];
                                addScore();
                                addTotal();
                                change = true;
								individualCPU.Clear();
                                return;
                            }

                            // Reached only when neither branch above returned.
                            cpuScoring.score.bust = false;
                        }

                        if (gameOver)
                        {
                            for (int y = 0; y < scoreDisplay.Length ;y++)
                            {
                                if (scoreDisplay[y].GetComponent<InputField>().text == string.Empty)
                                {
                                    scoreDisplay[y].GetComponent<InputField>().text = "0";
                                }
                            }

                            roundScore = int.Parse(scoreDisplay[0].GetComponent<InputField>().text) +
                            int.Parse(scoreDisplay[1].GetComponent<InputField>().text) + 
                            int.Parse(scoreDisplay[2].GetComponent<InputField>().text);
                            addScore();
                            addTotal();
							individualCPU.Clear();
                            return;
                        }

                    }
                }
            }
        }
	}

	/// <summary>
	/// Chooses play against the CPU and allows the next match to be saved.
	/// </summary>
	public void singlePlayer()
	{
		vsCPU = true;
        readyToSave = true;
	}

	/// <summary>
	/// Chooses two human players and allows the next match to be saved.
	/// </summary>
	public void twoPlayer()
	{
		vsCPU = false;
        readyToSave = true;
	}

	/// <summary>
	/// Sets up a new match: stops a pending endGame, clears everything through ResetScore, gives
	/// player one the throw and writes the leg target text.
	/// </summary>
	public void startGame()
	{
		// An end of the last match still pending would end this one.
		if (gameEnd != null)
		{
			StopCoroutine(gameEnd);
		}
		gameEnd = null;
		ResetScore ();
		currentScore = startingTotal;
		currentScoreCPU = startingTotal;
		individualCPU.Clear ();

		if (individualCPU.Count > 0)
		{
			individualCPU.Clear();
		}
		playerOne = true;
		cpuScoring.score.individualScores.Clear ();
		cpuScoring.score.endGame = true;
		legsWon = 0;
		legsWonCPU = 0;
		legDisplayPOne.text = legsWon.ToString();
		legDisplayPTwo.text = legsWonCPU.ToString();
		cpuScoring.score.noOfDart = 0;
		// Clearing gameOver, with gameEnd already null, lets the end of this match start endGame
		// again.
		gameOver = false;
		// Singular wording only when one leg is needed.
		if (legs == 1)
		{
			legCount.text = "First to " + legs + " leg";
		} else
		{
			legCount.text = "First to " + legs + " legs";
		}
	}

	/// <summary>
	/// Clears player one's doubles prompt; FixedUpdate then brings the game back once both
	/// remaining scores are above 1.
	/// </summary>
	public void playerOneDouble()
	{
		doublesP1 = false;
	}

	/// <summary>
	/// Commits a 0 turn for player one straight away; doublesP1 stays set, so the prompt returns on
	/// player one's next turn.
	/// </summary>
	public void playerOneDoubleFail()
	{
        input.GetComponent<InputField>().text = "0";
		changePlayer();
	}

	/// <summary>
	/// Also turns the game panel on directly, unlike playerOneDouble.
	/// </summary>
	public void playerTwoDouble()
	{
		doublesP2 = false;
        game.SetActive(true);
	}

	public void playerTwoDoubleFail()
	{
        input.GetComponent<InputField>().text = "0";
		changePlayer();
	}

	/// <summary>
	/// Restarts the current leg without touching legs won, score lists or statistics.
	/// </summary>
	public void restarting()
	{
		for (int x = 0; x < scoreDisplay.Length; x++)
		{
			scoreDisplay[x].GetComponent<InputField>().text = string.Empty;
		}
		currentScore = startingTotal;
		currentScoreCPU = startingTotal;
		gameOver = false;
        playerOne = true;
	}

	/// <summary>
	/// Copies the knockout result into this component, sets the player count from the current
	/// round's names and flags the knockout to advance.
	/// </summary>
	public void playerStillIn()
	{
		playerIn = Tournament.knockout.playerIn;
		playerGoThrough = Tournament.knockout.playerGoThrough;
		Tournament.knockout.roundPlayerAmount = Tournament.knockout.round[Tournament.knockout.roundIndex].roundNames.Count;
		Tournament.knockout.advance = true;
	}
	/// <summary>
	/// statsShow keeps FixedUpdate from re-showing the game on player one's turn.
	/// </summary>
	public void showTheStats()
	{
		statsShow = true;
	} public void hideTheStats()
	{
		statsShow = false;
	}


	/// <summary>
	/// Shows the leg result. Up to the first wait it runs inside newLeg, counting the leg, filling
	/// the result texts and raising matchesPlayed when readyToShowAd holds. Two seconds later it
	/// updates the legs-won texts; four seconds after that it hides the panel and, unless endGame
	/// has cleared readyForNewLeg, lays out the next leg through showScore.
	/// </summary>
	IEnumerator LegEnd()
	{
		AudioManager.singleton.sound[2].clip[0].Play();
		legOver = true;
		X01Stats.legsPlayed++;
		GameOverPanel.SetActive (false);
		playerOneName [1].text = playerOneName [0].text;
		playerTwoName [1].text = playerTwoName [0].text;
		gameOverScreen.SetActive (true);
		game.SetActive (false);
		// The dart count comes from dartsThrown when player one finished and from the CPU scorer
		// when the second side did.
		if (currentScore == 0)
		{
			legDarts.text = dartsThrown + " Dart Leg";
		} else if (currentScoreCPU == 0)
		{
			legDarts.text = cpuScoring.score.darts + " Dart Leg";
		}

		if (readyToShowAd)
		{
			AppManager.dataControl.matchesPlayed++;
			readyToShowAd = false;
		}
		legOverPanel.SetActive (true);
		yield return new WaitForSeconds (2.0f);
		legDisplayPOne.text = string.Empty + legsWon;
		legDisplayPTwo.text = string.Empty + legsWonCPU;
		yield return new WaitForSeconds (4.0f);
		legOverPanel.SetActive (false);
		if (readyForNewLeg)
		{
			showScore ();
		}
	}

	/// <summary>
	/// Ends the match after LegEnd has shown the last leg. The plain, career and tournament blocks
	/// are separate ifs, so career play that is also tournament play runs both of those. Each block
	/// clears readyForNewLeg first and stops LegEnd after a 5.25-second wait, which falls before
	/// LegEnd's own six-second end.
	/// </summary>
	IEnumerator endGame()
	{
		if (!tournamentMode && !careerMode)
		{
			readyForNewLeg = false;
			yield return new WaitForSeconds (5.25f);
			StopCoroutine(legEnd);
			game.SetActive (false);
			legOverPanel.SetActive (false);
			cpuScoring.score.ready = false;
			gameOverScreen.SetActive (true);
			GameOverPanel.SetActive (true);
			game.SetActive (false);

			// Save runs only while readyToSave holds, so a match is written once.
			if (readyToSave)
			{
				Save();
			}
			// The winner text uses the names cached by FixedUpdate.
			if (legsWon >= legs)
			{
				gameOverText1[0].text = "Match Over!";
				gameOverText2[0].text = player1 + " Wins!";
				socialMedia.share.playerWin = true;

			} else if (legsWonCPU == legs)
			{
				gameOverText1[0].text = "Match Over!";
				gameOverText2[0].text = player2 + " Wins!";
				socialMedia.share.playerWin = false;
			}

            totalDarts = 0;
			X01Stats.threeDartLegs.Clear();
		}

		if (careerMode)
		{
			readyForNewLeg = false;
			yield return new WaitForSeconds (5.25f);
			StopCoroutine(legEnd);
			game.SetActive (false);
			legOverPanel.SetActive (false);
			cpuScoring.score.ready = false;
			// A career win shows the trophy and waits 6.5 seconds more before the result.
			if (legsWon == legs)
			{
				trophyDisplay();
				yield return new WaitForSeconds (6.5f);
			}
			gameOverScreen.SetActive (true);
			careerGameOver.SetActive (true);

			if (legsWon == legs)
			{
				// trophyDisplay has just marked the current country, so this checks whether the
				// last country at this difficulty is now complete; if so and difficultyIndex is
				// below 3, the text names the next level from socialMedia.share.difficulty.
				if (AppManager.dataControl.careerStats.completedRounds[difficultyIndex].completedCountries[AppManager.dataControl.careerStats.completedRounds[difficultyIndex].completedCountries.Count - 1] == false)
				{
					gameOverText1[2].text = "Champion!";
					gameOverText2[2].text = player1 + " Wins!";
					socialMedia.share.playerWin = true;
				} else if (AppManager.dataControl.careerStats.completedRounds[difficultyIndex].completedCountries[AppManager.dataControl.careerStats.completedRounds[difficultyIndex].completedCountries.Count - 1] == true && difficultyIndex < 3)
				{
					gameOverText1[2].text = "Champion!";
					gameOverText2[2].text = player1 + " Wins!\nNow Go Try " + socialMedia.share.difficulty[difficultyIndex+1] + " level";
					socialMedia.share.playerWin = true;
				}

			} else if (legsWonCPU == legs)
			{
				gameOverText1[2].text = "Champion!";
				gameOverText2[2].text = opponent + " Wins!";
				socialMedia.share.playerWin = false;
			}

			X01Stats.threeDartLegs.Clear();
		}

		if (tournamentMode) 
		{
			readyForNewLeg = false;

			// The knockout result is written before the wait, so Tournament.knockout sees it at
			// once; playerGoThrough is 0 for a win and 1 for a loss.
			if (legsWon == legs)
			{
				playerGoThrough = 0;
				playerIn = true;
				Tournament.knockout.playerIn = playerIn;
				socialMedia.share.playerWin = true;
			} else if (legsWonCPU == legs)
			{
				playerGoThrough = 1;
				playerIn = false;
				Tournament.knockout.playerIn = playerIn;
				socialMedia.share.playerWin = false;
			}
			yield return new WaitForSeconds (5.25f);
			StopCoroutine(legEnd);
			game.SetActive (false);
			legOverPanel.SetActive (false);
			cpuScoring.score.ready = false;
			gameOverScreen.SetActive (true);
			tournamentGameOver.SetActive (true);

			if (legsWon == legs)
			{
				gameOverText1[1].text = "Match Over!";
				gameOverText2[1].text = player1 + " Wins!";

			} else if (legsWonCPU == legs)
			{
				gameOverText1[1].text = "Match Over!";
				gameOverText2[1].text = opponent + " Wins!";
			}

			X01Stats.threeDartLegs.Clear();
		}

	}
}
