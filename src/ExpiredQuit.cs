using UnityEngine;

public class ExpiredQuit : MonoBehaviour 
{
	public void Quit(){
		// The call does nothing unless level 3, the expired screen, is loaded.
		if (Application.loadedLevel == 3) {
			Application.Quit ();
			Debug.Log ("Quit");
		}


	}
}
