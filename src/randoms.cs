using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Checkout trainer: a random target from 2 to 169 is counted down by round scores until it reaches
/// exactly zero.
/// </summary>
public class randoms : MonoBehaviour
{
    public static randoms mode;

    public GameObject input;
    public GameObject enter;
    public GameObject cancel;
    public GameObject gameOverScreen;
    public GameObject game;

    public Text targetText;
    public Text message1;
    public Text message2;

    public Text hint;

    public string[] inputs;

    /// <summary>
    /// Entry n is the suggestion for a remaining score of n + 2, so index is always score - 2;
    /// "None" marks scores with no three-dart double finish.
    /// </summary>
    public string[] checkout = { "D1", "1 D1", "D2", "1 D2", "D3", "3 D2", "D4", "1 D4", "D5", "3 D4", "D6", "5 D4", "D7", "7 D4", "D8", "9 D4", "D9", "3 D8", "D10", "5 D8", "D11", "7 D8", "D12", "9 D8", "D13", "7 D10", "D14", "9 D10", "D15", "7 D12", "D16", "17 D8", "D17", "11 D12", "D18", "5 D16", "D19", "7 D16", "D20", "9, D16", "10, D16", "11, D16", "12, D16", "13, D16", "14, D16", "15, D16", "16, D16", "17, D16", "18, D16", "19, D16", "20, D16", "13, D20", "14, D20", "15, D20", "16, D20", "17, D20", "18, D20", "19, D20", "20, D20", "T15, D8", "T10, D16", "T13, D12", "D16, D16", "T15, D10", "T10, D18", "T17, D8", "T16, D10", "T19, D6", "T18, D8", "T13, D16", "T20, D6", "T19, D8", "T14, D16", "T15, D15", "T20, D8", "T15, D16", "T14, D18", "T13, D20", "T16, D16", "T15, D18", "T14, D20", "T17, D16", "T20, D12", "T15, D20", "T18, D16", "T17, D18", "T16, D20", "T19, D16", "T18, D18", "T17, D20", "T20, D16", "T19, D18", "T18, D20", "T15, 18, D16", "T20, D18", "T19, D20", "T20, D19", "T19, 10, D16", "T20, D20", "T17 18, D16,", "T20, 10, D16", "T20, 11, D16", "T18, 18, D16", "T20, 13, D16", "T20, 14, D16", "T19, 18, D16", "T20, 16, D16", "T20, 17, D16", "T20, 18, D16", "T20, 19, D16", "T20, 20, D16", "T20, 13, D20", "T20, 14, D20", "T20, 15, D20", "T20, 16, D20", "T20, 17, D20", "T20, 18, D20", "T19, T10, D16", "T20, 20, D20", "T20, T15, D8", "T18, T20, D4", "T19, T16, D9", "T20, D16, D16", "B, T20, D20", "T19, T19, D6", "T19, T18, D8", "T18, T14, D16", "T19, T20, D6", "T20, T18, D8", "T20, T13, D16", "T20, T20, D6", "T20, T19, D8", "T20, T14, D16", "T20, T15, D15", "T20, T20, D8", "T17, T18, D16", "T20, T14, D18", "T20, T13, D20", "T20, T16, D16", "T20, T15, D18", "T20, T14, D20", "T20, T17, D16", "T20, T20, D12", "T20, T15, D20", "T20, T18, D16", "T20, T17, D18", "T20, T16, D20", "T20, T19, D16", "T20, T18, D18", "T20, T17, D20", "T20, T20, D16", "T20, T19, D18", "T20, T18, D20", "T20, T15, DB", "T20, T20, D18", "T20, T19, D20", "T20, T20, D19", "None", "T20, T20, D20", "T20, T17, DB", "None", "None", "T20, T18, DB", "None", "None", "T20, T19, DB", "None", "None", "T20, T20, DB" }; // Checkout suggestions for double finish.

    public List<string> scores;

    public int roundScore;
    public int thrownDarts;
    public int index;
    public int score;

    public bool gameOver;

    public bool readyToShowAds;

    void Awake()
    {
        mode = this;
        inputs[0] = string.Empty;
        inputs[1] = string.Empty;
        inputs[2] = string.Empty;
        input.GetComponent<InputField>().text = inputs[0] + inputs[1] + inputs[2];
        // Random.Range with int arguments excludes the upper bound, so targets run from 2 to 169
        // and 170 is never drawn.
        score = UnityEngine.Random.Range(2, 170);
        index = score - 2;
        // Only one redraw is made when the first pick has no checkout, so the second draw can
        // still land on a "None" entry.
        if (checkout[index] != "None")
        {
            targetText.text = score.ToString();
        }

        else if (checkout[index] == "None")
        {
            score = UnityEngine.Random.Range(2, 170);
            index = score - 2;
            targetText.text = score.ToString();
        }
        readyToShowAds = true;
    }

