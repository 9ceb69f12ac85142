/*
 * Controls one of three numbered buttons, chosen by the button string. Every frame it reads the
 * last entry of test.scoreLog.scores as an integer and enables or disables the button from it, so
 * that list must be non-empty and hold numeric strings, or the index or int.Parse throws. Pressing
 * lowers dartsThrown and X01Stats.rounds by two, one or zero, then ends the game when legsWon
 * equals legs − 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class gameShot : MonoBehaviour
{
    public string button;

    void Update()
    {
        // Button "1" is disabled for any value above 50 and for each listed value, and enabled
        // otherwise.
        if(button == "1")
        {
            if(int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count -1]) > 50 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 21 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 23 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 29 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 31 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 35 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 37 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 41 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 43 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 44 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 46 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 47 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 49 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 52 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 53 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 55 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 56 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 58 ||
               int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) == 59)
            {
                GetComponent<Button>().interactable = false;
            }
            else
            {
                GetComponent<Button>().interactable = true;
            }
        }

        if(button == "2")
        {
            // Button "2" stays usable only while the value is 120 or less.
            if(int.Parse(test.scoreLog.scores[test.scoreLog.scores.Count - 1]) > 120)
            {
                GetComponent<Button>().interactable = false;
            }
            else
            {
                GetComponent<Button>().interactable = true;
            }
        }

    }

    public void Pressed()
    {
        if(button == "1")
        {
            // Button "1" takes two off both counts, e.g. 9 darts thrown becomes 7.
            test.scoreLog.dartsThrown = test.scoreLog.dartsThrown - 2;
            test.scoreLog.X01Stats.rounds = test.scoreLog.X01Stats.rounds - 2;
        }

        if(button == "2")
        {
            test.scoreLog.dartsThrown = test.scoreLog.dartsThrown - 1;
            test.scoreLog.X01Stats.rounds = test.scoreLog.X01Stats.rounds - 1;
        }

        if(button == "3")
        {
            // Button "3" leaves both counts as they are.
            test.scoreLog.dartsThrown = test.scoreLog.dartsThrown;
            test.scoreLog.X01Stats.rounds = test.scoreLog.X01Stats.rounds;
        }

        // The game ends only when legsWon, as it stands before anything here changes it, is one
        // short of legs.
        if (test.scoreLog.legsWon == test.scoreLog.legs - 1)
        {
            test.scoreLog.gameOver = true;
        }
    }
}
