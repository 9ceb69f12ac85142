/*
 * Keeps the darts app's player progress, daily trainer state, X01 statistics, career and
 * tournament progress, and settings in one scene-surviving component that other scripts reach
 * through the static dataControl. Awake publishes the instance, reads Darts.sav and
 * DartsSettings.sav with BinaryFormatter, and marks itself and three scene objects to persist.
 * Update refreshes the clock and level text, sets camera animator layers by scene and orientation,
 * hands loaded settings to the menu once, levels the player up, drops stale X01 records and shows
 * ads. Save and Load write and read four objects to one file in a fixed order, so both must change
 * together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

public class AppManager : MonoBehaviour
{

	/// <summary>
	/// Daily trainer state; challenges and completedChallenges are walked with one index, so
	/// challenges must be at least as long as completedChallenges.
	/// </summary>
	[Serializable]
	public class challengeData
	{
		public int noOfChallenges;
		public string dateAtSave;
		public string dateOfChallenge;
		public List<int> challenges;
		public List<bool> completedChallenges;
		public bool challengeCompleted;
		public bool incomplete;
	}

	[Serializable]
	public class settings
	{
		public string playerOneName;
		public string playerTwoName;
		public bool dateIRL;
		public bool sound;
		public bool socialPrompts;
	}

	[Serializable]
	public class player
	{
		/// <summary>
		/// Read in Update against levelUp[level + 1], the threshold for the next level.
		/// </summary>
		public int exp;
		public int level;
		public int challengeLevel;
		public List<int> levelUp;

	}

	/// <summary>
	/// Parallel lists in which index i of every list is one saved X01 record, so entries must
	/// always be added or removed at the same index in all of them.
	/// </summary>
	[Serializable]
	public class XZeroOne
    {
		public List<string> dateSaved;
		public List<int> legsPlayed;
		public List<int> legsWon;
		public List<int> timesOver100;
		public List<int> timesOver140;
		public List<int> OneEighties;
		public List<int> highestCheckout;
		public List<int> bestLeg;
		public List<int> worstLeg;
		public List<float> threeDartAverage;
		public List<float> rounds;
		public List<float> startingScore;
		/// <summary>
		/// Scene buttons that Update enables only when at least one record exists; X01 has no
		/// matching field, so they are never written to disk.
		/// </summary>
		public List<Button> statsButton;
	}

	[Serializable]
	public class Tournament
	{
		public List<string> names;
		public bool doubles;
		public bool playerIn;
		public bool playerTurn;
		public int roundIndex;
		public int legs;
		public List<bool> difficulty;
		public int difficultyIndex;
		public int participants;
		/// <summary>
		/// Indexed by the quarters enum, so it needs at least five entries before Save, Load or
		/// clearSave run.
		/// </summary>
		public List<roundProgress> round = new List<roundProgress>();

		[Serializable]
		public class roundProgress
		{
			public List<string> roundNames;
		}
	}

	[Serializable]
	public class Career
    {
		public int careerIndex;
		/// <summary>
		/// Indexed by difficultyLevel, so it needs at least four entries before Save, Load or
		/// clearSave run.
		/// </summary>
		public List<completed> completedRounds = new List<completed>();
		public List<string> opponentNames;

		[Serializable]
		public class completed
        {
			public List<bool> completedCountries;
        }
    }

	/// <summary>
	/// Set in Awake; other scripts read this instance's fields through it, such as theDate.
	/// </summary>
	public static AppManager dataControl;

	public challengeData dailyTrainerData = new challengeData();
	public settings optionsData = new settings();

	/// <summary>
	/// Set true by LoadSettings and cleared by Update after the values reach the menu, so the
	/// handoff happens once per load.
	/// </summary>
	bool settingsLoaded;
	[HideInInspector]
	public bool noSave;
	public bool tournament;

	public GameObject FiveO;
	public GameObject mainCamera;
	public GameObject eventManager;

	public DateTime date;
	public DateTime time;

	public player playerInfo = new player();
	public XZeroOne XZeroOneStats = new XZeroOne();
	public Career careerStats = new Career();
	public Tournament tournamentStats = new Tournament();

	public Text timeDisplay;
	public Text level;

	public bool readyToShowAd;
	/// <summary>
	/// When matchesPlayed reaches desMatchesPlayed, Update shows an ad and resets the count to
	/// zero; finishingTouchRounds works the same way.
	/// </summary>
	public int matchesPlayed;
	public int desMatchesPlayed;
	public int finishingTouchRounds;
	public int desFinishingTouchRounds;

    /// <summary>
    /// Both use the dd/MM/yyyy format, because dateSaved entries and setUpScript compare them as
    /// plain strings.
    /// </summary>
    public string theDate;
    public string prevDate;

	Animator animCamera;


	void Awake()
	{

		theDate = DateTime.Now.ToString("dd/MM/yyyy");

		dataControl = this;

		// Load fills progress first; LoadSettings then overwrites dailyTrainerData.dateAtSave from
		// the settings file.
		Load();
		LoadSettings();
		DontDestroyOnLoad(this);
        DontDestroyOnLoad(FiveO);
		DontDestroyOnLoad(mainCamera);
		DontDestroyOnLoad(eventManager);

		animCamera = mainCamera.GetComponent<Animator>();

		if (File.Exists(Application.persistentDataPath + "/DartsSettings.sav"))
		{
			noSave = false;
		}

		else
		{
			noSave = true;
			// With no settings file yet, social prompts start switched on.
			dataControl.optionsData.socialPrompts = true;
		}
	}
	
	// Use this for initialization	
	void Start ()
	{
		// Gives a run with no loaded challenge date a placeholder in the same dd/MM/yyyy shape, so
		// later string comparisons never meet null.
		if (dailyTrainerData.dateOfChallenge == null)
		{
			dailyTrainerData.dateOfChallenge = "00/00/0000";
		}

		level.text = "Lvl: " + playerInfo.level + "  exp: " + playerInfo.exp;
    }
	
	// Update is called once per frame
	void Update ()
	{
		date = DateTime.Today;
		theDate = DateTime.Now.ToString("dd/MM/yyyy");
		// Yesterday's date string, used below so that records from today or yesterday survive.
		prevDate = date.AddDays(-1).ToString("dd/MM/yyyy");

		time = System.DateTime.Now;
		timeDisplay.text = time.ToString("HH:mm:ss") + "    " + theDate;
		level.text = "Lvl: " + playerInfo.level + "  exp: " + playerInfo.exp;

		if (Input.GetKeyDown(KeyCode.P))
		{
			ScreenCapture.CaptureScreenshot("Screenshot.png", 1);
		}

		// Scene 1 weights animator layer 1 for landscape and layer 2 for portrait; any other
		// orientation, such as face up, leaves the weights as they were. Scene 2 always uses layer
		// 3.
		if (Application.loadedLevel == 1)
		{
			if (Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight)
			{
				animCamera.SetLayerWeight(1, 1f);
				animCamera.SetLayerWeight(2, 0f);
				animCamera.SetLayerWeight(3, 0f);
			}

			else if (Screen.orientation == ScreenOrientation.Portrait || Screen.orientation == ScreenOrientation.PortraitUpsideDown)
			{
				animCamera.SetLayerWeight(1, 0f);
				animCamera.SetLayerWeight(2, 1f);
				animCamera.SetLayerWeight(3, 0f);
			}
		}

        else if (Application.loadedLevel == 2)
        {
					animCamera.SetLayerWeight(1, 0f);
					animCamera.SetLayerWeight(2, 0f);
					animCamera.SetLayerWeight(3, 1f);
        }

		// Pushes loaded settings into menuSystem.menu, which must exist by then; dateIndex is 0
		// when dateIRL is true and 1 otherwise.
		if (settingsLoaded == true)
			{
				menuSystem.menu.dateIRL = optionsData.dateIRL;
				menuSystem.menu.dateIndex = optionsData.dateIRL ? 0 : 1;
				menuSystem.menu.playerOne = optionsData.playerOneName;
				menuSystem.menu.playerTwo = optionsData.playerTwoName;

				settingsLoaded = false;
				menuSystem.menu.loaded = true;
			}


			// Checked each frame so noSave turns false once SaveSettings has created the file.
			if (File.Exists(Application.persistentDataPath + "/DartsSettings.sav"))
			{
				noSave = false;
			}

			else
			{
				noSave = true;
			}

		if (Application.loadedLevel == 1)
		{
			for (int i = 0; i < XZeroOneStats.statsButton.Count; i++)
			{
				if (XZeroOneStats.dateSaved.Count == 0)
				{
					XZeroOneStats.statsButton[i].interactable = false;
				}

				else
				{
					XZeroOneStats.statsButton[i].interactable = true;
				}
			}
		}

		// Example: at level 3 with exp 250 and levelUp[4] = 200, the player becomes level 4 with
		// exp 0. At level 9 this reads levelUp[10], so levelUp needs at least eleven entries;
		// level 10 and above stop the check.
		if (playerInfo.level < 10 && playerInfo.exp >= playerInfo.levelUp[(playerInfo.level) + 1])
		{
			playerInfo.level++;
			playerInfo.exp = 0;
		}

		// A record stamped with neither today nor yesterday is removed from every parallel list at
		// once; a record saved two days ago is dropped, one saved yesterday stays.
		for (int i = 0; i < XZeroOneStats.dateSaved.Count; i++)
		{
			if (XZeroOneStats.dateSaved[i] != theDate && XZeroOneStats.dateSaved[i] != prevDate)
			{
				XZeroOneStats.legsPlayed.RemoveAt(i);
				XZeroOneStats.legsWon.RemoveAt(i);
				XZeroOneStats.timesOver100.RemoveAt(i);
				XZeroOneStats.timesOver140.RemoveAt(i);
				XZeroOneStats.OneEighties.RemoveAt(i);
				XZeroOneStats.highestCheckout.RemoveAt(i);
				XZeroOneStats.bestLeg.RemoveAt(i);
				XZeroOneStats.worstLeg.RemoveAt(i);
				XZeroOneStats.threeDartAverage.RemoveAt(i);
				XZeroOneStats.dateSaved.RemoveAt(i);
				XZeroOneStats.rounds.RemoveAt(i);
				XZeroOneStats.startingScore.RemoveAt(i);
					// Only one stale record goes per frame, so several are cleared over successive
					// frames, and the ad checks below are skipped on a frame that removed one.
					return;
			}
		}

		// Ads only show while the premium purchase flag is false.
		if (matchesPlayed == desMatchesPlayed && setUpScript.set.premiumBought == false)
		{
			Ads.show.showAd(string.Empty);
            matchesPlayed = 0;
		}

		if (finishingTouchRounds == desFinishingTouchRounds && setUpScript.set.premiumBought == false)
        {
            Ads.show.showAd(string.Empty);
            finishingTouchRounds = 0;
        }
	}

	public void OnLevelWasLoaded(int level)
	{


		if (level == 2)
		{
			// Plays a fixed sound slot from AudioManager each time scene 2 loads.
			AudioManager.singleton.sound[2].clip[0].Play();
		}
	}

	public void mainMenuReturn()
	{
		// In scene 1 the mode object is hidden only; in scene 2 the menu is reloaded.
		if (Application.loadedLevel == 1)
        {
			FiveO.SetActive(false);
        }

		else if (Application.loadedLevel == 2)
		{
			// Sets backFromCareer, then destroys every object that Awake made persistent before
			// loading scene 0.
			setUpScript.set.backFromCareer = true;
			FiveO.SetActive(false);
			Destroy(FiveO);
            Destroy(mainCamera);
            Destroy(eventManager);
            Destroy(gameObject);
            Application.LoadLevel(0);
		}

    }

	public void backToMenuTournament()
	{
		if (tournament == true)
		{
			// Same teardown as the scene 2 path of mainMenuReturn, but flags backFromTournament
			// instead.
			setUpScript.set.backFromTournament = true;
			FiveO.SetActive(false);
			Destroy(FiveO);
			Destroy(mainCamera);
            Destroy(eventManager);
            Destroy(gameObject);
            Application.LoadLevel(0);
			tournament = false;
		}
	}

	public void buttonPressMenu()
    {
		AudioManager.singleton.sound[3].clip[1].Play();
	}

	public void EnterButton()
	{
		AudioManager.singleton.sound[3].clip[1].Play();
		// Plays the button sound and sets undoOnce on test.scoreLog.
		test.scoreLog.undoOnce = true;
	}

	public void demoExpired()
	{
		Destroy(eventManager);
	}


	/// <summary>
	/// Clears progress flags and sets each challenge slot to 0 while keeping list lengths;
	/// dateOfChallenge and dateAtSave are left as they are.
	/// </summary>
	public void resetChallenges()
	{
        dailyTrainerData.noOfChallenges = 0;
		for (int i = 0; i < dailyTrainerData.completedChallenges.Count; i++)
		{
			dailyTrainerData.completedChallenges[i] = false;
			dailyTrainerData.challenges[i] = 0;
		}
        dailyTrainerData.challengeCompleted = false;
		dailyTrainerData.incomplete = false;
	}

	/// <summary>
	/// Builds four snapshot objects and writes them one after another into Darts.sav, replacing any
	/// earlier file.
	/// </summary>
	public void Save()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/Darts.sav");
		PlayerData data = new PlayerData();
		X01 X01Data = new X01();
		CareerData careerData = new CareerData();
		tournamentData tournamentSave = new tournamentData();

		data.exp = playerInfo.exp;
		data.level = playerInfo.level;
		data.challengeLevel = playerInfo.challengeLevel;
		data.dateOfChallenge = dailyTrainerData.dateOfChallenge;
		// These assign List references, so the snapshot and the live data share the same lists.
		data.challenges = dailyTrainerData.challenges;
		data.completedChallenges = dailyTrainerData.completedChallenges;
		data.incomplete = dailyTrainerData.incomplete;
		data.noOfChallenges = dailyTrainerData.noOfChallenges;

		X01Data.dateSaved = XZeroOneStats.dateSaved;
		X01Data.legsPlayed = XZeroOneStats.legsPlayed;
		X01Data.legsWon = XZeroOneStats.legsWon;
		X01Data.timesOver100 = XZeroOneStats.timesOver100;
		X01Data.timesOver140 = XZeroOneStats.timesOver140;
		X01Data.OneEighties = XZeroOneStats.OneEighties;
		X01Data.highestCheckout = XZeroOneStats.highestCheckout;
		X01Data.bestLeg = XZeroOneStats.bestLeg;
		X01Data.worstLeg = XZeroOneStats.worstLeg;
		X01Data.threeDartAverage = XZeroOneStats.threeDartAverage;
		X01Data.rounds = XZeroOneStats.rounds;
		X01Data.startingScore = XZeroOneStats.startingScore;

		careerData.roundsBronze = careerStats.completedRounds[(int)difficultyLevel.Bronze].completedCountries;
		careerData.roundsSilver = careerStats.completedRounds[(int)difficultyLevel.Silver].completedCountries;
		careerData.roundsGold = careerStats.completedRounds[(int)difficultyLevel.Gold].completedCountries;
		careerData.roundsPlatinum = careerStats.completedRounds[(int)difficultyLevel.Platinum].completedCountries;

		// round3 takes the _final slot and round4 the semi slot; Load maps them back the same way,
		// so the pairing must stay mirrored.
		tournamentSave.round1 = tournamentStats.round[(int)quarters.first].roundNames;
		tournamentSave.round2 = tournamentStats.round[(int)quarters.second].roundNames;
		tournamentSave.round3 = tournamentStats.round[(int)quarters._final].roundNames;
		tournamentSave.round4 = tournamentStats.round[(int)quarters.semi].roundNames;
		tournamentSave.round5 = tournamentStats.round[(int)quarters.Winner].roundNames;
		tournamentSave.names = tournamentStats.names;
		tournamentSave.difficulty = tournamentStats.difficulty;
		tournamentSave.doubles = tournamentStats.doubles;
		tournamentSave.playerIn = tournamentStats.playerIn;
		tournamentSave.playerTurn = tournamentStats.playerTurn;
		tournamentSave.legs = tournamentStats.legs;
		tournamentSave.difficultyIndex = tournamentStats.difficultyIndex;
		tournamentSave.participants = tournamentStats.participants;
		tournamentSave.roundIndex = tournamentStats.roundIndex;

		// Load deserializes in this exact order: PlayerData, X01, CareerData, tournamentData.
		bf.Serialize(file, data);
		bf.Serialize(file, X01Data);
		bf.Serialize(file, careerData);
		bf.Serialize(file, tournamentSave);

		file.Close();
	}

	/// <summary>
	/// Writes only the settings, plus today's date from menuSystem.menu.timeNow in dd/MM/yyyy, into
	/// DartsSettings.sav.
	/// </summary>
	public void SaveSettings()
	{
		BinaryFormatter bf = new BinaryFormatter();
		FileStream file = File.Create(Application.persistentDataPath + "/DartsSettings.sav");
		SettingsData data = new SettingsData();

		data.playerOneName = optionsData.playerOneName;
		data.playerTwoName = optionsData.playerTwoName;
		data.dateIRL = optionsData.dateIRL;
		data.sound = optionsData.sound;
		data.socialPrompts = optionsData.socialPrompts;
		data.dateAtSave = menuSystem.menu.timeNow.ToString("dd/MM/yyyy");

		bf.Serialize(file, data);

		file.Close();
	}

	/// <summary>
	/// Does nothing when Darts.sav is absent, leaving the defaults set in the Inspector.
	/// </summary>
	public void Load()
	{
		if (File.Exists(Application.persistentDataPath + "/Darts.sav"))
		{


			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Open(Application.persistentDataPath + "/Darts.sav", FileMode.Open);
			// The four casts must follow the write order in Save, or the cast throws.
			PlayerData data = (PlayerData)bf.Deserialize(file);
			X01 X01Data = (X01)bf.Deserialize(file);
			CareerData careerData = (CareerData)bf.Deserialize(file);
			tournamentData tournamentSave = (tournamentData)bf.Deserialize(file);

			file.Close();

			playerInfo.exp = data.exp;
			playerInfo.level = data.level;
			playerInfo.challengeLevel = data.challengeLevel;
			dailyTrainerData.challenges = data.challenges;
			dailyTrainerData.completedChallenges = data.completedChallenges;
			dailyTrainerData.incomplete = data.incomplete;
			dailyTrainerData.dateOfChallenge = data.dateOfChallenge;
			dailyTrainerData.noOfChallenges = data.noOfChallenges;

			// A null section leaves the current values for that part untouched.
			if (X01Data != null)
            {
                XZeroOneStats.dateSaved = X01Data.dateSaved;
                XZeroOneStats.legsPlayed = X01Data.legsPlayed;
                XZeroOneStats.legsWon = X01Data.legsWon;
                XZeroOneStats.timesOver100 = X01Data.timesOver100;
                XZeroOneStats.timesOver140 = X01Data.timesOver140;
                XZeroOneStats.OneEighties = X01Data.OneEighties;
				XZeroOneStats.highestCheckout = X01Data.highestCheckout;
                XZeroOneStats.bestLeg = X01Data.bestLeg;
                XZeroOneStats.worstLeg = X01Data.worstLeg;
                XZeroOneStats.threeDartAverage = X01Data.threeDartAverage;
                XZeroOneStats.rounds = X01Data.rounds;
                XZeroOneStats.startingScore = X01Data.startingScore;
            }

			if (careerData != null)
            {
                careerStats.completedRounds[(int)difficultyLevel.Bronze].completedCountries = careerData.roundsBronze;
                careerStats.completedRounds[(int)difficultyLevel.Silver].completedCountries = careerData.roundsSilver;
                careerStats.completedRounds[(int)difficultyLevel.Gold].completedCountries = careerData.roundsGold;
                careerStats.completedRounds[(int)difficultyLevel.Platinum].completedCountries = careerData.roundsPlatinum;
            }
        
            if (tournamentSave != null)
            {
                tournamentStats.round[(int)quarters.first].roundNames = tournamentSave.round1;
                tournamentStats.round[(int)quarters.second].roundNames = tournamentSave.round2;
                tournamentStats.round[(int)quarters._final].roundNames = tournamentSave.round3;
                tournamentStats.round[(int)quarters.semi].roundNames = tournamentSave.round4;
                tournamentStats.round[(int)quarters.Winner].roundNames = tournamentSave.round5;
                tournamentStats.names = tournamentSave.names;
                tournamentStats.difficulty = tournamentSave.difficulty;
                tournamentStats.doubles = tournamentSave.doubles;
                tournamentStats.playerIn = tournamentSave.playerIn;
                tournamentStats.playerTurn = tournamentSave.playerTurn;
                tournamentStats.legs = tournamentSave.legs;
                tournamentStats.difficultyIndex = tournamentSave.difficultyIndex;
                tournamentStats.participants = tournamentSave.participants;
                tournamentStats.roundIndex = tournamentSave.roundIndex;
            }
		}
	}

	/// <summary>
	/// Does nothing without the file; on success settingsLoaded asks Update to pass the values to
	/// the menu.
	/// </summary>
	public void LoadSettings()
	{
		if (File.Exists(Application.persistentDataPath + "/DartsSettings.sav"))
		{
			BinaryFormatter bf = new BinaryFormatter();
			using FileStream file = File.Open(Application.persistentDataPath + "/DartsSettings.sav", FileMode.Open);
			SettingsData data = (SettingsData)bf.Deserialize(file);
			file.Close();

			optionsData.playerOneName = data.playerOneName;
			optionsData.playerTwoName = data.playerTwoName;
			optionsData.dateIRL = data.dateIRL;
			optionsData.sound = data.sound;
			optionsData.socialPrompts = data.socialPrompts;
			dailyTrainerData.dateAtSave = data.dateAtSave;
			settingsLoaded = true;
		}
	}

	/// <summary>
	/// Puts all progress back to starting values, keeping list lengths for challenges, career and
	/// tournament difficulty, and emptying the X01 and round-name lists, then calls Save so
	/// Darts.sav matches.
	/// </summary>
	public void clearSave()
	{
		playerInfo.exp = 0;
		playerInfo.level = 0;
        playerInfo.challengeLevel = 0;
		dailyTrainerData.dateOfChallenge = string.Empty;
        dailyTrainerData.dateAtSave = string.Empty;
        dailyTrainerData.noOfChallenges = 0;

		for (int i = 0; i < dailyTrainerData.completedChallenges.Count; i++)
		{
			dailyTrainerData.completedChallenges[i] = false;
			dailyTrainerData.challenges[i] = 0;
		}
		dailyTrainerData.challengeCompleted = false;
		dailyTrainerData.incomplete = false;

		// Names are cleared in memory only; Save writes Darts.sav, not the settings file.
		optionsData.playerOneName = string.Empty;
		optionsData.playerTwoName = string.Empty;

		XZeroOneStats.dateSaved.Clear();
		XZeroOneStats.legsPlayed.Clear();
		XZeroOneStats.legsWon.Clear();
		XZeroOneStats.timesOver100.Clear();
		XZeroOneStats.timesOver140.Clear();
		XZeroOneStats.OneEighties.Clear();
		XZeroOneStats.highestCheckout.Clear();
		XZeroOneStats.bestLeg.Clear();
		XZeroOneStats.worstLeg.Clear();
		XZeroOneStats.threeDartAverage.Clear();
		XZeroOneStats.rounds.Clear();
        XZeroOneStats.startingScore.Clear();

		// Loops over the Bronze list length, so the Silver, Gold and Platinum lists must be at
		// least that long.
		for (int i = 0; i < careerStats.completedRounds[(int)difficultyLevel.Bronze].completedCountries.Count; i++)
		{
			careerStats.completedRounds[(int)difficultyLevel.Bronze].completedCountries[i] = false;
            careerStats.completedRounds[(int)difficultyLevel.Silver].completedCountries[i] = false;
            careerStats.completedRounds[(int)difficultyLevel.Gold].completedCountries[i] = false;
            careerStats.completedRounds[(int)difficultyLevel.Platinum].completedCountries[i] = false;
		}

		tournamentStats.round[(int)quarters.first].roundNames.Clear();
        tournamentStats.round[(int)quarters.second].roundNames.Clear();
        tournamentStats.round[(int)quarters._final].roundNames.Clear();
        tournamentStats.round[(int)quarters.semi].roundNames.Clear();
        tournamentStats.round[(int)quarters.Winner].roundNames.Clear();
        tournamentStats.names.Clear();
        for (int i = 0; i < tournamentStats.difficulty.Count; i++)
        {
            tournamentStats.difficulty[i] = false;
        }
        tournamentStats.doubles = false;
		tournamentStats.playerIn = false;
		tournamentStats.playerTurn = false;
		tournamentStats.legs = 0;
		tournamentStats.difficultyIndex = 0;
		tournamentStats.participants = 0;
        tournamentStats.roundIndex = 0;

		Save();
	}
}

/// <summary>
/// On-disk form of player and daily trainer progress; challengeCompleted and dateAtSave are not
/// stored here.
/// </summary>
[Serializable]
class PlayerData
{
	public int exp;
	public int level;
	public int challengeLevel;
	public List<int> challenges;
	public List<bool> completedChallenges;
	public string dateOfChallenge;
	public bool incomplete;
	public int noOfChallenges;
}

/// <summary>
/// On-disk copy of the XZeroOne lists, without the buttons.
/// </summary>
[Serializable]
class X01
{
	public List<string> dateSaved;
	public List<int> legsPlayed;
	public List<int> legsWon;
	public List<int> timesOver100;
	public List<int> timesOver140;
	public List<int> OneEighties;
	public List<int> highestCheckout;
	public List<int> bestLeg;
	public List<int> worstLeg;
	public List<float> threeDartAverage;
	public List<float> rounds;
    public List<float> startingScore;
}

/// <summary>
/// One list of completed-country flags per difficulty, matching completedRounds by difficultyLevel.
/// </summary>
[Serializable]
class CareerData
{
	public List<bool> roundsBronze;
	public List<bool> roundsSilver;
	public List<bool> roundsGold;
	public List<bool> roundsPlatinum;
}

/// <summary>
/// round1 to round5 hold the round-name lists in the order Save assigns them.
/// </summary>
[Serializable]
class tournamentData
{
	public List<string> round1;
	public List<string> round2;
	public List<string> round3;
	public List<string> round4;
	public List<string> round5;
	public List<string> names;
	public List<bool> difficulty;
	public bool doubles;
	public bool playerIn;
	public bool playerTurn;
	public int roundIndex;
	public int legs;
	public int difficultyIndex;
	public int participants;
}

/// <summary>
/// Stored separately in DartsSettings.sav.
/// </summary>
[Serializable]
class SettingsData
{
	public bool dateIRL;
	public string playerOneName;
	public string playerTwoName;
	public string dateAtSave;
	public bool sound;
	public bool socialPrompts;
}

/// <summary>
/// Values serve as indices into careerStats.completedRounds.
/// </summary>
public enum difficultyLevel { Bronze, Silver, Gold, Platinum }

/// <summary>
/// Values serve as indices into tournamentStats.round; semi comes before _final.
/// </summary>
public enum quarters { first, second, semi, _final, Winner }
