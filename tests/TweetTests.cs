/*
 * Runs the tweet flow from the death panel against a local TwitterServer. It signs in with the PIN
 * read from the page the game prints for the player to open, checks that a wrong PIN is asked for
 * again, and checks the request signature for fixed inputs.
 */
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

public class TweetTests
{
	// The stand-in server on a free loopback port, with the game's API pointed at it.
	static TwitterServer Server()
	{
		// Port 0 lets the system pick a free port, and the listener is stopped so the server can
		// bind that port. A background thread does not keep the test process alive.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		TwitterServer server = new TwitterServer(port);
		new Thread(server.Run) { IsBackground = true }.Start();
		Twitter.API.baseurl = "http://127.0.0.1:" + port;
		return server;
	}

	// Opens the address the game printed last, as the player would, and reads the PIN off the page.
	static string Pin(Play play)
	{
		// Takes the last OpenURL line, because output holds everything printed since the Play
		// began.
		MatchCollection urls = Regex.Matches(play.output.ToString(), @"OpenURL (\S+)");
		string page = new HttpClient().GetStringAsync(urls[urls.Count - 1].Groups[1].Value).Result;
		return Regex.Match(page, @"<h1>(\d+)</h1>").Groups[1].Value;
	}

	static string Demo(Play play)
	{
		return play.scene.panel.GetComponent<yolo>().demo.GetComponent<UnityEngine.TextMesh>().text;
	}

	[Fact]
	public void TweetitSignsInWithThePinAndTweetsTheRun()
	{
		TwitterServer server = Server();
		try
		{
			// A second tweetit after sign-in posts again without a new OpenURL, so the sign-in is
			// kept for the rest of the run.
			Play play = Play.Dead().Run("click tweetit", "wait 2");
			play.Run("type " + Pin(play), "wait 2");
			Assert.Equal("tweeted", Demo(play));
			Assert.Contains("tweet from @player: I smashed 0 animals and walked 0.526 miles in the park before I got killed by a Wide Load Pig", play.output.ToString());
			play.Run("click tweetit", "wait 2");
			Assert.Equal(2, Regex.Matches(play.output.ToString(), "tweet from @player").Count);
			Assert.Single(Regex.Matches(play.output.ToString(), "OpenURL"));
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void AWrongPinIsRefusedAndAskedAgain()
	{
		TwitterServer server = Server();
		try
		{
			Play play = Play.Dead().Run("click tweetit", "wait 2");
			string pin = Pin(play);
			// Picks a PIN that differs from the real one, whatever the server issued.
			play.Run("type " + (pin == "1234567" ? "7654321" : "1234567"), "wait 2");
			Assert.Equal("Wrong PIN, type it again, then Return", Demo(play));
			Assert.DoesNotContain("tweet from", play.output.ToString());
			play.Run("type " + pin, "wait 2");
			Assert.Equal("tweeted", Demo(play));
		}
		finally
		{
			server.Stop();
		}
	}

	[Fact]
	public void RequestsAreSignedAsTwitterDocumentsIt()
	{
		Dictionary<string, string> parameters = new Dictionary<string, string>
		{
			{ "status", "Hello Ladies + Gentlemen, a signed OAuth request!" },
			{ "include_entities", "true" },
			{ "oauth_consumer_key", "xvz1evFS4wEEPTGEFPHBog" },
			{ "oauth_nonce", "kYjzVBB8Y0ZFabxSWbWovY3uYSQ2pTgmZeNu2VS4cg" },
			{ "oauth_signature_method", "HMAC-SHA1" },
			{ "oauth_timestamp", "1318622958" },
			{ "oauth_token", "379629081-TrCcUDmFiGpMDrEGElAFRpVFFO2IwXVlP3tqZFKd" },
			{ "oauth_version", "1.0" },
		};
		// The nonce and timestamp are fixed, so the HMAC-SHA1 signature always comes out the same
		// and can be compared with one Base64 string.
		string signature = Twitter.API.Signature("POST", "https://api.twitter.com/1.1/statuses/update.json", parameters, "kAcSOqF21Fu85e7zjz7ZN2U4ZRhfV3WpwPAoE3Z7kBw", "LswwdoUaIvS8ltyTt5jkRh4J50vUPVVHtR2YPi5kE");
		Assert.Equal("hCtSmYh+iHYCEqBWrE7C7hYmtUk=", signature);
	}
}
