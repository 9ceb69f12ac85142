/*
 * Builds the daily trainer panel under the menu. It holds three challenge rows whose Complete
 * buttons report their index through a buttons component, an exp bar with current and next level
 * labels, a hidden trophy with its message, and a hidden completed screen. DailyTrainerButton
 * opens the panel and then runs menuSystem.ChallengeCheck and dailyChallenge.check, in that order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>The daily trainer: three challenges a day with their complete buttons, the exp bar and the challenge trophy.</summary>
    static partial void BuildDailyTrainer()
    {
        var panel = Obj("DailyTrainer", menu, active: false);
        var daily = panel.AddComponent<dailyChallenge>();
        daily.mode = panel;
        daily.Game = Obj("DailyChallenges", panel);
        daily.CompletedScreen = Obj("DailyCompleted", panel, active: false);
        Label("DailyCompletedText", daily.CompletedScreen, "Today's challenges completed");
        // complete, index, challengeText and completeButton are parallel, three entries each,
        // indexed by challenge 0–2.
        daily.complete = ListOf(false, false, false);
        daily.index = ListOf(0, 0, 0);
        daily.challengeText = new Text[3];
        daily.completeButton = new Button[3];
        for (int i = 0; i < 3; i++)
        {
            daily.challengeText[i] = Label("Challenge" + (i + 1), daily.Game);
            daily.completeButton[i] = Btn("Complete" + (i + 1), daily.Game);
            var press = daily.completeButton[i].gameObject.AddComponent<buttons>();
            press.challenge = true;
            // The number is zero-based text, so Complete1 sends "0" and Complete3 sends "2".
            press.number = i.ToString();
            daily.completeButton[i].onClick.AddListener(press.dailyChallengeComplete);
        }
        daily.expBar = Obj("ExpBar", panel);
        daily.bar = Obj("Bar", daily.expBar);
        daily.currentLevel = Label("CurrentLevel", daily.expBar);
        daily.nextLevel = Label("NextLevel", daily.expBar);

        daily.trophy = Obj("DailyTrophy", panel, active: false);
        var trophy = daily.trophy.AddComponent<trophies>();
        trophy.challenge = true;
        // One trophy object per difficulty name, all under the hidden DailyTrophy.
        trophy.trophiesMesh = DifficultyNames.Select(n => Obj(n + "Trophy", daily.trophy)).ToList();
        Anim(daily.trophy, "BronzeTrophie");
        daily.trophyMessage = Label("DailyTrophyMessage", daily.trophy);
        // DailyBack plays the menu button press before closing the panel.
        Btn("DailyBack", panel, app.buttonPressMenu, Close(panel));

        dailyTrainerButton.onClick.AddListener(Open(panel));
        // ChallengeCheck is taken from the menuSystem already on menu, so that component has to
        // exist before this line runs.
        dailyTrainerButton.onClick.AddListener(menu.GetComponent<menuSystem>().ChallengeCheck);
        dailyTrainerButton.onClick.AddListener(daily.check);
    }
}
