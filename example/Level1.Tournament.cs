/*
 * Builds the tournament in two parts. The first is a setup panel under the menu with buttons for
 * players (16 or 32), legs 1–5, difficulty and doubles. The second is a hidden top-level bracket
 * screen with its own Canvas, holding the 16 and 32 tables, their round containers, a match-panel
 * prefab and 32-slot player lists. Start and Resume open the bracket first, then run
 * TournamentSetup.startTournament before the Tournament starts or resumes. Matches play on fiveO,
 * and TournamentContinue hands each result back and swaps the board for the bracket.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>
    /// The tournament: the setup panel opened by TournamentButton and the bracket screen (16 and 32
    /// tables, round containers, match-panel prefab, trophies) whose matches are played on the 501 board.
    /// </summary>
    static partial void BuildTournament()
    {
        // Inactive until Start or Resume: Tournament.Start reads newGame, which they set.
        var screen = Obj("Tournament", active: false);
        // The bracket's own Canvas. Game.Screen hides everything under a disabled Canvas, and
        // TournamentContinue re-enables this one.
        var canvas = screen.AddComponent<Canvas>();
        var knockout = screen.AddComponent<Tournament>();
        var game = knockout.game = Obj("TournamentGame", screen);
        knockout.match = fiveO;
        knockout.winner = Label("TournamentWinner", screen);

        // One controller for both tables: layer 1 moves along the 16 table, layer 2 along the 32 table.
        knockout.sixteenComp = ListOf("RoundLeft", "QuarterLeft", "SemiLeft", "FinalLeft");
        // thirtyTwoComp is the left half of the 32 bracket up to Final32.
        knockout.thirtyTwoComp = ListOf("LeftRound32", "LeftSecond32", "LeftQuarter32", "LeftSemi32", "Final32");
        // views32 adds the right side back out, nine views in all: LeftRound32 through Final32 to
        // RightRound32.
        var views32 = knockout.thirtyTwoComp.Concat(new[] { "RightSemi32", "RightQuarter32", "RightSecond32", "RightRound32" }).ToList();
        GameObject Table(string name, int size, List<Text> texts)
        {
            var table = Obj(name, game);
            var anim = Anim(table, "Idle", "RoundLeft", "LeftRound32");
            // Both tables declare both chains, so either table's animator accepts the 16 and the
            // 32 views.
            foreach (var views in new[] { knockout.sixteenComp, views32 })
                for (int v = 1; v < views.Count; v++)
                {
                    // On the 16 chain, Right steps RoundLeft, QuarterLeft, SemiLeft, FinalLeft,
                    // and Left steps back one view.
                    anim.DeclareTransition(views[v - 1], "Right", true, views[v]);
                    anim.DeclareTransition(views[v], "Left", true, views[v - 1]);
                }
            // Slots come in pairs: Sixteen's Pair3 holds Sixteen5 and Sixteen6, added in that
            // order, so texts[p] is slot p+1.
            for (int p = 0; p < size; p += 2)
            {
                var pair = Obj(name + "Pair" + (p / 2 + 1), table);
                pair.AddComponent<GridLayoutGroup>();
                texts.Add(Label(name + (p + 1), pair));
                texts.Add(Label(name + (p + 2), pair));
            }
            return table;
        }
        knockout.tournamentTable = Table("Sixteen", 16, knockout.sixteenTexts);
        knockout.tournamentTableTwo = Table("ThirtyTwo", 32, knockout.thirtyTwoTexts);
        // Four passes give the 16 table rounds 2–4 (r < 3 skips the fourth) and each side of the
        // 32 table rounds 2–5.
        for (int r = 0; r < 4; r++)
        {
            if (r < 3) knockout.rounds.Add(Obj("SixteenRound" + (r + 2), knockout.tournamentTable));
            knockout.roundsL.Add(Obj("ThirtyTwoLeftRound" + (r + 2), knockout.tournamentTableTwo));
            knockout.roundsR.Add(Obj("ThirtyTwoRightRound" + (r + 2), knockout.tournamentTableTwo));
        }
        knockout.matchPanel = Obj("MatchPanel");
        knockout.matchPanel.AddComponent<GridLayoutGroup>();
        // The match panel is made a prefab, leaving no live copy of its own in the scene.
        Host.MakePrefab(knockout.matchPanel);
        // Six roundProgress entries, each with its own empty name list.
        for (int r = 0; r < 6; r++) knockout.round.Add(new Tournament.roundProgress { roundNames = new List<Text>() });
        // names, added and eliminated get 32 slots each, enough for the larger table.
        knockout.names = Enumerable.Repeat("", 32).ToList();
        knockout.added = Enumerable.Repeat(0, 32).ToList();
        knockout.eliminated = Enumerable.Repeat(0, 32).ToList();
        // Thirty forenames, matched by thirty surnames below.
        knockout.opponentForenames = ListOf("Adam", "Barry", "Colin", "Dean", "Eddie", "Frank", "Gary", "Harry", "Ian", "Jack",
            "Kevin", "Lee", "Mark", "Neil", "Owen", "Paul", "Ray", "Steve", "Tony", "Wayne",
            "Alan", "Bob", "Carl", "Dave", "Glen", "John", "Keith", "Martin", "Phil", "Simon");
        knockout.opponentSurnames = ListOf("Adams", "Baker", "Clarke", "Davies", "Evans", "Fisher", "Green", "Hughes", "Irwin", "Jones",
            "King", "Lewis", "Moore", "Nolan", "Owens", "Price", "Reid", "Smith", "Taylor", "Walsh",
            "Bell", "Cole", "Ford", "Hall", "Hunt", "Marsh", "Parker", "Stone", "Ward", "Young");

        Btn("Proceed", game, knockout.advanceGame);
        knockout.leftProceed = Btn("MoveLeft", game, knockout.moveLeft);
        // The move buttons are also stored on the Tournament as leftProceed and rightProceed.
        knockout.rightProceed = Btn("MoveRight", game, knockout.moveRight);
        Btn("TournamentMenu", screen, app.backToMenuTournament);

        knockout.trophies = Obj("TournamentTrophies", screen, active: false);
        var trophy = knockout.trophies.AddComponent<trophies>();
        trophy.tournament = true;
        trophy.trophiesMesh = DifficultyNames.Select(n => Obj(n + "TournamentTrophy", knockout.trophies)).ToList();
        // Each trophy gets an Image whose sprite shares the mesh's name, so Game.Screen lists it
        // as art.
        foreach (var mesh in trophy.trophiesMesh) mesh.AddComponent<Image>().sprite = new Sprite { name = mesh.name };
        Anim(knockout.trophies, "BronzeTrophie");

        // The match's way back: the result goes to the bracket, the board closes, the bracket shows again.
        Btn("TournamentContinue", tournamentGameOver, scoreLog.playerStillIn, () => canvas.enabled = true,
            Close(tournamentGameOver), Close(gameOverScreen), Open(boardGame), Close(fiveO));
        // Leaving from game over uses the same backToMenuTournament as the bracket's menu button.
        Btn("TournamentOverMenu", tournamentGameOver, app.backToMenuTournament);

        // The setup panel doubles as the Tournament's tournamentScreen.
        var panel = knockout.tournamentScreen = Obj("TournamentSetup", menu, active: false);
        var setup = panel.AddComponent<TournamentSetup>();
        setup.noOfPlayers = Label("TournamentPlayers", panel);
        setup.legsText = Label("TournamentLegs", panel);
        setup.difficultyText = Label("TournamentDifficulty", panel);
        setup.doublesText = Label("TournamentDoubles", panel);
        // The four setting lists; difficulty reuses DifficultyNames.
        setup.players = ListOf(16, 32);
        setup.legs = ListOf(1, 2, 3, 4, 5);
        setup.difficulty = DifficultyNames;
        setup.doubles = ListOf("No", "Yes");
        Btn("TournamentPlayersButton", panel, setup.playerNumberChange);
        Btn("TournamentLegsButton", panel, setup.legsNumberChange);
        Btn("TournamentDifficultyButton", panel, setup.difficultyChange);
        Btn("TournamentDoublesButton", panel, setup.doublesChange);
        // Opened first, so that Tournament has woken before startTournament writes into it.
        Btn("TournamentStart", panel, Open(screen), setup.startTournament, knockout.startNewTournament, Close(panel));
        // Resume runs the same sequence as Start, with resumeTournament in place of
        // startNewTournament. It is stored as resumeButton.
        setup.resumeButton = Btn("TournamentResume", panel, Open(screen), setup.startTournament, knockout.resumeTournament, Close(panel));
        // Back after a tournament leaves through the level reload that gives the next one a fresh bracket.
        Btn("TournamentBack", panel, app.backToMenuTournament, Close(panel));
        // TournamentButton only opens the setup panel; the bracket stays hidden until Start or
        // Resume.
        tournamentButton.onClick.AddListener(Open(panel));
    }
}
