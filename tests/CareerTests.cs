/*
 * Drives career mode through Play. OpenMap grants the bundle item and steps from the title to the
 * country map at a chosen difficulty, Visit types a score, and Painted reads a named object's
 * material. One test wins a one-leg match and checks the trophy, the end texts and that Country2
 * opens after Restart only at the difficulty it was won on. The other test loses and checks that
 * Country2 stays shut.
 */
using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

public class CareerTests
{
    /// <summary>Pays, as only a test may, then opens the career map at the difficulty a player picks.</summary>
    static string OpenMap(Play play, int harder)
    {
        StoreInventory.GiveItem("bundle_item_id", 1);
        // harder is how many times the difficulty button is pressed before CareerSelect. With 1,
        // the steps end CareerButton, CareerDifficultyButton, CareerSelect, wait 0.1.
        return play.Do(new[] { "wait 2.1", "Title", "wait 0.1", "CareerButton" }
            .Concat(Enumerable.Repeat("CareerDifficultyButton", harder)).Concat(new[] { "CareerSelect", "wait 0.1" }).ToArray());
    }

    /// <summary>
    /// The score "141", for example, becomes the steps 1, 4, 1, Enter, wait 5.
    /// </summary>
    static string Visit(Play play, string score) => play.Do(score.Select(c => c.ToString()).Append("Enter").Append("wait 5").ToArray());

    static Material Painted(string name) => Game.Find(name).GetComponent<Renderer>().material;

    [Fact]
    public void ACountryWonIsSavedAtItsDifficultyAndOpensTheNextAcrossARestart()
    {
        var play = new Play();
        Assert.Contains("[Country1] [Country2 (off)]", OpenMap(play, 1));
        // The opponent's name is absent at 8.9 s but present 0.2 s later, so the test expects the
        // match screen to appear between the two.
        var screen = play.Do("Country1", "wait 8.9");
        Assert.DoesNotContain("PlayerOneName", screen);
        Assert.Equal("Flag 1", Painted("Flag").mainTexture.name);
        Assert.Equal(1f / 12, Painted("Stage").color.r);
        screen = play.Do("wait 0.2");
        Assert.Contains("PlayerTwoName: Pro 1", screen);
        Assert.Contains("LegCount: First to 1 leg", screen);

        // 180 + 180 + 141 = 501, so the third visit is expected to finish the only leg.
        Visit(play, "180");
        Visit(play, "180");
        Assert.Contains("Game Shot & Match!", Visit(play, "141"));
        play.Do("GameShot3", "wait 5.5");
        Assert.True(Game.Find("SilverCareerTrophy").activeInHierarchy);
        Assert.False(Game.Find("BronzeCareerTrophy").activeSelf);
        screen = play.Do("wait 6.5");
        Assert.Contains("CareerOverText1: Champion!", screen);
        Assert.Contains("CareerOverText2: Player 1 Wins!", screen);

        // The way back: the menu, on the right side.
        screen = play.Do("CareerOverMenu", "wait 2");
        Assert.Contains("[CareerButton]", screen);
        Assert.True(Game.Find("Main Camera").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("RightIdle"));
        Assert.Empty(Host.Errors);

        play = play.Restart();
        // At the lowest difficulty Country2 stays shut. Pressing the difficulty button once, as in
        // the won run, is expected to open it.
        Assert.Contains("[Country1] [Country2 (off)]", OpenMap(play, 0));
        screen = play.Do("CareerMapBack", "CareerButton", "CareerDifficultyButton", "CareerSelect", "wait 0.1");
        Assert.Contains("[Country1] [Country2] [Country3 (off)]", screen);
        Assert.Contains("PlayerTwoName: Pro 2", play.Do("Country2", "wait 9.1"));
        Assert.Equal("Flag 2", Painted("Flag").mainTexture.name);
        Assert.Equal(2f / 12, Painted("Stage").color.r);
    }

    [Fact]
    public void ALostMatchLeavesTheNextCountryShut()
    {
        var play = new Play();
        OpenMap(play, 3);
        var screen = play.Do("Country1", "wait 9.1");
        // Scores nothing until the screen shows CareerOver, capped at 40 visits so the loop ends
        // even if the career never does.
        for (int visit = 0; visit < 40 && !screen.Contains("CareerOver"); visit++) screen = Visit(play, "0");
        screen = play.Do("wait 6");
        Assert.Contains("CareerOverText2: Pro 1 Wins!", screen);
        Assert.False(Game.Find("PlatinumCareerTrophy").activeInHierarchy);

        play.Do("CareerOverMenu", "wait 2");
        Assert.Contains("[Country1] [Country2 (off)]", OpenMap(play.Restart(), 3));
        Assert.Empty(Host.Errors);
    }
}
