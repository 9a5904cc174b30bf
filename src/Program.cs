/*
 * Entry point: creates the game, runs it until Exit, then disposes it.
 */
using System;

namespace Dermo
{
    static class Program
    {
        static Game1 game;

        internal static void RunGame()
        {
            game = new Game1();
            game.Run();
            game.Dispose();
        }
        [STAThread]
        static void Main(string[] args)
        {
            RunGame();
        }
    }
}
