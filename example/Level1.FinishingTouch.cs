/*
 * Builds the Finishing Touch checkout trainer as a hidden top-level panel opened by
 * BonusTrainingButton. Ten digit buttons and a cancel button feed the randoms component through
 * buttons components, and Enter scores the entry. The game-over screen offers -1 and -2 buttons
 * and a restart that swaps back to the game.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>The Finishing Touch checkout trainer (randoms), opened by BonusTrainingButton.</summary>
    static partial void BuildFinishingTouch()
    {
        var panel = Obj("FinishingTouch", active: false);
        var game = Obj("FinishingGame", panel);
        var gameOver = Obj("FinishingGameOver", panel, active: false);
        var randoms = panel.AddComponent<randoms>();
        // Room for three entered strings.
        randoms.inputs = new string[3];
        randoms.game = game;
        randoms.gameOverScreen = gameOver;
        randoms.targetText = Label("FinishingTarget", game);
        randoms.hint = Label("FinishingHint", game);
        randoms.input = Field("FinishingInput", game).gameObject;

        // Each digit button sends its own digit as text to buttons.Pressed, so Finishing7 sends
        // "7".
        for (int n = 0; n < 10; n++)
        {
            var digit = Btn("Finishing" + n, game);
            var press = digit.gameObject.AddComponent<buttons>();
            press.random = true;
            press.number = n.ToString();
            digit.onClick.AddListener(press.Pressed);
        }
        var cancel = Btn("FinishingCancel", game);
        var cancelPress = cancel.gameObject.AddComponent<buttons>();
        cancelPress.random = true;
        cancel.onClick.AddListener(cancelPress.Cancel);
        randoms.cancel = cancel.gameObject;
        // Enter runs scoreEntered before AddScore. Its object is kept as randoms.enter.
        randoms.enter = Btn("FinishingEnter", game, randoms.scoreEntered, randoms.AddScore).gameObject;

        randoms.message1 = Label("FinishingMessage1", gameOver);
        randoms.message2 = Label("FinishingMessage2", gameOver);
        // Finishing-1 and Finishing-2 are flagged both other and finishing and pass "-1" or "-2"
        // to finishingTouchPress.
        foreach (var number in new[] { "-1", "-2" })
        {
            var fewer = Btn("Finishing" + number, gameOver);
            var press = fewer.gameObject.AddComponent<buttons>();
            press.other = true;
            press.finishing = true;
            press.number = number;
            fewer.onClick.AddListener(press.finishingTouchPress);
        }
        // Restart resets randoms first, then hides the game-over screen and shows the game.
        Btn("FinishingRestart", gameOver, randoms.RestartGame, Close(gameOver), Open(game));

        // FinishingMenu closes the whole panel, from the game or from game over.
        Btn("FinishingMenu", panel, Close(panel));
        bonusTrainingButton.onClick.AddListener(Open(panel));
    }
}
