using UnityEngine;

public class singlesVersion : MonoBehaviour {

    public int total;

    /// <summary>
    /// Copies this button's preset total into the score log as the starting total.
    /// </summary>
    public void OnPress() // Script for the starting total score.
    {
        test.scoreLog.startingTotal = total;
    }
}
