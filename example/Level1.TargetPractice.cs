/*
 * Builds target practice as a hidden top-level panel opened by TargetPracticeButton. The panel
 * holds a dartboard of twenty numbered segments plus two bulls, five score rows, hit-count
 * buttons, a mode chooser and an end screen of four five-row columns. The target component holds
 * every row, text and button, plus per-row lists sized here to five. Each hit button first sends
 * its count through a buttons component and then runs target.throwing.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>
    /// Target practice (target, segment, buttons with other), opened by TargetPracticeButton: the board's
    /// segments, the five score rows with the hit buttons, the mode choice and the end screen.
    /// </summary>
    static partial void BuildTargetPractice()
    {
        var panel = Obj("TargetPractice", active: false);
        // Both transitions use the Zoom parameter, differing only in their flag and direction, so
        // one parameter moves between the two idle states.
        var zoom = Anim(panel, "ZoomOutIdle");
        zoom.DeclareTransition("ZoomOutIdle", "Zoom", true, "ZoomIdle");
        zoom.DeclareTransition("ZoomIdle", "Zoom", false, "ZoomOutIdle");
        var practice = panel.AddComponent<target>();
        var game = Obj("TargetGame", panel);
        var end = Obj("TargetGameOver", panel, active: false);
        practice.game = game;
        practice.gameOverScreen = end;
        practice.sizeIncrease = 50;
        // rowList, hit, noOfThrown, accuracy and segmentNo each hold one entry per score row, five
        // in all, matching the rows built below.
        practice.rowList = Enumerable.Range(0, 5).Select(_ => new target.RowList()).ToList();
        practice.hit = ListOf(0f, 0f, 0f, 0f, 0f);
        practice.noOfThrown = ListOf(0f, 0f, 0f, 0f, 0f);
        practice.accuracy = ListOf(0f, 0f, 0f, 0f, 0f);
        practice.segmentNo = ListOf("", "", "", "", "");

        // The board: a segment button for each number, then the bulls, which can be hit once zoomed in.
        var board = Obj("Dartboard", game);
        // Segment n sits at index n−1, so segmentButtons[0] is Segment1.
        practice.segmentButtons = Enumerable.Range(1, 20).Select(n => SegmentButton("Segment" + n, n.ToString(), board)).ToArray();
        practice.bull = SegmentButton("Bull", "Bull", board);
        // The outer bull sends "25", the bull sends "Bull".
        practice.outerBull = SegmentButton("OuterBull", "25", board);
        Btn("Zoom", board, practice.zoom);

        practice.segmentToHit = Label("SegmentToHit", game);
        practice.noOfRounds = Label("TargetRounds", game);
        practice.numberRow = Obj("NumberRow", game);
        practice.scoreRows = new GameObject[5];
        practice.targetScores = new Text[5];
        practice.totalAccuracy = new Text[5];
        for (int x = 0; x < 5; x++)
        {
            var row = practice.scoreRows[x] = Obj("TargetRow" + (x + 1), game);
            practice.targetScores[x] = Label("TargetSegment" + (x + 1), row);
            practice.totalAccuracy[x] = Label("TargetAccuracy" + (x + 1), row);
        }

        // A turn's score box shows the hits just entered on the current row.
        var box = Obj("ScoreBox");
        box.AddComponent<Text>();
        // The score box becomes a prefab carrying a Text and a label flagged for target practice.
        box.AddComponent<label>().targetPractice = true;
        Host.MakePrefab(box);
        practice.score = box;

        // Four buttons, Hits0 to Hits3. Hits2 sends "2" to targetPracticePress and then throwing
        // runs.
        for (int n = 0; n <= 3; n++)
        {
            var hits = Btn("Hits" + n, game);
            var press = hits.gameObject.AddComponent<buttons>();
            press.other = true;
            press.number = n.ToString();
            hits.onClick.AddListener(press.targetPracticePress);
            hits.onClick.AddListener(practice.throwing);
        }
        Btn("UndoTurn", game, practice.undoScore);
        Btn("RestartPractice", game, practice.resetButtonPress);

        var modes = Obj("TargetModes", game);
        Btn("RoundsButton", modes, practice.roundsNumber);
        // Each mode button sets its mode and then closes the chooser.
        practice.modes = new[] {
            Btn("SinglesMode", modes, practice.singlesMode, Close(modes)).gameObject,
            Btn("DoublesMode", modes, practice.doublesMode, Close(modes)).gameObject,
            Btn("TriplesMode", modes, practice.triplesMode, Close(modes)).gameObject };
        // ResetPractice resets and reopens the mode chooser.
        Btn("ResetPractice", game, practice.reset, Open(modes));

        string[] ends = { "TargetEnd", "HitsEnd", "ThrownEnd", "AccuracyEnd" };
        // endTexts[c][x] is column c, row x, so TargetEnd3 lands in endTexts[0][2].
        var endTexts = ends.Select(_ => new Text[5]).ToArray();
        for (int x = 0; x < 5; x++)
            for (int c = 0; c < ends.Length; c++)
                endTexts[c][x] = Label(ends[c] + (x + 1), end);
        practice.targetsEnd = endTexts[0];
        practice.hitsEnd = endTexts[1];
        practice.thrownEnd = endTexts[2];
        practice.accuracyEnd = endTexts[3];
        // NewPractice resets, hides the end screen, then shows the game and the mode chooser
        // together.
        Btn("NewPractice", end, practice.reset, Close(end), Open(game), Open(modes));

        Btn("TargetMenu", panel, app.buttonPressMenu, Close(panel));
        targetPracticeButton.onClick.AddListener(Open(panel));
    }

    /// <summary>
    /// A board segment: a button with an Image and a segment whose number text goes to
    /// segment.Pressed on click.
    /// </summary>
    static Button SegmentButton(string name, string number, GameObject board)
    {
        var button = Btn(name, board);
        button.gameObject.AddComponent<Image>();
        var seg = button.gameObject.AddComponent<segment>();
        seg.number = number;
        button.onClick.AddListener(seg.Pressed);
        return button;
    }
}
