/*
 * Drives one country button in the career menu. Each frame Update reads the selected difficulty
 * from career.mode, recolours the button and its texts, and shows or hides its lock from the
 * completion flags. StartGame hands this country's legs, total, opponent and difficulty to the
 * scorer and starts play. careerIndex, noOfLegs and total come from the Inspector for each button.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

//This class sets up all of the parameters in the difficulty menu and saves which country is the index of career mode
public class careerSetup : MonoBehaviour {

	public int difficultyIndex, careerIndex, noOfLegs, total;
	public Text number, pro;
	public GameObject locked;
	public List<ColorBlock> unlockedColours;
	public ColorBlock origColour;
	public Color currentColour;
    public bool doublesInOut;
	public List<string> difficulties;
	
	void Awake(){
        doublesInOut = false;
		// Kept so that a not-completed button can return to its own colours after showing unlocked
		// ones.
		origColour = gameObject.GetComponent<Button>().colors;		
	}

    void Update()
    {
		// The renderer's current tint is copied onto both texts so that they follow the button's
		// transition colour.
		currentColour = gameObject.GetComponent<CanvasRenderer>().GetColor();
		difficultyIndex = career.mode.difficultyIndex;
		if(career.mode.completedCountries[difficultyIndex].completed[careerIndex] == true){
			gameObject.GetComponent<Button>().colors = unlockedColours[difficultyIndex];
			pro.color = currentColour;
			number.color = currentColour;
			gameObject.GetComponent<Button>().interactable = true;
			locked.SetActive(false);
		}
		else if(career.mode.completedCountries[difficultyIndex].completed[careerIndex] != true && careerIndex != 0){
			gameObject.GetComponent<Button>().colors = origColour;
			pro.color = currentColour;
			number.color = currentColour;
			gameObject.GetComponent<Button>().interactable = false;
			locked.SetActive(true);
		}
		
		// This runs after the blocks above and overrides them: a country whose predecessor is done
		// is playable even when it is not done itself. For example, careerIndex 2 with
		// completed[1] true unlocks.
		if(careerIndex != 0){
			if(career.mode.completedCountries[difficultyIndex].completed[careerIndex-1] == true){
				gameObject.GetComponent<Button>().interactable = true;
				locked.SetActive(false);
			}
		}
    }

    public void difficultyChange()
    {
        difficultyIndex++;
        if (difficultyIndex >= difficulties.Count)
        {
            difficultyIndex = 0;
        }
    }
	
	public void StartGame()
    {
		socialMedia.share.competitionIndex = careerIndex;
		AppManager.dataControl.careerStats.careerIndex = careerIndex;
		test.scoreLog.legs = noOfLegs;
		test.scoreLog.careerMode = true;
		cpuScoring.score.difficulty[difficultyIndex] = true;		
		test.scoreLog.singlePlayer();
		// The opponent is picked by careerIndex, so career.mode.opponents needs an entry for every
		// country button.
		test.scoreLog.opponent = career.mode.opponents[careerIndex];
		test.scoreLog.doubles = doublesInOut;
		test.scoreLog.startingTotal = total;
		test.scoreLog.startGame();
        test.scoreLog.restarting();
    }
}
