/*
 * Describes one Graph API request: its path, HTTP method, callback and optional form fields.
 * FormDataJson converts between the form dictionary and a JSON object, which the web adapter sends
 * as a string.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookApiData : IFacebookData
	{
		protected FacebookApiData()
		{
		}
		
		public FacebookApiData(string query, Facebook.HttpMethod method, Facebook.FacebookDelegate callback, Dictionary<string, string> formData = null)
		{
			Query = query;
			Method = method;
			Callback = callback;		
			FormData = formData;
		}
		
		public string Query { get; set; }
		public Facebook.HttpMethod Method { get; set; }
		public Facebook.FacebookDelegate Callback { get; set; }
		public Dictionary<string, string> FormData { get; set; }
		public JSONObject FormDataJson 
		{ 
			get
			{
				// A new JSON object is built on each read, so changes made to it do not reach
				// FormData. A null FormData yields an empty object.
				JSONObject formData = new JSONObject();
				if (FormData == null) // No form data instantiated
				{
					return formData;
				}
				foreach (KeyValuePair<string, string> pair in FormData)
				{
					formData[pair.Key] = pair.Value;
				}
				return formData;				
			}
			set
			{
				// A null value leaves FormData untouched. Otherwise its entries replace all
				// existing ones, so {"a":"1"} gives a dictionary holding only a=1.
				if (value == null) // No form data instantiated
				{
					return;
				}
				if (FormData == null)
				{
					FormData = new Dictionary<string, string>();
				}
				FormData.Clear();
				foreach (KeyValuePair<string, JSONValue> pair in value)
				{
					FormData.Add(pair.Key, pair.Value.Str);
				}				
			}
		}
	}
}
