// The start: the stand-in for the Unity player, reading one command a line from standard input; its end quits.
using System;

static class Program
{
    static void Main()
    {
        Player player = new Player(Console.Out);
        player.Start();
        string line;
        while (player.Running && (line = Console.ReadLine()) != null)
            player.Execute(line);
        player.Execute("quit");
    }
}
