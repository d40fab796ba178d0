using UnityEngine;
using Twitter;

/// <summary>
/// Tweets the run from the game over panel. The panel's "tweetit" button enables it: it signs in with
/// Twitter's PIN flow unless it holds an access token from an earlier tweet, posts one tweet made from
/// the panel's kills, miles and killer, shows how it went on its own TextMesh and disables itself.
/// </summary>
public class Demo : MonoBehaviour
{
	public string consumerkey;
	public string consumersecret;
	public GameObject panel;

	RequestTokenResponse requesttoken;
	AccessTokenResponse accesstoken;
	bool askingpin;
	string pin;

	void OnEnable()
	{
		if (accesstoken == null)
		{
			Show("Signing in to Twitter...");
			StartCoroutine(API.GetRequestToken(consumerkey, consumersecret, new RequestTokenCallback(OnRequestToken)));
		}
		else
		{
			Tweet();
		}
	}

	void OnRequestToken(bool success, RequestTokenResponse response)
	{
		if (!success)
		{
			Finish("Twitter didn't answer, click to try again");
			return;
		}
		requesttoken = response;
		API.OpenAuthorizationPage(response.Token);
		AskPin("Type the PIN from the page, then Return");
	}

	void AskPin(string question)
	{
		pin = "";
		askingpin = true;
		Show(question);
	}

	void Update()
	{
		if (askingpin)
		{
			foreach (char c in Input.inputString)
			{
				if (char.IsDigit(c))
				{
					pin += c;
					Show("PIN: " + pin);
				}
			}
			if (Input.GetKeyDown(KeyCode.Return))
			{
				askingpin = false;
				Show("Checking the PIN...");
				StartCoroutine(API.GetAccessToken(consumerkey, consumersecret, requesttoken.Token, pin, new AccessTokenCallback(OnAccessToken)));
			}
		}
	}

	void OnAccessToken(bool success, AccessTokenResponse response)
	{
		if (!success)
		{
			AskPin("Wrong PIN, type it again, then Return");
			return;
		}
		accesstoken = response;
		Tweet();
	}

	void Tweet()
	{
		yolo run = panel.GetComponent<yolo>();
		string text = "I smashed " + run.civvieskilled + " animals and walked " + run.milestraversed + " miles in the park before I got killed by a" + run.killername;
		Show("Tweeting...");
		StartCoroutine(API.PostTweet(text, consumerkey, consumersecret, accesstoken, new PostTweetCallback(OnTweet)));
	}

	void OnTweet(bool success)
	{
		if (!success)
		{
			// The token may be gone: the next click signs in again.
			accesstoken = null;
		}
		Finish(success ? "tweeted" : "The tweet didn't go out, click to try again");
	}

	void Finish(string result)
	{
		Show(result);
		enabled = false;
	}

	void Show(string text)
	{
		GetComponent<TextMesh>().text = text;
	}
}
