using System;

public static class Program
{
    /// <summary>Plays the game from typed commands; saves go to the folder given, else ./save.</summary>
    public static void Main(string[] args)
    {
        var game = new Game(args.Length > 0 ? args[0] : "save", Console.Out);
        game.Play(Console.In);
    }
}
