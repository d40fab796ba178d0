// The start: builds the scene, then plays the commands read from standard input
// (dotnet run --project example < play.txt).
using System;

public static class Program
{
	public static void Main()
	{
		Commands commands = new Commands(Scene.Build());
		string line;
		while (!commands.quit && (line = Console.ReadLine()) != null)
		{
			commands.Run(line);
		}
	}
}
