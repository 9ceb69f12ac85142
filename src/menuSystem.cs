/*
 * Holds the settings screen state and exposes itself through the static menu field set in Awake.
 * Start loads the sound and social toggles from saved options, or turns both on when noSave is
 * set. Update applies the settings every frame: it formats the current time and date, mutes or
 * unmutes audio and sets the screen sleep timeout. ChallengeCheck uses the theDate string built in
 * Update to decide whether daily challenges reset. saveSettings writes the current choices back
 * through AppManager.dataControl.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class menuSystem : MonoBehaviour
{

    public static menuSystem menu;
    public GameObject backlightTime, TimeDisplay, dateFormatType;
    public Toggle Sound, Social;
    public GameObject nameInput, nameInput2;
    public string playerOne, playerTwo;
    public bool backlightAlwaysOn;
    public DateTime timeNow;
    public int backlightIndex;
    public int dateIndex;
    public string theTime, theDate, dateFormat;
    public bool dateIRL;
    public bool loaded;
    public bool challengeReady;
    public bool incomplete;
    public int timing;
    public int minTime, maxTime;
    public float timeRemaining;

    void Awake()
    {
        menu = this;
    }

    void Start()
    {
        if (AppManager.dataControl.noSave == true)
        {
            Sound.isOn = true;
            Social.isOn = true;
        }
        else if (AppManager.dataControl.noSave == false)
        {
            Sound.isOn = AppManager.dataControl.optionsData.sound;
            Social.isOn = AppManager.dataControl.optionsData.socialPrompts;
        }
        incomplete = AppManager.dataControl.dailyTrainerData.incomplete;
    }

    void Update()
    {
        timeNow = DateTime.Now;
        theTime = timeNow.ToString("HH:mm:ss");
        if (Sound.isOn == true)
        {
            AudioListener.volume = 1;
        }
        else if (Sound.isOn == false)
        {
            AudioListener.volume = 0;
        }
        // dateIndex 0 gives day-first dates and 1 month-first; TypeUp cycles between them.
        if (dateIndex == 0)
        {
            dateIRL = true;
        }
        else if (dateIndex == 1)
        {
            dateIRL = false;
        }
        if (dateIRL == true)
        {
            theDate = timeNow.ToString("dd/MM/yyyy");
            dateFormatType.GetComponent<Text>().text = "DD/MM/YYYY";
        }
        else if (dateIRL == false)
        {
            theDate = timeNow.ToString("MM/dd/yyyy");
            dateFormatType.GetComponent<Text>().text = "MM/DD/YYYY";
        }
        // backlightIndex 0 keeps the screen awake and 1 uses the system timeout; timeUp cycles
        // between them.
        if (backlightIndex == 0)
        {
            backlightAlwaysOn = true;
        }
        else if (backlightIndex == 1)
        {
            backlightAlwaysOn = false;
        }
        if (backlightAlwaysOn == true)
        {
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
            backlightTime.GetComponent<Text>().text = "Always On";
        }
        if (backlightAlwaysOn == false)
        {
            Screen.sleepTimeout = SleepTimeout.SystemSetting;
            backlightTime.GetComponent<Text>().text = "System";
        }
        // When loaded is set, the names are copied into the fields once and the flag is cleared,
        // so later typing is not overwritten.
        if (loaded == true)
        {
            nameInput.GetComponent<InputField>().text = playerOne;
            nameInput2.GetComponent<InputField>().text = playerTwo;
            loaded = false;
        }
    }

    public void ChallengeCheck()
    {
        
        // challengeReady limits this to one run. A saved date unequal to today's string resets the
        // challenges and clears every complete entry; an equal date only marks them ready. The
        // dates are compared as strings in the currently chosen format.
        if (challengeReady == false && AppManager.dataControl.dailyTrainerData.dateOfChallenge != theDate)
        {
            AppManager.dataControl.resetChallenges();          
            for (int a = 0; a < dailyChallenge.select.complete.Count; a++)
            {
                dailyChallenge.select.complete[a] = false;
            }
            dailyChallenge.select.ready = true;
            challengeReady = true;
        }
        else if(challengeReady == false && AppManager.dataControl.dailyTrainerData.dateOfChallenge == theDate)
        {
            dailyChallenge.select.ready = true;
            challengeReady = true;
        }
    }

    public void ExitApp()
    {
        Application.Quit();
    }

    public void timeUp()
    {
        backlightIndex++;
        if (backlightIndex > 1)
        {
            backlightIndex = 0;
        }
    }

    public void TypeUp()
    {
        dateIndex++;
        if (dateIndex > 1)
        {
            dateIndex = 0;
        }
    }

    public void saveSettings()
    {
        AppManager.dataControl.optionsData.playerOneName = nameInput.GetComponent<InputField>().text;
        AppManager.dataControl.optionsData.playerTwoName = nameInput2.GetComponent<InputField>().text;
        // The dateIRL flag is saved rather than dateIndex.
        AppManager.dataControl.optionsData.dateIRL = dateIRL;
        AppManager.dataControl.optionsData.socialPrompts = Social.isOn;
        AppManager.dataControl.optionsData.sound = Sound.isOn;
        AppManager.dataControl.SaveSettings();        
    }
}
