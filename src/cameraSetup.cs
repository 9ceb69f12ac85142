using UnityEngine;
using System.Collections; 
using System.Collections.Generic;
using UnityEngine.UI;

//This class sets up the camera in the training menu. It creates a slow zoom out view of the dartboard and when finished it activates the menu.
public class cameraSetup : MonoBehaviour {
    /// <summary>
    /// mainCamera and fiveO are looked up by tag in Awake, so values set in the Inspector for
    /// them are replaced.
    /// </summary>
    public GameObject mainCamera, fiveO, stage, flag;
    public bool ready;
    Animator animCamera;
    public List<Color> stageColour;
    public List<Texture> countryFlags, countrySign;
	public Text numberLegs;
	public Material sign;
	public int index;
	public List<GameObject> toHide;
	
    void Awake()
    {
		numberLegs.enabled = false;
        ready = false;
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        fiveO = GameObject.FindGameObjectWithTag("501");
        animCamera = mainCamera.GetComponent<Animator>();
        fiveO.SetActive(false);		
		// The saved career index picks the flag, the stage colour and the sign from three parallel
		// lists, so each list needs an entry at that index.
		index = AppManager.dataControl.careerStats.careerIndex;
		flag.GetComponent<Renderer>().material.mainTexture = countryFlags[index];
		stage.GetComponent<Renderer>().material.color = stageColour[index];
		// This sets the shared material asset, so every renderer using it gets the new sign.
		sign.mainTexture = countrySign[index];
    }  

    void Start()
    {
        animCamera.Play("InitialZoom", -1, 0f);
        StartCoroutine(show());
    }

    void Update()
    {
        // Once ready is set it stays true, so the 501 object is shown and the hidden list is
        // disabled again on every frame.
        if (ready)
        {
            fiveO.SetActive(true);
			for (int x = 0; x < toHide.Count; x++)
			{
				toHide[x].SetActive(false);
			}
		}
    }

    IEnumerator show()
    {
        // The wait is fixed at nine seconds, so it should match the length of the InitialZoom
        // clip.
        yield return new WaitForSeconds(9);
        ready = true;
    }
}
