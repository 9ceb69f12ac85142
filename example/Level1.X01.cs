/*
 * Builds the 501 board under fiveO and the X01 options panel under menu, then makes X01Button open
 * that panel. BuildX01 puts cpuScoring on fiveO and then test. It gives test its labels, score
 * panels, row templates, keypad, and the doubles, game-shot and game-over screens. It then fills
 * menuLabel with the option lists and buttons. It relies on MainMenu having set fiveO, menu, app
 * and x01Button before it is called. It leaves the board objects in static fields for the other
 * sections to wire into.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    // The board's objects that the stats, career, tournament, social and small-screen sections wire into.
    static test scoreLog;
    static GameObject boardGame, gameOverScreen, x01GameOver, tournamentGameOver, careerGameOver, boardTrophy;
    static Button boardStatsButton, boardCheckoutButton, optionsStatsButton;

    /// <summary>The 501 board (test with cpuScoring) and the X01 options panel opened by X01Button.</summary>
    static partial void BuildX01()
    {
        // cpuScoring wakes before test, whose OnEnable reads its difficulty flags.
        var cpu = fiveO.AddComponent<cpuScoring>();
        // Four flags, all false at first, matching the four attempt counts set next and the four
        // DifficultyNames.
        cpu.difficulty = new bool[4];
        (cpu.beginnerAttempts, cpu.amateurAttempts, cpu.advancedAttempts, cpu.proAttempts) = (8, 6, 4, 2);
        // Index 0 is empty, so indices 1 to 3 give Single, Double and Treble.
        cpu.multiplier = ListOf("", "Single", "Double", "Treble");
        // These names match the clips that StartUp puts in the Darts sound group.
        cpu.dartSFX = ListOf("Dart hit 1", "Dart hit 2", "Dart hit 3");
        // The twenty segments of a standard dartboard in clockwise order from 20 at the top; each
        // of 1 to 20 appears once.
        cpu.dartboardLayout = ListOf(20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5);
        // No layer defaults are given, so this Animator starts with no declared layers or
        // transitions.
        Anim(fiveO);
        // The same test component is kept in scoreLog so that other sections can reach it.
        var board = scoreLog = fiveO.AddComponent<test>();
        board.inputs = new string[3];
        board.oneEightySFX = ListOf("One hundred and eighty 1", "One hundred and eighty 2");
        // The highlight colour is yellow; origColour keeps plain white.
        board.colourChange.normalColor = new Color(1f, 1f, 0f);
        board.origColour.normalColor = new Color(1f, 1f, 1f);

        var game = boardGame = board.game = Obj("Game", fiveO);
        // The second slot of each name pair stays null until the leg-over panel is built below.
        board.playerOneName = new[] { Label("PlayerOneName", game), null };
        board.playerTwoName = new[] { Label("PlayerTwoName", game), null };
        board.legScore = Label("LegsPlayerOne", game);
        board.legScoreCPU = Label("LegsPlayerTwo", game);
        board.legCount = Label("LegCount", game);
        var scoresPanel = board.mainScoresPanel = Obj("ScoresPanel", game);
        // Each score panel gets an Image and sits under ScoresPanel.
        GameObject Panel(string name) { var p = Obj(name, scoresPanel); p.AddComponent<Image>(); return p; }
        board.panelScores = Panel("PanelScores");
        board.panelTotal = Panel("PanelTotal");
        board.panelScoresCPU = Panel("PanelScoresCPU");
        board.panelTotalCPU = Panel("PanelTotalCPU");
        // Each start label sits inside its player's total panel, flagged initial and totals.
        foreach (var (name, panel) in new[] { ("PlayerOneStart", board.panelTotal), ("PlayerTwoStart", board.panelTotalCPU) })
        {
            var start = Label(name, panel).gameObject.AddComponent<label>();
            (start.initial, start.totals) = (true, true);
        }
        board.dartsScores = Obj("DartsThrown", game);
        // The rows are made with no parent and turned into prefabs, so they are templates and not
        // visible board objects.
        GameObject Row(string name, bool scores, bool totals, bool playerOne, bool dartsThrown = false)
        {
            var row = Label(name, null).gameObject;
            var l = row.AddComponent<label>();
            (l.scores, l.totals, l.playerScore, l.dartsThrown) = (scores, totals, playerOne, dartsThrown);
            Host.MakePrefab(row);
            return row;
        }
        board.text = Row("PlayerOneScore", true, false, true);
        board.total = Row("PlayerOneLeft", false, true, true);
        board.textCPU = Row("PlayerTwoScore", true, false, false);
        board.totalCPU = Row("PlayerTwoLeft", false, true, false);
        // The Darts row keeps its playerOne default of true and is the only row with dartsThrown
        // set.
        board.dartsThrownText = Row("Darts", false, false, true, true);

        board.input = Field("Input", game).gameObject;
        board.input.AddComponent<InputDisplay>();
        board.scoreDisplay = new[] { Field("Dart1", game).gameObject, Field("Dart2", game).gameObject, Field("Dart3", game).gameObject };
        buttons zero = null;
        // Makes the digit buttons 0 to 9; each stores its digit as a string and calls its own
        // Pressed on click.
        for (int n = 0; n < 10; n++)
        {
            var digit = Btn(n.ToString(), game).gameObject.AddComponent<buttons>();
            digit.number = n.ToString();
            digit.GetComponent<Button>().onClick.AddListener(digit.Pressed);
            // Only the first pass assigns this, so zero holds the "0" button, whose Cancel the
            // Cancel button uses.
            zero ??= digit;
        }
        board.cancel = Btn("Cancel", game, zero.Cancel).gameObject;
        // EnterButton is added before changePlayer, so each click runs it first.
        board.enter = Btn("Enter", game, app.EnterButton, board.changePlayer).gameObject;
        Btn("Undo", game, board.undoLastScore);
        // These two get no listener here; the static copies let other sections wire them.
        boardStatsButton = board.statsButton = Btn("StatsButton", game);
        boardCheckoutButton = board.checkoutButton = Btn("CheckoutButton", game);
        Btn("BoardMenu", game, app.mainMenuReturn);

        board.doublesScreen1 = Obj("DoublesScreen1", fiveO, active: false);
        Btn("PlayerOneDoubleHit", board.doublesScreen1, board.playerOneDouble);
        Btn("PlayerOneDoubleMiss", board.doublesScreen1, board.playerOneDoubleFail);
        board.doublesScreen2 = Obj("DoublesScreen2", fiveO, active: false);
        Btn("PlayerTwoDoubleHit", board.doublesScreen2, board.playerTwoDouble);
        Btn("PlayerTwoDoubleMiss", board.doublesScreen2, board.playerTwoDoubleFail);

        board.gameShotScreen = Obj("GameShotScreen", fiveO, active: false);
        board.gameShotScreenText = Label("GameShotText", board.gameShotScreen);
        // One button for each number of darts, holding "1", "2" or "3".
        foreach (var darts in new[] { "1", "2", "3" })
        {
            var shot = Btn("GameShot" + darts, board.gameShotScreen).gameObject.AddComponent<gameShot>();
            shot.button = darts;
            shot.GetComponent<Button>().onClick.AddListener(shot.Pressed);
            // Pressed is added before board.gameShot, so on each click it runs first.
            shot.GetComponent<Button>().onClick.AddListener(board.gameShot);
        }

        gameOverScreen = board.gameOverScreen = Obj("GameOverScreen", fiveO, active: false);
        board.legOverPanel = Obj("LegOverPanel", gameOverScreen, active: false);
        board.playerOneName[1] = Label("LegOverPlayerOne", board.legOverPanel);
        board.playerTwoName[1] = Label("LegOverPlayerTwo", board.legOverPanel);
        board.legDisplayPOne = Label("LegsWonPlayerOne", board.legOverPanel);
        board.legDisplayPTwo = Label("LegsWonPlayerTwo", board.legOverPanel);
        board.legDarts = Label("LegDarts", board.legOverPanel);
        x01GameOver = board.GameOverPanel = Obj("X01GameOver", gameOverScreen, active: false);
        tournamentGameOver = board.tournamentGameOver = Obj("TournamentGameOver", gameOverScreen, active: false);
        careerGameOver = board.careerGameOver = Obj("CareerGameOver", gameOverScreen, active: false);
        // The order X01, Tournament, Career fixes the index into both text arrays; for example, i
        // = 1 gives TournamentOverText1 and TournamentOverText2 inside tournamentGameOver.
        var overPanels = new[] { ("X01", x01GameOver), ("Tournament", tournamentGameOver), ("Career", careerGameOver) };
        var gameOverText1 = board.gameOverText1 = new Text[3];
        var gameOverText2 = board.gameOverText2 = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            gameOverText1[i] = Label(overPanels[i].Item1 + "OverText1", overPanels[i].Item2);
            gameOverText2[i] = Label(overPanels[i].Item1 + "OverText2", overPanels[i].Item2);
        }
        // Besides returning to the menu, this hides the X01 panel and the game-over screen and
        // reactivates Game, so the board shows its play view again next time.
        Btn("X01OverMenu", x01GameOver, app.mainMenuReturn, Close(x01GameOver), Close(gameOverScreen), Open(game));
        boardTrophy = board.trophy = Obj("Trophy", fiveO, active: false);

        // The X01 options.
        var x01Options = Obj("X01Options", menu, active: false);
        var options = x01Options.AddComponent<menuLabel>();
        options.gameType = Label("X01Total", x01Options);
        options.legs = Label("X01Legs", x01Options);
        options.difficultyText = Label("X01Difficulty", x01Options);
        options.doubles = Label("X01Doubles", x01Options);
        // The six starting totals, from 101 to 1001.
        options.totals = ListOf(101, 201, 301, 501, 701, 1001);
        options.maxLegs = 9;
        // This is the same list object as DifficultyNames, not a copy.
        options.difficulties = DifficultyNames;
        // Index 0 is "No" and index 1 is "Yes".
        options.yesNo = ListOf("No", "Yes");
        Btn("X01TotalButton", x01Options, options.changeGameType);
        Btn("X01LegsButton", x01Options, options.LegIncrease);
        Btn("X01DifficultyButton", x01Options, options.difficultyChange);
        Btn("X01DoublesButton", x01Options, options.doublesIn);
        Btn("TwoPlayer", x01Options, board.twoPlayer);
        Btn("VsComputer", x01Options, board.singlePlayer);
        optionsStatsButton = options.statsButton = Btn("X01StatsButton", x01Options);
        // fiveO is activated before StartGame runs, and the options panel is closed last.
        Btn("X01Start", x01Options, Open(fiveO), options.StartGame, Close(x01Options));
        Btn("X01Back", x01Options, Close(x01Options));
        // The board's New button calls the same StartGame as X01Start, using whatever options are
        // set.
        board.newButton = Btn("NewButton", game, options.StartGame);
        // X01Button already runs app.buttonPressMenu from MainMenu; this listener runs after it.
        x01Button.onClick.AddListener(Open(x01Options));
    }
}
