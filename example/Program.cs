// The example that does Unity's part: it builds the scene named on the command line (Menu when
// none is), then reads commands from standard input, one a line, until the input ends or the game
// quits. Commands.cs reads the commands, Scenes.cs builds the scenes.
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Commands.Setup();
		Host.Load(args.Length > 0 ? args[0] : "Menu");
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
			Commands.Run(line);
	}
}
