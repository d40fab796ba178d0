using UnityEngine;

namespace Twitter
{
	/// <summary>
	/// Callbacks receive a success flag together with the parsed response.
	/// </summary>
	public delegate void AccessTokenCallback (bool success, AccessTokenResponse response);

	public delegate void RequestTokenCallback (bool success, RequestTokenResponse response);

	public delegate void PostTweetCallback (bool success);
}
