// The start: opens the menu and carries out the player's typed commands, one a line, until quit.
using System;

static class Program
{
    static void Main()
    {
        var game = new Game();
        Console.WriteLine(game.Show());
        string line;
        while (!game.Quit && (line = Console.ReadLine()) != null)
        {
            string output = game.Run(line);
            if (output != "") Console.WriteLine(output);
        }
    }
}
