using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Starts the game at the menu and reads the typed commands from standard input until quit, the
/// game's own exit or the end of input.
/// </summary>
static class Program
{
    static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Console.InputEncoding = Encoding.UTF8;
        Game.Boot();
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (!Commands.Execute(line))
                break;
        }
    }
}
