/*
 * Turns on demo mode through static settings, starts the game, and checks that the expired-demo
 * screen appears and that its Quit ends the game.
 */
using System;
using UnityEngine;
using Xunit;

public class DemoTests
{
    [Fact]
    public void ExpiredDemoShowsTheMessageAndQuits()
    {
        Levels.Demo = true;
        Levels.DemoDays = new() { 3, 21 };
        try
        {
            var play = new Play();
            var screen = play.Do("wait 0.1");
            Assert.Equal(3, Application.loadedLevel);
            Assert.Contains("ExpiredText: This demo has expired", screen);
            Assert.False(play.Game.Over);
            play.Do("Quit");
            Assert.True(play.Game.Over);
        }
        finally
        {
            // Reset in finally because these statics outlive the test and would carry into later
            // ones.
            Levels.Demo = false;
            Levels.DemoDays = new();
        }
    }
}