    void Update()
    {
        input.GetComponent<InputField>().text = inputs[0] + inputs[1] + inputs[2];

        // The hint is read before index is updated, so it shows the entry for the previous frame's
        // score for one frame.
        if (score >= 2) // Check the index of the score to match with the correct hint in the checkout list.
        {
            hint.text = checkout[index];
            index = score - 2;
            targetText.text = score.ToString();
        }
        
        // Scores 0 and 1 have no checkout entry; index 0 keeps later array reads in range.
        if (score < 2)  // For a score below two, set the index to zero and empty the hint text and still display the target score.
        {
            index = 0;
            hint.text = string.Empty;
            targetText.text = score.ToString();
        }

        // Check for when the game is over.
        if (score == 0)
        {
            gameOver = true;
        }

        else if (score > 0)
        {
            gameOver = false;
        }

        // For the game over scenes and display.
        if (gameOver)
        {
            if (score == 0)
            {
                message1.text = "Target Achieved!";
                message2.text = "Darts Thrown: " + thrownDarts.ToString();
            }

            // The flag makes the round counter go up once per finished game even though this block
            // runs every frame while gameOver holds.
            if (readyToShowAds)
            {
                AppManager.dataControl.finishingTouchRounds++;
                readyToShowAds = false;
            }

            game.SetActive(false);
            gameOverScreen.SetActive(true);
        }


        /* Disable button for round if there is no score, so as not to susbtract from the target score in the other function. */
        if (inputs[0] == string.Empty)
        {
            enter.GetComponent<Button>().interactable = false;
            cancel.GetComponent<Button>().interactable = false;
        }

        else if (inputs[0] != string.Empty)
        {
            enter.GetComponent<Button>().interactable = true;
            cancel.GetComponent<Button>().interactable = true;
        }

        // Make sure that the finish is exact and no scores above 180 are entered.
        if (input.GetComponent<InputField>().text != string.Empty)
        {
            // int.Parse throws on non-numeric text, so the field content must be digits only.
            if (int.Parse(input.GetComponent<InputField>().text) > 180 || int.Parse(input.GetComponent<InputField>().text) > score)
            {
                enter.GetComponent<Button>().interactable = false;
            }
        }

    }

    /// <summary>
    /// Subtracts the round stored by scoreEntered and clears the typed digits.
    /// </summary>
    public void AddScore()  // Functioin for the add button in darts so that the input score is subtracted from the target score.
    {
        score = score - roundScore;


        inputs[0] = string.Empty;
        inputs[1] = string.Empty;
        inputs[2] = string.Empty;

        // A remaining score of 1 cannot be finished on a double; that round is a bust and is
        // undone by ResetFromOne.
        if (score > 1)
        {
            roundScore = 0;
        }

        else if (score == 1)
        {
            enter.GetComponent<Button>().interactable = false;
            StartCoroutine(ResetFromOne());
        }               
    }

    /// <summary>
    /// roundScore keeps its previous value when the input is rejected, so AddScore would subtract
    /// that older value.
    /// </summary>
    public void scoreEntered()  // Save the selection and check for correct input before adding to score (dart throws are recorded even if the input is rejected).
    {
        if (int.Parse(input.GetComponent<InputField>().text) <= 180 && int.Parse(input.GetComponent<InputField>().text) <= score)
        {
            roundScore = int.Parse(input.GetComponent<InputField>().text);
        }
        // Each entered round counts as three darts, so a two-dart finish still adds 3.
        thrownDarts += 3;
    }

    /// <summary>
    /// The target shown before the redraw is replaced a few lines below by the new score.
    /// </summary>
    public void RestartGame()   // To re-start the game to a new random target.
    {
        targetText.text = score.ToString();
        score = UnityEngine.Random.Range(2, 170);
        index = score - 2;

        thrownDarts = 0;

        if (checkout[index] != "None")
        {
            targetText.text = score.ToString();
        }

        else if (checkout[index] == "None")
        {
            score = UnityEngine.Random.Range(2, 170);
            index = score - 2;
            targetText.text = score.ToString();
        }

        inputs[0] = string.Empty;
        inputs[1] = string.Empty;
        inputs[2] = string.Empty;

        readyToShowAds = true;
    }

    /// <summary>
    /// The half-second delay keeps the bust score of 1 visible before the round is added back.
    /// </summary>
    IEnumerator ResetFromOne()
    {
        yield return new WaitForSeconds(0.5f);
        score = score + roundScore;
        roundScore = 0;
        enter.GetComponent<Button>().interactable = true;
    }

}
