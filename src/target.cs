/*
 * Runs a target-practice session over five rows of targets. Segment buttons fill segmentNo, and a
 * mode button sets the single, doubles or triple flag and ready, then copies roundsIndex into
 * rounds. Each throwing call charges three darts to the current target, adds the newest rowList
 * entry to its hits, places a score box and moves index to the next row in turn. Update recomputes
 * accuracy every frame and ends the game once the last target has had rounds*3 darts. reset clears
 * the selection too, while resetButtonPress keeps it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

public class target : MonoBehaviour
{
    public static target practice;
    public GameObject game;
    public GameObject gameOverScreen;
    public GameObject dartboardMask;
    public GameObject[] modes;
    public Text segmentToHit;
    public Text totalScore;
    public Text noOfRounds;
    public Text[] totalAccuracy;
    public Text[] targetScores;
    public Text[] targetsEnd;
    public Text[] hitsEnd;
    public Text[] thrownEnd;
    public Text[] accuracyEnd;
    public GameObject scoreAdded;
    public GameObject score;
    public GameObject[] scoreRows;
    public GameObject numberRow;

    public List<RowList> rowList = new List<RowList>(); 

    [Serializable]
    public class RowList
    {
        public List<string> rows;
    }

    public int index;

    public int rounds;
    public int roundsIndex;

    public int segmentIndex;
    public int maxThrown;

    public GameObject totalDarts;
    public GameObject thrown;

    public bool single;
    public bool doubles;
    public bool triple;

    public bool ready;
    public bool resetting;

    public Button[] segmentButtons;    
    public Button bull;
    public Button outerBull;


    public bool gameStarted;
    public bool gameOver;   

    public List<float> accuracy;
    public float total;
    public List<float> hit;
    public List<float> noOfThrown;

    // Values for the size and position of the score rows so that once the first row has filled up the rows are widened and moved to fit more score boxes. 
    public float sizeIncrease;
    public Vector2 origSize;
    public Vector2 currentSize;
    public Vector2 origPos;
    public Vector2 currentPos;

    public List<string> segmentNo;

    public List<GameObject> scores;

    private Animator anim;

    

    void Awake()
    {
        practice = this;
        // Starts at 5, and roundsNumber moves it between 5 and 10.
        roundsIndex = 5;

        anim = GetComponent<Animator>();

        // The first row's size and position are kept so both resets can restore every row and
        // numberRow; currentSize and currentPos hold the widening that throwing builds up.
        origSize = scoreRows[0].GetComponent<RectTransform>().sizeDelta;
        origPos = scoreRows[0].GetComponent<RectTransform>().anchoredPosition;
        currentSize.x = origSize.x;
        currentSize.y = origSize.y;
        currentPos.x = origPos.x;
        currentPos.y = origPos.y;
        
    }

    void Update()
    {
        // Each throwing call counts three darts, so 5 rounds gives 15 darts per target.
        maxThrown = rounds * 3; // For the final game over screen, max thrown is used.

        noOfRounds.text = roundsIndex.ToString();

        // index is the row that takes the next throw, so this shows the segment to aim at now.
        segmentToHit.text = segmentNo[index];

        for (int x = 0; x < accuracy.Count; x++)
        {
            // Hits over darts as a percentage, shown to one decimal; 2 hits from 3 darts gives
            // 66.7, and a target with no darts shows 0.
            accuracy[x] = noOfThrown[x] > 0 ? hit[x] / noOfThrown[x] * 100 : 0;
            totalAccuracy[x].text = accuracy[x].ToString("f1");

            targetScores[x].text = segmentNo[x];
        }

        // Disable the mode buttons until five numbers have been selected for the dartboard.
        for (int x = 0; x < modes.Length; x++)
        {
            // segmentIndex is kept by segment.Pressed, so a mode can only be picked with exactly
            // five segments selected.
            if (segmentIndex != 5)
            {
                modes[x].GetComponent<Button>().interactable = false;
            }

            else if (segmentIndex == 5)
            {
                modes[x].GetComponent<Button>().interactable = true;
            }
        }

        // Check for the end of the game.
        if (noOfThrown[targetScores.Length-1] >= maxThrown && ready)
        {
            // This check repeats every frame while the last target's count has reached maxThrown
            // and ready is true, so gameOver is set one second after that point.
            StartCoroutine(ending());
        }

        // Display the final screen and game over.
        if (gameOver)
        {
            if (ready)
            {
                // Save clears ready, so the score log is written once per game and later frames
                // only refresh the end screen.
                Save();
            }            

            gameOverScreen.SetActive(true);
            game.SetActive(false);

            for (int x = 0; x < targetScores.Length; x++)
            {
                targetsEnd[x].text = targetScores[x].text;
                hitsEnd[x].text = hit[x].ToString();
                thrownEnd[x].text = noOfThrown[x].ToString();
                accuracyEnd[x].text = accuracy[x].ToString("f1");
            }
        }
        
        // Check the animation and enable or disable the buttons that should be available to the player.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("ZoomIdle"))
        {
            // The bull buttons can only be pressed while the board is zoomed in.
            outerBull.interactable = true;
            bull.interactable = true;
        }

        if (anim.GetCurrentAnimatorStateInfo(0).IsName("ZoomOutIdle"))
        {
            outerBull.interactable = false;
            bull.interactable = false;
        }
    }

    // Save function for the end screen to save to the user score log.
    void Save()
    {

        // Whichever mode flag is set, the first branch that runs clears ready, so dataControl.Save
        // is called at most once.
        if (single && ready)
        {
            AppManager.dataControl.Save();
            ready = false;
        }

        if (doubles && ready)
        {
            AppManager.dataControl.Save();
            ready = false;
        }

        if (triple && ready)
        {
            AppManager.dataControl.Save();
            ready = false;
        }
    }

    public void startGame()
    {
        gameStarted = true;
        // rounds is fixed here, so pressing the rounds button during a game only changes the
        // displayed roundsIndex, not maxThrown.
        rounds = roundsIndex;
    }

    public void throwing()
    {
        // The count is raised before the width check, so the check sees this throw.
        noOfThrown[index] += 3;

        // Change the height and position of the score rows when the scores have gone off the right of the screen.
        if (noOfThrown[0] > 9 && index == 0 && noOfThrown[0] <= 30)
        {
            // Runs only while target 0's count is 12 to 30, which is its 4th to 10th throw. The
            // current size is applied before it grows, so the 12-dart pass leaves the rows
            // unchanged and widening shows from the 15-dart pass.
            for (int x = 0; x < scoreRows.Length; x++)
            {
                scoreRows[x].GetComponent<RectTransform>().sizeDelta = new Vector2(currentSize.x, currentSize.y);
                scoreRows[x].GetComponent<RectTransform>().anchoredPosition = new Vector3(currentPos.x, currentPos.y, 0);
                numberRow.GetComponent<RectTransform>().anchoredPosition = new Vector3(currentPos.x, currentPos.y, 0);
                numberRow.GetComponent<RectTransform>().sizeDelta = new Vector2(currentSize.x, currentSize.y);
            }

            currentSize.x += sizeIncrease;
            currentPos.x -= sizeIncrease;
        }

        // The entry for this throw must already be the last item in rowList[index].rows; a last
        // entry of "2" adds 2 hits, and an empty list or non-numeric entry throws.
        hit[index] = hit[index] + int.Parse(rowList[index].rows[rowList[index].rows.Count - 1]);        

        scoreAdded = Instantiate(score);
        // Score boxes are kept in throw order so undoScore can destroy the newest one.
        scores.Add(scoreAdded);
        scoreAdded.transform.SetParent(scoreRows[index].transform, false);
        index += 1;

        // Wrapping to 0 makes the throws cycle through the rows, one target per throw.
        if (index > scoreRows.Length - 1)
        {
            index = 0;
        }
    }

    // Set the bool to animate in the correct transition on the button press.
    public void zoom()
    {
        // Only the two idle states flip the Zoom bool, so a press during a transition does
        // nothing.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("ZoomOutIdle"))
        {
            anim.SetBool("Zoom", true);
        }

        if (anim.GetCurrentAnimatorStateInfo(0).IsName("ZoomIdle"))
        {
            anim.SetBool("Zoom", false);
        }

    }
    // Mode selection.
    public void singlesMode()
    {
        single = true;
        doubles = false;
        triple = false;
        ready = true;
        startGame();
    }

    public void doublesMode()
    {
        single = false;
        doubles = true;
        triple = false;
        ready = true;
        startGame();
    }

    public void triplesMode()
    {
        single = false;
        doubles = false;
        triple = true;
        ready = true;
        startGame();
    }

    public void roundsNumber()
    {
        roundsIndex += 5;
        if (roundsIndex > 10)
        {
            roundsIndex = 5;
        }
    }

    public void undoScore() // Undo score function to remove the last added score in the rows.
    {
        // Steps back to the row that took the last throw, wrapping from the first row to the fifth
        // (4).
        index -= 1;
        if (index < 0)
        {
            index = 4;
        }

        // Removes exactly what throwing added, using the same last entry before it is deleted; the
        // row widening done in throwing is not reversed here.
        hit[index] = hit[index] - int.Parse(rowList[index].rows[rowList[index].rows.Count - 1]);
        rowList[index].rows.RemoveAt(rowList[index].rows.Count - 1);
        Destroy(scores[scores.Count - 1]);
        scores.RemoveAt(scores.Count - 1);
        noOfThrown[index] -= 3;        
    }

    public void reset()
    {
        // Clears everything, including the five selected segments, so a new selection and mode are
        // needed. StopAllCoroutines also cancels a pending ending.
        gameStarted = false;
        gameOver = false;
        resetting = true;
        StopAllCoroutines();

        currentSize.x = origSize.x;
        currentPos.x = origPos.x;
        for (int x = 0; x < rowList.Count; x++)
        {
            rowList[x].rows.Clear();
            accuracy[x] = 0;
            hit[x] = 0;
            noOfThrown[x] = 0;
            segmentNo[x] = string.Empty;
        }

        
        // Destroys the score boxes; the list itself is cleared below, once the loop has finished.
        for (int x = 0; x < scores.Count; x++)
        {
            Destroy(scores[x]);
        }

        for (int x = 0; x < scoreRows.Length; x++)
        {
            scoreRows[x].GetComponent<RectTransform>().sizeDelta = new Vector2(origSize.x, origSize.y);
            scoreRows[x].GetComponent<RectTransform>().anchoredPosition = new Vector3(origPos.x, origPos.y, 0);
            numberRow.GetComponent<RectTransform>().anchoredPosition = new Vector3(origPos.x, origPos.y, 0);
            numberRow.GetComponent<RectTransform>().sizeDelta = new Vector2(origSize.x, origSize.y);
        }

        for (int x = 0; x < segmentButtons.Length; x++)
        {
            // With segmentNo emptied and segmentIndex back to 0, the buttons are turned off so the
            // next press of each adds it again.
            segmentButtons[x].GetComponent<segment>().on = false;
        }

        bull.GetComponent<segment>().on = false;
        outerBull.GetComponent<segment>().on = false;

        scores.Clear();
        index = 0;        
        segmentIndex = 0;
    }

    /// <summary>
    /// Does the same as reset but leaves segmentNo and the segment buttons' on state untouched.
    /// </summary>
    public void resetButtonPress()
    {
        gameStarted = false;
        gameOver = false;
        resetting = true;
        StopAllCoroutines();

        currentSize.x = origSize.x;
        currentPos.x = origPos.x;
        for (int x = 0; x < rowList.Count; x++)
        {
            rowList[x].rows.Clear();
            accuracy[x] = 0;
            hit[x] = 0;
            noOfThrown[x] = 0;
        }


        for (int x = 0; x < scores.Count; x++)
        {
            Destroy(scores[x]);
        }

        for (int x = 0; x < scoreRows.Length; x++)
        {
            scoreRows[x].GetComponent<RectTransform>().sizeDelta = new Vector2(origSize.x, origSize.y);
            scoreRows[x].GetComponent<RectTransform>().anchoredPosition = new Vector3(origPos.x, origPos.y, 0);
            numberRow.GetComponent<RectTransform>().anchoredPosition = new Vector3(origPos.x, origPos.y, 0);
            numberRow.GetComponent<RectTransform>().sizeDelta = new Vector2(origSize.x, origSize.y);
        }


        scores.Clear();
        index = 0;        
        segmentIndex = 0;
    }

    /// <summary>
    /// Waits one second before setting gameOver, so the last throw shows before the end screen;
    /// either reset cancels it.
    /// </summary>
    IEnumerator ending()
    {
        yield return new WaitForSeconds(1);
        gameOver = true;        
    }
}
