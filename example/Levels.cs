/*
 * Builds each level's scene as plain GameObjects and components, registering four loaders with
 * Host by index and name. StartUp makes the set-up, audio, store and ad objects. MainMenu makes
 * the camera, AppManager, title screen, cabinet, menu and settings, and keeps the shared ones in
 * static fields. It then calls the section builders in a fixed order, so each finds the objects
 * set before it. The helpers each create a named object under a parent and add one component,
 * while Open and Close turn a panel into a click action.
 */
using System.Collections.Generic;
using System.Linq;
using Soomla.Store.Example;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The game's levels as the engine would load them from its scenes: each builder makes the objects
/// the scripts read, with their Inspector values in the plainest form, and wires each button to what
/// its script offers plus the panels it opens or closes. Art is left out.
/// </summary>
public static partial class Levels
{
    /// <summary>A demo build's Inspector values for setUpScript; the full build leaves demo off.</summary>
    public static bool Demo;
    /// <summary>
    /// StartUp copies this list with ToList, so later changes do not reach a setUpScript that is
    /// already built.
    /// </summary>
    public static List<int> DemoDays = new List<int>();

    /// <summary>
    /// This sets the length of each difficulty's completedCountries list in MainMenu.
    /// </summary>
    public const int Countries = 12;
    public static readonly List<string> DifficultyNames = new List<string> { "Bronze", "Silver", "Gold", "Platinum" };

    // Level 1's shared objects, for the sections that wire into them.
    static AppManager app;
    /// <summary>
    /// MainMenu sets these before calling the section builders, which read them; a builder run
    /// before MainMenu would find them null.
    /// </summary>
    static GameObject fiveO, menu;
    static socialMedia social;
    static Button x01Button, tournamentButton, careerButton, targetPracticeButton, dailyTrainerButton, bonusTrainingButton;
    static Button rightButton, leftButton;
    static GameObject settings;

    /// <summary>
    /// Each level is registered under both its index and its name.
    /// </summary>
    public static void Register()
    {
        Host.RegisterLevel(0, "0Start", StartUp);
        Host.RegisterLevel(1, "1Alternate", MainMenu);
        Host.RegisterLevel(2, "2Career", CareerVenue);
        Host.RegisterLevel(3, "3Expired", Expired);
    }

    // --- helpers -----------------------------------------------------------------------------

