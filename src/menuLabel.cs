/*
 * Backs a game-setup panel. Button handlers step through starting totals, leg count, difficulty
 * and doubles, each wrapping back to its first value. Update redraws the labels every frame and
 * enables the stats button only when saved X01 stats exist. StartGame copies the choices into
 * test.scoreLog and cpuScoring.score and then starts the game.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class menuLabel : MonoBehaviour
{

    public Text gameType, legs, difficultyText, doubles;
    public int index, difficultyIndex, noOfLegs, maxLegs, doublesIndex;
    public bool doublesInOut;
    public Button statsButton;
    public List<GameObject> panelOptions;
    public List<Text> fonts;
    public List<int> totals;
    public List<string> difficulties, yesNo;

    void Awake()
    {
        // Legs run from 1 to maxLegs; with maxLegs 5, LegIncrease takes 5 back to 1.
        noOfLegs = 1;
    }

    void Update()
    {
        gameType.text = totals[index].ToString();
        legs.text = noOfLegs.ToString();
        difficultyText.text = difficulties[difficultyIndex];
        doubles.text = yesNo[doublesIndex];
        // doublesIndex 0 means off and 1 means on; any other value leaves doublesInOut unchanged.
        if (doublesIndex == 0)
        {
            doublesInOut = false;
        }
        else if (doublesIndex == 1)
        {
            doublesInOut = true;
        }
        if (AppManager.dataControl.XZeroOneStats.dateSaved.Count == 0)
        {
            statsButton.interactable = false;
        }
        else
        {
            statsButton.interactable = true;
        }
    }

    public void changeGameType()
    {
        index++;
        if (index >= totals.Count)
        {
            index = 0;
        }
        else if (index < 0)
        {
            index = totals.Count - 1;
        }
    }

    public void LegIncrease()
    {
        noOfLegs++;
        if (noOfLegs > maxLegs)
        {
            noOfLegs = 1;
        }
    }

    public void difficultyChange()
    {
        difficultyIndex++;
        if (difficultyIndex >= difficulties.Count)
        {
            difficultyIndex = 0;
        }
    }

    public void doublesIn()
    {
        doublesIndex++;
        if (doublesIndex >= yesNo.Count)
        {
            doublesIndex = 0;
        }
    }

    public void StartGame()
    {
        test.scoreLog.legs = noOfLegs;
        // Exactly one difficulty flag ends true: all others are cleared, then the chosen one is
        // set. difficultyIndex must lie within the array.
        for (int a = 0; a < cpuScoring.score.difficulty.Length; a++)
        {
            if (a != difficultyIndex)
            {
                cpuScoring.score.difficulty[a] = false;
            }
        }
        cpuScoring.score.difficulty[difficultyIndex] = true;
        test.scoreLog.tournamentMode = false;
        test.scoreLog.careerMode = false;
        test.scoreLog.doubles = doublesInOut;
        test.scoreLog.startingTotal = totals[index];
        // startGame runs only after every setting is copied, followed by restarting.
        test.scoreLog.startGame();
        test.scoreLog.restarting();
    }
}
