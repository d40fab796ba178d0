/*
 * Runs Twitter's PIN-based OAuth 1.0a sign-in and posts a status, all from Unity coroutines. A
 * caller runs GetRequestToken, passes the token to OpenAuthorizationPage so the user can read a
 * PIN in the browser, then runs GetAccessToken with that token and PIN and hands its
 * AccessTokenResponse to PostTweet. Every call builds fresh protocol fields with OAuth, and Post
 * signs them through Signature and sends the form; the two token calls parse the reply with
 * Answer. Each callback fires only after the coroutine resumes past its WWW, so these methods must
 * be driven as coroutines.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace Twitter
{
	/// <summary>
	/// success is true exactly when response is non-null, so a false call always comes with a null
	/// response.
	/// </summary>
	public delegate void AccessTokenCallback (bool success, AccessTokenResponse response);

	public delegate void RequestTokenCallback (bool success, RequestTokenResponse response);

	/// <summary>
	/// Reports only whether the transport finished without a WWW error; the reply body is not read.
	/// </summary>
	public delegate void PostTweetCallback (bool success);

	/// <summary>
	/// Twitter's PIN sign-in and posting, as coroutines over WWW that answer through the callbacks above.
	/// Each request carries an OAuth 1.0a Authorization header signed with HMAC-SHA1.
	/// </summary>
	public class API
	{
		// A setting: Twitter's own address unless the game is pointed elsewhere.
		public static string baseurl = "https://api.twitter.com";

		public static IEnumerator GetRequestToken(string consumerKey, string consumerSecret, RequestTokenCallback callback)
		{
			Dictionary<string, string> oauth = OAuth(consumerKey, null);
			// "oob" asks for out-of-band verification, which makes the service show a PIN instead
			// of redirecting.
			oauth["oauth_callback"] = "oob";
			WWW web = Post("/oauth/request_token", oauth, new Dictionary<string, string>(), consumerSecret, null);
			yield return web;
			Dictionary<string, string> answer = Answer(web);
			RequestTokenResponse response = null;
			if (answer != null)
			{
				response = new RequestTokenResponse();
				// Indexing cannot throw here, since Answer returns null unless both token keys are
				// present.
				response.Token = answer["oauth_token"];
				response.TokenSecret = answer["oauth_token_secret"];
			}
			callback(response != null, response);
		}

		public static void OpenAuthorizationPage(string requestToken)
		{
			Application.OpenURL(baseurl + "/oauth/authorize?oauth_token=" + Encode(requestToken));
		}

		public static IEnumerator GetAccessToken(string consumerKey, string consumerSecret, string requestToken, string pin, AccessTokenCallback callback)
		{
			Dictionary<string, string> oauth = OAuth(consumerKey, requestToken);
			oauth["oauth_verifier"] = pin;
			WWW web = Post("/oauth/access_token", oauth, new Dictionary<string, string>(), consumerSecret, null);
			yield return web;
			Dictionary<string, string> answer = Answer(web);
			AccessTokenResponse response = null;
			if (answer != null)
			{
				response = new AccessTokenResponse();
				response.Token = answer["oauth_token"];
				response.TokenSecret = answer["oauth_token_secret"];
				// The two user fields end up null when the reply lacks them.
				response.UserId = answer.GetValueOrDefault("user_id");
				response.ScreenName = answer.GetValueOrDefault("screen_name");
			}
			callback(response != null, response);
		}

		public static IEnumerator PostTweet(string text, string consumerKey, string consumerSecret, AccessTokenResponse response, PostTweetCallback callback)
		{
			Dictionary<string, string> form = new Dictionary<string, string>();
			form["status"] = text;
			// response must be non-null and hold the access token and secret; the status goes in
			// the form, so Post both signs it and sends it in the body.
			WWW web = Post("/1.1/statuses/update.json", OAuth(consumerKey, response.Token), form, consumerSecret, response.TokenSecret);
			yield return web;
			callback(string.IsNullOrEmpty(web.error));
		}

		// The signature of a request: its method, address and every parameter, keyed by both secrets.
		public static string Signature(string method, string url, Dictionary<string, string> parameters, string consumerSecret, string tokenSecret)
		{
			List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
			foreach (KeyValuePair<string, string> pair in parameters)
			{
				pairs.Add(new KeyValuePair<string, string>(Encode(pair.Key), Encode(pair.Value)));
			}
			// Sorting uses the encoded forms with ordinal comparison, and the value breaks ties on
			// equal keys, so the result does not depend on dictionary order; every oauth_ key
			// sorts before "status", for instance.
			pairs.Sort((a, b) => a.Key != b.Key ? string.CompareOrdinal(a.Key, b.Key) : string.CompareOrdinal(a.Value, b.Value));
			List<string> joined = new List<string>();
			foreach (KeyValuePair<string, string> pair in pairs)
			{
				joined.Add(pair.Key + "=" + pair.Value);
			}
			// The joined parameter string is encoded again, so its own & and = become %26 and %3D
			// and only the two outer & separate the three parts.
			string text = method + "&" + Encode(url) + "&" + Encode(string.Join("&", joined));
			// In the request-token step the token secret is null, so the key ends in a bare &;
			// ASCII is enough because encoding leaves only ASCII characters.
			using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(consumerSecret) + "&" + Encode(tokenSecret ?? ""))))
			{
				return Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(text)));
			}
		}

		static Dictionary<string, string> OAuth(string consumerKey, string token)
		{
			Dictionary<string, string> oauth = new Dictionary<string, string>();
			oauth["oauth_consumer_key"] = consumerKey;
			// A fresh 32-hex-digit nonce and a Unix-seconds timestamp are made for each request.
			oauth["oauth_nonce"] = Guid.NewGuid().ToString("N");
			oauth["oauth_signature_method"] = "HMAC-SHA1";
			oauth["oauth_timestamp"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
			// A null token leaves oauth_token out entirely, as the request-token call needs.
			if (token != null)
			{
				oauth["oauth_token"] = token;
			}
			oauth["oauth_version"] = "1.0";
			return oauth;
		}

		static WWW Post(string path, Dictionary<string, string> oauth, Dictionary<string, string> form, string consumerSecret, string tokenSecret)
		{
			string url = baseurl + path;
			// A copy, so form fields take part in the signature without entering the Authorization
			// header.
			Dictionary<string, string> signed = new Dictionary<string, string>(oauth);
			List<string> body = new List<string>();
			foreach (KeyValuePair<string, string> pair in form)
			{
				signed[pair.Key] = pair.Value;
				body.Add(Encode(pair.Key) + "=" + Encode(pair.Value));
			}
			// The signature is added to the caller's dictionary only after signing, since it
			// cannot be part of its own base string; the header then lists every oauth field plus
			// the signature.
			oauth["oauth_signature"] = Signature("POST", url, signed, consumerSecret, tokenSecret);
			List<string> header = new List<string>();
			foreach (KeyValuePair<string, string> pair in oauth)
			{
				header.Add(Encode(pair.Key) + "=\"" + Encode(pair.Value) + "\"");
			}
			Dictionary<string, string> headers = new Dictionary<string, string>();
			headers["Authorization"] = "OAuth " + string.Join(", ", header);
			headers["Content-Type"] = "application/x-www-form-urlencoded";
			return new WWW(url, Encoding.UTF8.GetBytes(string.Join("&", body)), headers);
		}

		// The a=1&b=2 answer of the token calls, or null when the call failed or holds no token.
		static Dictionary<string, string> Answer(WWW web)
		{
			if (!string.IsNullOrEmpty(web.error))
			{
				return null;
			}
			Dictionary<string, string> answer = new Dictionary<string, string>();
			foreach (string pair in web.text.Split('&'))
			{
				// Splitting at the first = only keeps any = inside a value; pieces with no = are
				// dropped.
				string[] parts = pair.Split('=', 2);
				if (parts.Length == 2)
				{
					answer[Uri.UnescapeDataString(parts[0])] = Uri.UnescapeDataString(parts[1]);
				}
			}
			return answer.ContainsKey("oauth_token") && answer.ContainsKey("oauth_token_secret") ? answer : null;
		}

		// Percent-encoding as OAuth asks for it (RFC 3986): all but letters, digits and -._~
		static string Encode(string value)
		{
			return Uri.EscapeDataString(value);
		}
	}
}
