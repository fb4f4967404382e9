// Starts the game: the main menu, then one typed command a line (see the README).
using System;

var game = new Game(args.Length > 0 ? args[0] : "playerprefs.txt", Console.Out);
string line;
while ((line = Console.ReadLine()) != null && game.Execute(line)) { }
