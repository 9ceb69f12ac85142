/*
 * Each frame, hides objectsToHide while hintButton is active and shows them while it is not. The
 * hint text is enabled once the button's animator reaches hintMenuIdle and is never disabled here.
 */
using UnityEngine;
using UnityEngine.UI;

public class hints : MonoBehaviour 
{
	public GameObject[] objectsToHide;
    public GameObject hintButton;
    public Text hint;
    private Animator anim;

	void Awake () 
    {
        anim = hintButton.GetComponent<Animator>();
	}
	
	void Update ()
    {
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("hintMenuIdle"))
        {
            hint.enabled = true;
        }
        if (hintButton.activeSelf)
        {
            for (int a = 0; a < objectsToHide.Length; a++)
            {
                objectsToHide[a].SetActive(false);
            }
        }
        if (!hintButton.activeSelf)
        {
            for (int a = 0; a < objectsToHide.Length; a++)
            {
                objectsToHide[a].SetActive(true);
            }
        }
	}
}
