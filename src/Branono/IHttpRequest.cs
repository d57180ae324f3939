/*
 * Describes an HTTP request: url, method, response type, several header-style strings, two
 * separate string dictionaries named Parameters and Variables, and a raw body.
 */
using System.Collections.Generic;

namespace Branono
{
	public interface IHttpRequest
	{
		// METHODS AND VARIABLES ===================================================
		string Url { get; set; }

		HttpResponseType Type { get; set; }

		string XPublic { get; set; }

		string Authorization { get; set; }

		string Method { get; set; }

		string Accept { get; set; }

		string ContentType { get; set; }

		string Language { get; set; }

		/// <summary>
		/// The add methods put a single key and value into their dictionary, while the setters
		/// replace the whole dictionary reference.
		/// </summary>
		Dictionary<string, string> Parameters { get; set; }
		void AddParameter(string key, string value);

		Dictionary<string, string> Variables { get; set; }
		void AddVariable(string key, string value);

		string Body { get; set; }
		// =========================================================================
	}
}