    static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var o = new GameObject(name);
        // Passing false keeps the new object's local transform values instead of preserving its
        // world position; with no parent, the object stays at the root.
        if (parent != null) o.transform.SetParent(parent.transform, false);
        // Activity is set after parenting, so active false gives a hidden object even under a
        // visible parent.
        o.SetActive(active);
        return o;
    }

    static Text Label(string name, GameObject parent, string text = "")
    {
        var t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Btn(string name, GameObject parent, params UnityAction[] onClick)
    {
        var b = Obj(name, parent).AddComponent<Button>();
        // Listeners are added in the order given, which is the order a click runs them in; for
        // example, Open(fiveO) runs before StartGame on X01Start.
        foreach (var call in onClick) b.onClick.AddListener(call);
        return b;
    }

    static InputField Field(string name, GameObject parent) => Obj(name, parent).AddComponent<InputField>();

    /// <summary>
    /// Each call captures the panel passed in, so the action toggles that object whenever it is
    /// clicked.
    /// </summary>
    static UnityAction Open(GameObject panel) => () => panel.SetActive(true);
    static UnityAction Close(GameObject panel) => () => panel.SetActive(false);

    static Animator Anim(GameObject o, params string[] layerDefaults)
    {
        var a = o.AddComponent<Animator>();
        // Layer i starts in layerDefaults[i]; for example, the camera's layer 0 starts in LeftIdle
        // and its layer 3 in CareerIdle.
        for (int i = 0; i < layerDefaults.Length; i++) a.DeclareLayer(i, layerDefaults[i]);
        return a;
    }

    static List<T> ListOf<T>(params T[] items) => items.ToList();

    // --- level 0: start-up ---------------------------------------------------------------------

    static void StartUp()
    {
        var setup = Obj("SetUp");
        var set = setup.AddComponent<setUpScript>();
        set.expiredMessage = Obj("ExpiredMessage", setup, active: false);
        Label("ExpiredText", set.expiredMessage, "This demo has expired");
        set.demo = Demo;
        // A copy of DemoDays, made at build time.
        set.days = DemoDays.ToList();
        // The demoStart object exists only in a demo build.
        if (Demo) Obj("DemoStart").AddComponent<demoStart>();

        var audio = Obj("Audio").AddComponent<AudioManager>();
        // The four sound groups. The Darts and OneEighties clip names match the SFX lists that
        // BuildX01 gives cpuScoring and test.
        foreach (var (group, clips) in new[] {
            ("Darts", new[] { "Dart hit 1", "Dart hit 2", "Dart hit 3" }),
            ("OneEighties", new[] { "One hundred and eighty 1", "One hundred and eighty 2" }),
            ("LegEnd", new[] { "Leg over" }),
            ("Menu", new[] { "Menu open", "Menu click", "Cancel" }) })
        {
            var soundGroup = new AudioManager.soundGroup { name = group, clip = new List<AudioSource>() };
            // Each clip is a child object named after the clip, carrying an AudioSource.
            foreach (var clip in clips) soundGroup.clip.Add(Obj(clip, audio.gameObject).AddComponent<AudioSource>());
            audio.sound.Add(soundGroup);
        }

        Obj("Store").AddComponent<ExampleWindow>();
        var ads = Obj("Ads");
        ads.AddComponent<simpleAds>();
        ads.AddComponent<Ads>();
    }

    // --- level 1: the main menu ----------------------------------------------------------------

    static void MainMenu()
    {
        var mainCamera = Obj("Main Camera");
        mainCamera.tag = "MainCamera";
        var cameraAnim = Anim(mainCamera, "LeftIdle", "LandscapeIdle", "TitleIdle", "CareerIdle");
        // Each transition reads as from state, parameter, value, to state. For example,
        // SetBool("Right", true) while layer 0 is in LeftIdle moves that layer to RightIdle, and
        // Right false moves it back. Only a layer whose current state matches a transition's from
        // state changes.
        cameraAnim.DeclareTransition("TitleIdle", "Title", true, "TitleToMenu");
        cameraAnim.DeclareTransition("LeftIdle", "Right", true, "RightIdle");
        cameraAnim.DeclareTransition("RightIdle", "Right", false, "LeftIdle");
        var eventManager = Obj("EventSystem");

        // The board starts hidden; X01Start activates it.
        fiveO = Obj("501", active: false);
        fiveO.tag = "501";

        app = Obj("AppManager").AddComponent<AppManager>();
        app.FiveO = fiveO;
        app.mainCamera = mainCamera;
        app.eventManager = eventManager;
        // Twelve thresholds, from 0 to 110 in steps of 10.
        app.playerInfo.levelUp = ListOf(0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110);
        // One completed entry per difficulty, four in all, each with Countries (12) flags set to
        // false.
        for (int d = 0; d < DifficultyNames.Count; d++)
            app.careerStats.completedRounds.Add(new AppManager.Career.completed { completedCountries = Enumerable.Repeat(false, Countries).ToList() });
        // Six tournament rounds, each starting with an empty name list.
        for (int r = 0; r < 6; r++)
            app.tournamentStats.round.Add(new AppManager.Tournament.roundProgress { roundNames = new List<string>() });
        // Three daily challenges, starting at 0 and not completed.
        app.dailyTrainerData.challenges = ListOf(0, 0, 0);
        app.dailyTrainerData.completedChallenges = ListOf(false, false, false);
        app.desMatchesPlayed = 3;
        app.desFinishingTouchRounds = 3;

        // Made before the panels so that it wakes first; its lists are filled by BuildSocial.
        social = Obj("Social", app.gameObject).AddComponent<socialMedia>();

        var titleScreen = Obj("TitleScreen");
        var openingMessage = Label("OpeningMessage", titleScreen, "Tap the board to start");

        var cabinet = Obj("Cabinet");
        Anim(cabinet, "DoorsClosedIdle");
        var dartboard = cabinet.AddComponent<DartboardOpen>();

        menu = Obj("Menu");
        menu.AddComponent<Canvas>();
        menu.AddComponent<GraphicRaycaster>();
        var logo = Label("Logo", menu, "Dart Trainer");
        app.timeDisplay = Label("Clock", menu);
        app.level = Label("Level", menu);
        // All six menu buttons first run app.buttonPressMenu; the section builders add each
        // button's own listeners after it.
        x01Button = Btn("X01Button", menu, app.buttonPressMenu);
        tournamentButton = Btn("TournamentButton", menu, app.buttonPressMenu);
        careerButton = Btn("CareerButton", menu, app.buttonPressMenu);
        targetPracticeButton = Btn("TargetPracticeButton", menu, app.buttonPressMenu);
        dailyTrainerButton = Btn("DailyTrainerButton", menu, app.buttonPressMenu);
        bonusTrainingButton = Btn("BonusTrainingButton", menu, app.buttonPressMenu);

        settings = Obj("Settings", menu, active: false);
        var credits = Obj("Credits", menu, active: false);
        // OpenSettings runs before the settings panel is activated.
        Btn("SettingsButton", menu, dartboard.OpenSettings, Open(settings));
        // The side buttons each call the movement method first and then the side method.
        rightButton = Btn("RightButton", menu, dartboard.move, dartboard.RightSide);
        leftButton = Btn("LeftButton", menu, dartboard.moveBack, dartboard.LeftSide);

        var menuSys = menu.AddComponent<menuSystem>();
        menuSys.Sound = Obj("Sound", settings).AddComponent<Toggle>();
        menuSys.Social = Obj("Social", settings).AddComponent<Toggle>();
        menuSys.dateFormatType = Label("DateFormat", settings).gameObject;
        Btn("DateFormatButton", settings, menuSys.TypeUp);
        menuSys.backlightTime = Label("Backlight", settings).gameObject;
        Btn("BacklightButton", settings, menuSys.timeUp);
        menuSys.nameInput = Field("NameOne", settings).gameObject;
        menuSys.nameInput2 = Field("NameTwo", settings).gameObject;
        menuSys.TimeDisplay = app.timeDisplay.gameObject;
        // Settings are saved before app.LoadSettings reads them back.
        Btn("SaveSettings", settings, menuSys.saveSettings, app.LoadSettings);
        Btn("CreditsButton", settings, Open(credits));
        Btn("ExitApp", settings, menuSys.ExitApp);
        Btn("CloseSettings", settings, Close(settings));
        Label("CreditsText", credits, "Dart Trainer");
        Btn("CloseCredits", credits, Close(credits));

        dartboard.settings = settings;
        dartboard.credits = credits;
        dartboard.cabinetMesh = cabinet;
        dartboard.mainCamera = mainCamera;
        dartboard.mainMenu = menu;
        // Only the logo is in the hide list.
        dartboard.hide = new[] { logo.gameObject };
        dartboard.openingMessage = openingMessage;
        dartboard.title = Btn("Title", titleScreen, dartboard.TitleToMenu);

        // BuildX01 runs first among the section builders, so the board objects it stores in static
        // fields already exist when the later builders wire into them.
        BuildX01();
        BuildStats();
        BuildFinishingTouch();
        BuildTargetPractice();
        BuildDailyTrainer();
        BuildCareer();
        BuildTournament();
        BuildPremium();
        BuildSmallScreens();
        BuildSocial();
    }

    static partial void BuildX01();
    static partial void BuildStats();
    static partial void BuildFinishingTouch();
    static partial void BuildTargetPractice();
    static partial void BuildDailyTrainer();
    static partial void BuildCareer();
    static partial void BuildTournament();
    static partial void BuildPremium();
    static partial void BuildSmallScreens();

    // --- level 2: the career venue --------------------------------------------------------------

    static void CareerVenue() => BuildCareerVenue();

    static partial void BuildCareerVenue();

    // --- level 3: the expired demo ----------------------------------------------------------------

    static void Expired()
    {
        var screen = Obj("ExpiredScreen");
        // The ExpiredQuit component sits on the screen object itself, and its Quit is the button's
        // only listener.
        Btn("Quit", screen, screen.AddComponent<ExpiredQuit>().Quit);
    }
}
