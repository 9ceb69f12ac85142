/*
 * Serves several kinds of on-screen dart buttons. The random, challenge, other and finishing flags
 * pick the mode, and number holds the button's value as text. Update sets interactable every frame
 * from shared state in test.scoreLog, target.practice or randoms.mode. The press handlers write
 * number into the matching inputs array, practice row, thrown-dart count or daily challenge
 * record. An inputs array is filled from the front, with an empty string marking a free slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class buttons : MonoBehaviour
{
    public bool random;
    public bool challenge;
    public bool other;
    public string number;
    public bool finishing;

    void Update()
    {
        // Plain score buttons against the computer are usable only on player one's turn; in a
        // two-player game on both turns.
        if (random == false && challenge == false && other == false)
        {
            if (test.scoreLog.playerOne == true || test.scoreLog.vsCPU == false)
            {
                GetComponent<Button>().interactable = true;
            }
            else if (test.scoreLog.playerOne == false)
            {
                GetComponent<Button>().interactable = false;
            }
        }
        if (other == true && finishing == false)
        {
            // Target-practice buttons stay enabled while the last noOfThrown entry is below
            // maxThrown. An empty list would make the index -1 and throw.
            if (target.practice.noOfThrown[target.practice.noOfThrown.Count - 1] < target.practice.maxThrown)
            {
                GetComponent<Button>().interactable = true;
            }
            else if(target.practice.noOfThrown[target.practice.noOfThrown.Count - 1] >= target.practice.maxThrown)
            {
                GetComponent<Button>().interactable = false;
            }
        }
        if(other == true && finishing == true)
        {
            // For the -2 button this condition holds exactly when roundScore is odd, which
            // disables it. It is re-enabled only for an even score of 40 or less, so 37 disables,
            // 32 enables and 50 leaves the state as it was.
            if (randoms.mode.roundScore > 40 && randoms.mode.roundScore % 2 == 1 && number == "-2" || randoms.mode.roundScore % 2 == 1 && number == "-2")
            {
                GetComponent<Button>().interactable = false;
            }
            else if(randoms.mode.roundScore <= 40 && randoms.mode.roundScore % 2 == 0 && number == "-2")
            {
                GetComponent<Button>().interactable = true;
            }

            // The -1 button is usable only while roundScore is at most 120.
            if (randoms.mode.roundScore > 120 && number == "-1")
            {
                GetComponent<Button>().interactable = false;
            }
            else if(randoms.mode.roundScore <= 120 && number == "-1")
            {
                GetComponent<Button>().interactable = true;
            }
        }
    }
    
        

	public void Pressed()
    {
        if (random == false && challenge == false)
        {
            // number goes into the first empty slot; if none is empty the press does nothing.
            for (int x = 0; x < test.scoreLog.inputs.Length; x++)
            {
                if (test.scoreLog.inputs[x] == "")
                {
                    test.scoreLog.inputs[x] = number;
                    // When the filled slots are contiguous, Cancel clears this same slot and plays
                    // the cancel sound. The value is then written back, so the net effect is the
                    // entry plus that sound.
                    Cancel();
                    test.scoreLog.inputs[x] = number;
                    return;
                }
            }
        }
        if (random == true && challenge == false)
        {
            for (int x = 0; x < randoms.mode.inputs.Length; x++)
            {
                if (randoms.mode.inputs[x] == "")
                {
                    randoms.mode.inputs[x] = number;                   
                    return;
                }
            }
        }
    }

    public void Cancel()
    {
        if (random == false && challenge == false)
        {
            // Clears from the end, so repeated cancels undo entries in reverse order. With nothing
            // filled it does nothing.
            for (int x = test.scoreLog.inputs.Length - 1; x >= 0; x--)
            {
                if (test.scoreLog.inputs[x] != "")
                {
                    test.scoreLog.inputs[x] = "";
                    AudioManager.singleton.sound[3].clip[2].Play();
                    return;
                }
            }
        }
        else if(random == true && challenge == false)
        {
            for (int x = randoms.mode.inputs.Length - 1; x >= 0; x--)
            {
                if (randoms.mode.inputs[x] != "")
                {
                    randoms.mode.inputs[x] = "";
                    return;
                }
            }
        }
    }

    public void targetPracticePress()
    {        
        // The row is added even on a press that disables the button here.
        if (target.practice.noOfThrown[target.practice.noOfThrown.Count - 1] >= target.practice.maxThrown)
        {
            GetComponent<Button>().interactable = false;
        }
        target.practice.rowList[target.practice.index].rows.Add(number);
    }
    

    public void finishingTouchPress()
    {
        // number must parse as an int, such as "-2"; otherwise int.Parse throws.
        randoms.mode.thrownDarts += int.Parse(number);
    }

    public void dailyChallengeComplete()
    {
        if (challenge == true)
        {
            // number doubles as the challenge's index into complete.
            dailyChallenge.select.complete[int.Parse(number)] = true;
            dailyChallenge.select.challengeFinished();
            dailyChallenge.select.noOfComplete++;
            AppManager.dataControl.dailyTrainerData.noOfChallenges = dailyChallenge.select.noOfComplete;
            // Experience grows by 5 only below level 10, below the levelUp[10] threshold and with
            // challengeLevel under 3. The save runs either way.
            if (AppManager.dataControl.playerInfo.level < 10 && AppManager.dataControl.playerInfo.exp < AppManager.dataControl.playerInfo.levelUp[10] && AppManager.dataControl.playerInfo.challengeLevel < 3)
            {

                AppManager.dataControl.playerInfo.exp += 5;
            }
            else
            {
                AppManager.dataControl.playerInfo.exp = AppManager.dataControl.playerInfo.exp;
            }
            AppManager.dataControl.Save();
        }
    }
}
