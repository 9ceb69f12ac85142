/*
 * Every frame, mirrors whether the mode button is interactable: when it is not, the mode text
 * takes the lock colour and the lock button shows and is clickable; otherwise both are reverted.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Soomla.Profile;

public class locked : MonoBehaviour
{
	public GameObject lockButton;
	public GameObject mode;
	public Text modeText;

	public Color colour;
	public Color origColour;


	private void Awake()
	{
		// Stores the starting text colour so Update can restore it once the mode is unlocked.
		origColour = modeText.color;
	}

	void Update ()
	{
		if (mode.GetComponent<Button>().interactable == false)
		{
			modeText.color = colour;
			lockButton.SetActive(true);
			lockButton.GetComponent<Button>().interactable = true;
		}
		
		else if (mode.GetComponent<Button>().interactable == true)
		{
			modeText.color = origColour;
			lockButton.SetActive(false);
			lockButton.GetComponent<Button>().interactable = false;
		}
	}
}
