using UnityEngine;


public class demoStart : MonoBehaviour {

    // Update is called once per frame
    void Update () {
        // This asks for level 1 on every frame for as long as this object exists.
        Application.LoadLevel(1);        
	}
}
