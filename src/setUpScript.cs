using System.Collections.Generic;
using UnityEngine;

public class setUpScript : MonoBehaviour {

    public static setUpScript set;

    public GameObject expiredMessage;

    public bool backFromCareer;
	public bool backFromTournament;

	public bool demo;
    public bool valid;
    public List<int> days;
	public bool socialInitialised;
	public bool storeInitialised;
	public bool premiumBought;

    // Use this for initialization
    void Awake ()
    {

        // if no instance of setUpScript already exists allow this one to exist & mark this to not be destroyed on level load
        if (set == null)
        {
            DontDestroyOnLoad(gameObject);
            set = this;
        }

        // elseif we have already created one of these, dont allow this one to exist
        else if (set != this)
        {
            Destroy(gameObject);
        }
        // Also runs on a duplicate that is being destroyed, since Destroy takes effect at frame
        // end.
        valid = true;

		socialInitialised = false;
        storeInitialised = false;
	}

    private void FixedUpdate()
    {
        // In demo builds, scene 1 is valid only on one of the listed days within the month and
        // year fixed in the string. Days below 10 are zero-padded to match dd, so 7 becomes "07".
        if (demo == true && Application.loadedLevel == 1)
        {
            valid = false;
            for (int day = 0; day < days.Count; day++)
            {
                if (days[day] < 10 && AppManager.dataControl.theDate == "0" + days[day] + "/09/2015")
                {
                    valid = true;
                }

                if (days[day] >= 10 && AppManager.dataControl.theDate == days[day] + "/09/2015")
                {
                    valid = true;
                }
            }
        }

    }

    // Update is called once per frame
    void Update () {

        if (valid == true)
        {
            expiredMessage.SetActive(false);
        }
        
        else if (valid == false)
        {
            // While valid is false, this reloads scene 3 on every frame.
            expiredMessage.SetActive(true);
            Application.LoadLevel(3);
        }

        // quit application if back key is pressed
        if (Input.GetKeyDown(KeyCode.Backspace))
        {
            Application.Quit();
        }
        
    }
}
