/*
 * Toggles one dartboard segment in or out of the shared selection list target.practice.segmentNo,
 * keeping target.practice.segmentIndex as the count of filled slots, and draws the button's centre
 * filled while it is on.
 */
using UnityEngine;
using UnityEngine.UI;

public class segment : MonoBehaviour
{
    public string number;
    public bool on;

	void Update () 
	{

	    // Make sure that the button is shown as active whilst pressed.
	    if (on)
        {
            GetComponent<Image>().fillCenter = true;
        }

        if (!on)
        {
            GetComponent<Image>().fillCenter = false;
        }
    }
	
    // For the button state and to check if each number has been pressed.
    public void Pressed ()
    {
        if (!on)
        {
            // When every slot is already filled, no empty entry is found, so the button stays off
            // and segmentIndex is unchanged.
            for (int x = 0; x < target.practice.segmentNo.Count; x++)
            {
                if (target.practice.segmentNo[x] == string.Empty)
                {
                    target.practice.segmentNo[x] = number;
                    target.practice.segmentIndex += 1;
                    on = true;
                    break;
                }
            }
        }

        else if (on)
        {
            for (int x = 0; x < target.practice.segmentNo.Count; x++)
            {
                // Clears the first slot holding this number, then stops, so only one slot is
                // emptied per press.
                if (target.practice.segmentNo[x] == number)
                {
                    target.practice.segmentNo[x] = string.Empty;
                    target.practice.segmentIndex -= 1;
                    on = false;
                    break;
                }
            }
        }
    }
}
