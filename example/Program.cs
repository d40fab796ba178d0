// The start: builds the scene, then plays the commands read from standard input
// (dotnet run --project example < play.txt). The Twitter API goes to TWITTER_URL, by default the
// stand-in server on this machine (dotnet run --project stubs/TwitterServer).
using System;

public static class Program
{
	public static void Main()
	{
		Twitter.API.baseurl = Environment.GetEnvironmentVariable("TWITTER_URL") ?? "http://127.0.0.1:8080";
		Commands commands = new Commands(Scene.Build());
		string line;
		while (!commands.quit && (line = Console.ReadLine()) != null)
		{
			commands.Run(line);
		}
	}
}
