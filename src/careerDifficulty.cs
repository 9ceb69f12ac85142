using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

 
//This class changes the text of the difficulty chosen before starting career mode.
public class careerDifficulty : MonoBehaviour {
	public Text difficultyText;
	public List<string> difficulties;
	public int difficultyIndex;
    public List<bool> unlocked;
    public int unlockedIndex;

    void OnEnable()
    {
        
    }

	void Update(){
		difficultyText.text = difficulties[difficultyIndex];
	}
	
	/// <summary>
	/// The index wraps back to 0 after the last difficulty; it is stored in career only when
	/// setDifficulty is called.
	/// </summary>
	public void changeDifficulty(){
		difficultyIndex++;
		if(difficultyIndex >= difficulties.Count){
			difficultyIndex = 0;
		}
	}

	public void setDifficulty(){
		career.mode.difficultyIndex = difficultyIndex;
	}
}
