/*
 * The game's start: builds the navigation scene, then runs the commands read from standard input,
 * one a line, until quit or the end of the input.
 */
using System;

public static class Program
{
	public static void Main()
	{
		GameHost.Start();
		string line;
		while ((line = Console.In.ReadLine()) != null)
			if (line.Trim() != "" && !GameHost.Run(line))
				break;
	}
}
