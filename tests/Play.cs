using System;
using System.IO;
using Xunit;

// The scripts keep their state in statics, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A game started as the start does, in a save folder of its own, driven by typed commands.</summary>
public sealed class Play
{
    public readonly string Dir;
    public readonly Game Game;
    readonly StringWriter log = new StringWriter();

    public Play(string dir = null)
    {
        Dir = dir ?? Path.Combine(Path.GetTempPath(), "darts-" + Guid.NewGuid().ToString("N"));
        Game = new Game(Dir, log);
    }

    /// <summary>Runs the commands and returns the screen after the last.</summary>
    public string Do(params string[] commands)
    {
        foreach (var c in commands) Game.Do(c);
        return Game.Screen();
    }

    /// <summary>Everything printed so far: screens, sounds, logs.</summary>
    public string Output => log.ToString();

    /// <summary>The same save folder, started again.</summary>
    public Play Restart() => new Play(Dir);
}
