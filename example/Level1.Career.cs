/*
 * Builds level 1's career screens. A hidden difficulty chooser leads to a hidden map panel. Each
 * of the map's country buttons opens fiveO, starts that country's match and calls career.begin.
 * The file also gives the board's trophy one mesh per difficulty and sends the career game-over
 * screen back to the main menu. BuildCareerVenue separately fills level 2's cameraSetup with one
 * stage colour, flag and sign per country, in country order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Levels
{
    /// <summary>
    /// The career in level 1: the difficulty panel opened by CareerButton and the map of countries, each
    /// starting its match and taking the player to the venue; the board's trophy and career game-over way back.
    /// </summary>
    static partial void BuildCareer()
    {
        // Both panels start inactive under the menu. CareerButton opens the chooser, and only
        // CareerSelect opens the map.
        var choose = Obj("CareerDifficulty", menu, active: false);
        var difficulty = choose.AddComponent<careerDifficulty>();
        difficulty.difficultyText = Label("CareerDifficultyText", choose);
        difficulty.difficulties = DifficultyNames;

        var mapPanel = Obj("CareerMap", menu, active: false);
        var mode = mapPanel.AddComponent<career>();
        mode.map = Obj("CareerList", mapPanel);
        // The list animator starts at ListInitial. The loop declares a chain of three states: Down
        // steps ListInitial, ListDown1, ListDown2, and Up steps back. Nothing is declared for Down
        // from ListDown2.
        var list = Anim(mode.map, "ListInitial");
        foreach (var (from, to) in new[] { ("ListInitial", "ListDown1"), ("ListDown1", "ListDown2") })
        {
            list.DeclareTransition(from, "Down", true, to);
            list.DeclareTransition(to, "Up", true, from);
        }
        mode.up = Btn("Up", mapPanel, mode.UpList);
        mode.down = Btn("Down", mapPanel, mode.DownList);
        // Opponent i+1 is named "Pro " plus that number, and index i feeds country i's Pro label
        // below, so the list must hold Countries entries.
        mode.opponents = Enumerable.Range(1, Countries).Select(i => "Pro " + i).ToList();
        // completedCountries gets one completedLevels per difficulty name, in DifficultyNames
        // order.
        foreach (var _ in DifficultyNames) mode.completedCountries.Add(new career.completedLevels());
        var medals = new[] { new Color(0.8f, 0.5f, 0.2f), new Color(0.75f, 0.75f, 0.75f), new Color(1f, 0.84f, 0f), new Color(0.9f, 0.9f, 1f) };
        for (int i = 0; i < Countries; i++)
        {
            var country = Btn("Country" + (i + 1), mode.map);
            country.gameObject.AddComponent<CanvasRenderer>();
            var setup = country.gameObject.AddComponent<careerSetup>();
            (setup.careerIndex, setup.noOfLegs, setup.total) = (i, 1 + i / 4, 501);
            setup.number = Label(country.name + "Number", country.gameObject, (i + 1).ToString());
            setup.pro = Label(country.name + "Pro", country.gameObject, mode.opponents[i]);
            // Only the first country has its Locked marker hidden at the start.
            setup.locked = Obj(country.name + "Locked", country.gameObject, active: i > 0);
            // Every country gets the same four medal colours, each as a ColorBlock with only
            // normalColor set.
            setup.unlockedColours = medals.Select(c => new ColorBlock { normalColor = c }).ToList();
            // Listeners added here run in this order: open fiveO, start this country's game, then
            // career.begin.
            foreach (var call in new[] { Open(fiveO), setup.StartGame, mode.begin }) country.onClick.AddListener(call);
            mode.countries.Add(country);
        }
        Btn("CareerMapBack", mapPanel, Close(mapPanel));

        Btn("CareerDifficultyButton", choose, difficulty.changeDifficulty);
        // CareerSelect opens the map, then runs setDifficulty, then closes the chooser.
        Btn("CareerSelect", choose, Open(mapPanel), difficulty.setDifficulty, Close(choose));
        Btn("CareerDifficultyBack", choose, Close(choose));
        careerButton.onClick.AddListener(Open(choose));

        var trophy = boardTrophy.AddComponent<trophies>();
        // One trophy mesh per difficulty under boardTrophy, in DifficultyNames order.
        trophy.trophiesMesh = DifficultyNames.Select(n => Obj(n + "CareerTrophy", boardTrophy)).ToList();
        Anim(boardTrophy, "BronzeTrophie");
        Btn("CareerOverMenu", careerGameOver, app.mainMenuReturn);
    }

    /// <summary>Level 2, the venue: cameraSetup with the country's flag, stage colour and sign, then the board.</summary>
    static partial void BuildCareerVenue()
    {
        var venue = Obj("Venue").AddComponent<cameraSetup>();
        // Each painted object gets its own new Material, so the flag and the stage do not share
        // one.
        GameObject Painted(string name) { var o = Obj(name); o.AddComponent<Renderer>().material = new Material(); return o; }
        venue.flag = Painted("Flag");
        venue.stage = Painted("Stage");
        venue.sign = new Material();
        for (int i = 1; i <= Countries; i++)
        {
            // Index i−1 holds country i's colour, red rising with the number. If Countries were 8,
            // country 2 would get 2/8 = 0.25 and the last country 1.
            venue.stageColour.Add(new Color(i / (float)Countries, 0f, 0f));
            venue.countryFlags.Add(new Texture { name = "Flag " + i });
            venue.countrySign.Add(new Texture { name = "Sign " + i });
        }
        venue.numberLegs = Label("VenueLegs", venue.gameObject);
        // VenueIntro is given no parent and is listed in toHide.
        venue.toHide.Add(Label("VenueIntro", null, "Walk-on").gameObject);
    }
}
