using UnityEngine;

public class ExpiredQuit : MonoBehaviour 
{
	public void Quit(){
		// The call does nothing unless level 2 is loaded.
		if (Application.loadedLevel == 2) {
			Application.Quit ();
			Debug.Log ("Quit");
		}


	}
}
