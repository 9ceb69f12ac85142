/*
 * Fills a UI Text with a score value when the object wakes, chosen by its flags. In two-player
 * mode, a scores or totals label shows the figure picked by test.scoreLog.playerOne: the human
 * list when set, the CPU one when clear. Against the CPU, a label changes only when playerOne
 * matches its playerScore flag. Labels flagged random or initial skip all of that, and initial
 * ones are rewritten each frame in Update instead.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class label : MonoBehaviour
{
    public bool scores, totals, dartsThrown, initial, playerScore;
    public bool random;
    public bool targetPractice;

    void Awake()
    {
        //Prevent labels from changing while transitioning.
        if (!random && !initial)
        {
            // The last entry of the matching score list is shown, so that list must be non-empty.
            if (scores)
            {
                if (!test.scoreLog.vsCPU)
                {
                    if (test.scoreLog.playerOne)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.scores[test.scoreLog.scores.Count - 1];
                    }

                    else if (!test.scoreLog.playerOne)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.scoresCPU[test.scoreLog.scoresCPU.Count - 1];
                    }
                }

                else if (test.scoreLog.vsCPU)
                {
                    // With playerScore set, the label shows scores while playerOne is set; without
                    // it, it shows scoresCPU while playerOne is clear. In other cases the text
                    // keeps its value.
                    if(test.scoreLog.playerOne && playerScore)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.scores[test.scoreLog.scores.Count - 1];
                    }
                    if(!test.scoreLog.playerOne && !playerScore)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.scoresCPU[test.scoreLog.scoresCPU.Count - 1];
                    }
                }
            }

            if (totals)
            {
                if (!test.scoreLog.vsCPU)
                {
                    if (test.scoreLog.playerOne)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.currentScore;
                    }

                    else if (!test.scoreLog.playerOne)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.currentScoreCPU;
                    }
                }
                else if (test.scoreLog.vsCPU)
                {
                    if(test.scoreLog.playerOne && playerScore)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.currentScore;
                    }
                    if (!test.scoreLog.playerOne && !playerScore)
                    {
                        GetComponent<Text>().text = "" + test.scoreLog.currentScoreCPU;
                    }
                }
            }

            if (dartsThrown)
            {
                GetComponent<Text>().text = test.scoreLog.dartsThrown.ToString();
            }
        }        

        // Target-practice labels are set even when random or initial is set, showing the last row
        // of the current rowList entry.
        if(targetPractice)
        {
            GetComponent<Text>().text = target.practice.rowList[target.practice.index].rows[target.practice.rowList[target.practice.index].rows.Count - 1];
        }
    }

    void Update()
    {
        // Initial labels are rewritten every frame: scores to "0" and totals to the starting
        // total.
        if(initial)
        {
            if(scores)
            {
                GetComponent<Text>().text = "0";
            }
            if(totals)
            {
                GetComponent<Text>().text = "" + (test.scoreLog.startingTotal);
            }
        }
    }
}
