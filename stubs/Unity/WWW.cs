// Stand-in for the engine's WWW and WWWForm: HTTP through HttpClient; a coroutine that yields a WWW waits until it is done.
// Facebook's Graph pictures are asked of the Facebook stand-in, which gives the address from its account file.
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWW
	{
		/// <summary>
		/// A request that runs past 10 s fails, and the caught exception's message becomes its
		/// error; Unity's WWW sets no timeout of its own.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = System.TimeSpan.FromSeconds(10) };
		static int inFlight;
		internal static int InFlight { get { return inFlight; } }

		readonly string url;
		volatile bool done;
		byte[] body;
		string failure;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			this.url = url.StartsWith(FB.GraphUrl) ? FB.PictureAddress(url) : url;
			Interlocked.Increment(ref inFlight);
			Send(postData, headers);
		}

		async void Send(byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				var request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
				if (postData != null)
				{
					request.Content = new ByteArrayContent(postData);
					request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
				}
				if (headers != null)
					foreach (var h in headers)
						if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value) && request.Content != null)
						{
							request.Content.Headers.Remove(h.Key);
							request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
						}
				using (var response = await client.SendAsync(request))
				{
					body = await response.Content.ReadAsByteArrayAsync();
					if (!response.IsSuccessStatusCode)
						failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (System.Exception e)
			{
				failure = e.Message;
			}
			done = true;
			Interlocked.Decrement(ref inFlight);
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? failure : null; } }
		public byte[] bytes { get { return done && body != null ? body : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		// A new texture named after the file in the url; null when the answer is no PNG or JPEG.
		public Texture2D texture
		{
			get
			{
				var texture = new Texture2D(2, 2);
				string path = url.Split('?')[0];
				texture.name = path.Substring(path.LastIndexOf('/') + 1);
				return error == null && texture.LoadImage(bytes) ? texture : null;
			}
		}
	}

	public class WWWForm
	{
		readonly StringBuilder fields = new StringBuilder();

		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0) fields.Append('&');
			fields.Append(System.Uri.EscapeDataString(fieldName)).Append('=').Append(System.Uri.EscapeDataString(value ?? ""));
		}

		public byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; } }
	}
}
