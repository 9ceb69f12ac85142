/*
 * Checks start-up and persistence. A new game opens on level 1 with the title, clock and level
 * line, and a tap reaches the menu. Turning the device switches the camera layer weights and the
 * logo. Other tests set progress or settings, restart in the same save folder and read them back,
 * including the day's three drawn challenges. The last test checks that P writes a screenshot and
 * Backspace ends the game.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartUpShowsTitleThenMenu()
    {
        var play = new Play();
        var screen = play.Game.Screen();
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("OpeningMessage: Tap the board to start", screen);
        Assert.Contains("[Title]", screen);
        // Matches the clock as time then date; the date is checked only as digits, so either date
        // format passes.
        Assert.Matches(new Regex(@"Clock: \d\d:\d\d:\d\d    \d\d/\d\d/\d{4}"), screen);
        Assert.Contains("Level: Lvl: 0  exp: 0", screen);

        screen = play.Do("Title", "wait 0.1");
        Assert.DoesNotContain("OpeningMessage", screen);
        Assert.Contains("[Title (off)]", screen);
        Assert.Contains("[X01Button]", screen);

        // Landscape weighs the camera's layer 1 and hides the portrait-only logo; portrait brings both back.
        var camera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();
        Assert.DoesNotContain("Logo", play.Do("turn LandscapeLeft"));
        Assert.Equal((1f, 0f), (camera.GetLayerWeight(1), camera.GetLayerWeight(2)));
        Assert.Contains("Logo", play.Do("turn Portrait"));
        Assert.Equal((0f, 1f), (camera.GetLayerWeight(1), camera.GetLayerWeight(2)));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ProgressSurvivesRestart()
    {
        var play = new Play();
        var data = AppManager.dataControl;
        data.playerInfo.exp = 7;
        data.playerInfo.level = 2;
        data.careerStats.completedRounds[(int)difficultyLevel.Silver].completedCountries[0] = true;
        // Save writes the edits to the play's folder, which Restart reads back.
        data.Save();

        // The Play returned by Restart is dropped; the reloaded data is read through the static
        // AppManager.dataControl.
        play.Restart();
        data = AppManager.dataControl;
        Assert.Equal(7, data.playerInfo.exp);
        Assert.Equal(2, data.playerInfo.level);
        Assert.True(data.careerStats.completedRounds[(int)difficultyLevel.Silver].completedCountries[0]);
        // Bronze stays false, which shows that the load keeps each difficulty's flags apart.
        Assert.False(data.careerStats.completedRounds[(int)difficultyLevel.Bronze].completedCountries[0]);
    }

    [Fact]
    public void SettingsAreSavedAndBackAtTheNextStart()
    {
        var play = new Play();
        // Sound, DateFormatButton and BacklightButton are each pressed once, switching to off,
        // month-first and System, as the asserts below show.
        play.Do("SettingsButton", "NameOne = Ann", "NameTwo = Bob", "Sound", "DateFormatButton", "BacklightButton");
        var screen = play.Do("SaveSettings");
        Assert.Contains("Sound: off", screen);
        Assert.Contains("DateFormat: MM/DD/YYYY", screen);
        Assert.Contains("Backlight: System", screen);
        Assert.Equal(SleepTimeout.SystemSetting, UnityEngine.Screen.sleepTimeout);

        // The day's challenges are drawn under the month-first date; the saved names reach the board in the same run.
        play.Do("CloseSettings");
        // Borrows the DailyTrainerTests helpers to open the trainer and list the shown challenges;
        // drawn is compared after the restart to show that the draw repeats for the same day.
        var drawn = DailyTrainerTests.Shown(DailyTrainerTests.OpenTrainer(play));
        Assert.Equal(3, drawn.Length);
        screen = play.Do("DailyBack", "X01Button", "TwoPlayer", "X01Start", "wait 0.1");
        Assert.Contains("PlayerOneName: Ann", screen);
        Assert.Contains("PlayerTwoName: Bob", screen);

        play = play.Restart();
        screen = play.Do("SettingsButton");
        Assert.Contains("NameOne: Ann", screen);
        Assert.Contains("NameTwo: Bob", screen);
        Assert.Contains("Sound: off", screen);
        Assert.Contains("DateFormat: MM/DD/YYYY", screen);
        // The saved sound-off setting is applied as a listener volume of zero on load.
        Assert.Equal(0f, AudioListener.volume);
        play.Do("CloseSettings");
        Assert.Equal(drawn, DailyTrainerTests.Shown(DailyTrainerTests.OpenTrainer(play)));
    }

    [Fact]
    public void BackspaceQuitsAndPSavesAScreenshot()
    {
        var play = new Play();
        play.Do("key P");
        Assert.True(System.IO.File.Exists(System.IO.Path.Combine(play.Dir, "Screenshot.png")));
        Assert.False(play.Game.Over);
        play.Do("key Backspace");
        Assert.True(play.Game.Over);
    }
}
