using UnityEngine;

public static partial class Levels
{
    /// <summary>
    /// The X01 statistics (stats): the saved matches of today and yesterday, opened from the menu and the
    /// X01 options; the live match, in place of the board's game; the career match, from its game-over screen.
    /// </summary>
    static partial void BuildStats()
    {
        var saved = StatsPanel("Saved", menu, false, false);
        var view = saved.GetComponent<stats>();
        view.X01stats.dateSavedText = Label("SavedDate", saved);
        view.left = Btn("SavedLeft", saved, view.previousStat);
        view.right = Btn("SavedRight", saved, view.nextStat);
        Btn("SavedClose", saved, view.CloseStats, Close(saved));
        optionsStatsButton.onClick.AddListener(Open(saved));
        app.XZeroOneStats.statsButton = ListOf(Btn("MenuStatsButton", menu, app.buttonPressMenu, Open(saved)), optionsStatsButton);

        var live = StatsPanel("Live", fiveO, true, false);
        foreach (var call in new[] { scoreLog.showTheStats, Close(boardGame), Open(live) }) boardStatsButton.onClick.AddListener(call);
        Btn("LiveClose", live, scoreLog.hideTheStats, Open(boardGame), Close(live));

        var career = StatsPanel("Career", gameOverScreen, false, true);
        Btn("CareerStatsButton", careerGameOver, Open(career));
        Btn("CareerClose", career, Close(career));
    }

    /// <summary>An inactive panel with a stats view and its texts, named after the view.</summary>
    static GameObject StatsPanel(string view, GameObject parent, bool live, bool career)
    {
        var panel = Obj(view + "Stats", parent, active: false);
        var s = panel.AddComponent<stats>();
        (s.fiveO, s.live, s.career) = (!career, live, career);
        var t = s.X01stats;
        t.legsPlayedText = Label(view + "LegsPlayed", panel);
        t.legsWonText = Label(view + "LegsWon", panel);
        t.timesOver100Text = Label(view + "100Plus", panel);
        t.timesOver140Text = Label(view + "140Plus", panel);
        t.OneEightiesText = Label(view + "180s", panel);
        t.highestCheckoutText = Label(view + "HighestCheckout", panel);
        t.bestLegText = Label(view + "BestLeg", panel);
        t.worstLegText = Label(view + "WorstLeg", panel);
        t.threeDartAverageText = Label(view + "Average", panel);
        return panel;
    }
}
