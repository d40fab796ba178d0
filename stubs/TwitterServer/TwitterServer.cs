// A plain stand-in for the Twitter service (the real one is not reachable here): the PIN sign-in and the
// posting that the game's Twitter API uses, on 127.0.0.1. Tokens live in memory; signatures are not
// checked. Start: dotnet run --project stubs/TwitterServer [port] (8080 by default).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

public class TwitterServer
{
	HttpListener listener = new HttpListener();
	Dictionary<string, string> pins = new Dictionary<string, string>();
	HashSet<string> signedin = new HashSet<string>();
	Random random = new Random();

	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		TwitterServer server = new TwitterServer(port);
		Console.WriteLine("Twitter stand-in on http://127.0.0.1:" + port);
		server.Run();
	}

	public TwitterServer(int port)
	{
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
	}

	public void Run()
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return;
			}
			Answer(context);
		}
	}

	public void Stop()
	{
		listener.Close();
	}

	void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		Dictionary<string, string> oauth = OAuth(request.Headers["Authorization"]);
		string token = oauth.GetValueOrDefault("oauth_token", "");
		int status = 200;
		string answer;
		lock (pins)
		{
			switch (request.Url.AbsolutePath)
			{
				case "/oauth/request_token":
					token = Token();
					pins[token] = random.Next(1000000, 10000000).ToString();
					answer = "oauth_token=" + token + "&oauth_token_secret=" + Token() + "&oauth_callback_confirmed=true";
					break;
				case "/oauth/authorize":
					string pin = pins.GetValueOrDefault(request.QueryString["oauth_token"] ?? "");
					status = pin == null ? 404 : 200;
					answer = pin == null ? "No such request token" : "<html><body><p>Enter this PIN in the game:</p><h1>" + pin + "</h1></body></html>";
					break;
				case "/oauth/access_token":
					if (pins.ContainsKey(token) && pins[token] == oauth.GetValueOrDefault("oauth_verifier"))
					{
						pins.Remove(token);
						token = Token();
						signedin.Add(token);
						answer = "oauth_token=" + token + "&oauth_token_secret=" + Token() + "&user_id=1&screen_name=player";
					}
					else
					{
						status = 401;
						answer = "Invalid PIN";
					}
					break;
				case "/1.1/statuses/update.json":
					// Tweets of any length, and repeats of an earlier tweet, are posted here. The
					// real statuses/update rejects duplicates and text over its length limit.
					string tweet = HttpUtility.ParseQueryString(new StreamReader(request.InputStream).ReadToEnd())["status"];
					if (signedin.Contains(token) && !string.IsNullOrEmpty(tweet))
					{
						Console.WriteLine("tweet from @player: " + tweet);
						// The answer carries only the text, where the real service returns a full
						// tweet object with its id and user.
						answer = "{\"text\":\"" + HttpUtility.JavaScriptStringEncode(tweet) + "\"}";
					}
					else
					{
						status = 401;
						answer = "Could not authenticate you";
					}
					break;
				default:
					status = 404;
					answer = "Not found";
					break;
			}
		}
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.StatusCode = status;
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	string Token()
	{
		return Guid.NewGuid().ToString("N");
	}

	// The key="value" pairs of an "OAuth ..." Authorization header.
	static Dictionary<string, string> OAuth(string header)
	{
		Dictionary<string, string> pairs = new Dictionary<string, string>();
		if (header != null && header.StartsWith("OAuth "))
		{
			foreach (string part in header.Substring(6).Split(','))
			{
				string[] pair = part.Trim().Split('=', 2);
				if (pair.Length == 2)
				{
					pairs[Uri.UnescapeDataString(pair[0])] = Uri.UnescapeDataString(pair[1].Trim('"'));
				}
			}
		}
		return pairs;
	}
}
