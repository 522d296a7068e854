using System;
using UnityEngine;

// The start: plays the engine's part for the game's scenes and reads one typed command a line
// from standard input until `quit`, the end of input, or the game's own Quit.
Console.WriteLine(Commands.Help);
Commands.Start();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
{
    Console.WriteLine("> " + line.Trim());
    Commands.Run(line);
}
