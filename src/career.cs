/*
 * Keeps the career map's state behind a static instance. Awake takes each difficulty's saved
 * completion flags, and Update unlocks each country button only when the previous country at the
 * chosen difficulty is complete. The map animator's current state decides which scroll buttons
 * work. begin marks the chosen difficulty in the CPU scorer and loads scene 2.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

//This class sets up the difficulty settings for career modes and unlocks the countries that can be played.
public class career : MonoBehaviour {
    public static career mode;
	public int difficultyIndex, index;
    public List<completedLevels> completedCountries = new List<completedLevels>();
	public List<Button> countries;
	public List<string> opponents;
	Animator anim;
	public GameObject map;
	public Button up, down;
	
	void Awake(){
		mode = this;
		anim = map.GetComponent<Animator>();
		for(int x = 0; x < completedCountries.Count; x++){
			// Entry x takes the saved data of round x, so completedRounds needs at least as many
			// entries as completedCountries.
			completedCountries[x].completed = AppManager.dataControl.careerStats.completedRounds[x].completedCountries;
		}
	}

    void Update()
    {
		// Starts at 1 because country 0 has no predecessor. If country x-1 is not done, x is also
		// marked not done, so a gap clears every later flag in one pass; for example flags T,F,T
		// become T,F,F.
		for(int x = 1; x < countries.Count; x++){
			if(!completedCountries[difficultyIndex].completed[x-1]){
				countries[x].interactable = false;
				completedCountries[difficultyIndex].completed[x] = false;
			}
			else{
				countries[x].interactable = true;
			}
		}
		
		// The three list states stand for scroll positions: at the top only Down works, in the
		// middle both work, and at the bottom only Up works.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("ListInitial")){
			up.interactable = false;
			down.interactable = true;
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("ListDown1")){
			down.interactable = true;
			up.interactable = true;			
		}
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("ListDown2")){
			down.interactable = false;
			up.interactable = true;			
		}
		
		
    }
	
	public void DownList()
	{
		anim.SetTrigger("Down");
	}
	
	public void UpList()
	{
		anim.SetTrigger("Up");
	}
	
	public void begin()
	{
		cpuScoring.score.difficulty[difficultyIndex] = true;
		socialMedia.share.difficultyIndex = difficultyIndex;
		
		for(int x = 0; x < 4; x++){
			if(x != difficultyIndex){
				cpuScoring.score.difficulty[x] = false;
			}
			else{
				cpuScoring.score.difficulty[x] = true;
			}
		}		
		
		
		// Loads by build index, so the game scene must sit at index 2 in the build settings.
		Application.LoadLevel(2);
	}
    
	[System.Serializable]
	public class completedLevels
    {
        public List<bool> completed;
    }

}
