// Stand-in for the Unity engine (Unity is not rebuilt here): WWW, over .NET's own HTTP client. The
// request is made when the WWW is made, so it is done by the time a coroutine that yields it resumes.
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();

		public string text = "";
		public string error;
		public bool isDone;

		// A POST of postData with the given headers.
		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
			request.Content = new ByteArrayContent(postData);
			foreach (KeyValuePair<string, string> header in headers)
			{
				if (header.Key == "Content-Type")
				{
					request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse(header.Value);
				}
				else
				{
					request.Headers.TryAddWithoutValidation(header.Key, header.Value);
				}
			}
			try
			{
				HttpResponseMessage response = client.Send(request);
				text = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				if (!response.IsSuccessStatusCode)
				{
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (HttpRequestException e)
			{
				error = e.Message;
			}
			isDone = true;
		}
	}
}
