using UnityEngine;
using UnityEngine.UI;

public class InputDisplay : MonoBehaviour
{

    // Update is called once per frame
    void Update()
    {
        // Shows the three input slots joined together, refreshed every frame.
        GetComponent<InputField>().text = test.scoreLog.inputs[0] + test.scoreLog.inputs[1] + test.scoreLog.inputs[2];
    }
}
