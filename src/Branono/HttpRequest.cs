/*
 * A plain HTTP request as HttpRequestLoaderMobile sends it; Parameters and Variables start empty.
 */
using System.Collections.Generic;

namespace Branono
{
	/// <summary>
	/// This is only a data holder. Nothing is defaulted, and a Method other than POST or PUT is
	/// sent as a GET by the loader.
	/// </summary>
	public class HttpRequest : IHttpRequest
	{
		public string Url { get; set; }
		public HttpResponseType Type { get; set; }
		public string XPublic { get; set; }
		public string Authorization { get; set; }
		public string Method { get; set; }
		public string Accept { get; set; }
		public string ContentType { get; set; }
		public string Language { get; set; }
		public string Body { get; set; }

		/// <summary>
		/// Both dictionaries start empty so that Add... works at once. Keep them non-null, because
		/// the loader enumerates them.
		/// </summary>
		public Dictionary<string, string> Parameters { get; set; } = new Dictionary<string, string>();
		public Dictionary<string, string> Variables { get; set; } = new Dictionary<string, string>();

		public void AddParameter(string key, string value)
		{
			// The indexer makes a repeated key replace the earlier value instead of throwing.
			Parameters[key] = value;
		}

		public void AddVariable(string key, string value)
		{
			Variables[key] = value;
		}
	}
}
