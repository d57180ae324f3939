/*
 * Builds a Graph API POST that publishes an Open Graph action to /me/namespace:action; a namespace
 * of "mygame" and an action of "unlock" give "/me/mygame:unlock". The object is referenced by a
 * service URL whose path carries all the properties as key/value segments. That URL is sent as a
 * form field keyed by the object type.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Facebook;

namespace Branono.Services
{
	public class FacebookOpenGraphData : FacebookApiData
	{						
		public FacebookOpenGraphData(string title, string description, string image, string link, string fbid, string fbAppId, string fbAppNamespace, string ogAction, string ogObject, string locale, bool isExplicit, string friendFbid, Facebook.FacebookDelegate callback)
		{
			// Text fields are encoded as UTF-8 Base64 with '/' changed to '-' so each fits in one
			// URL path segment; "Hi" becomes "SGk=".
			string encodedTitle = Convert.ToBase64String(Encoding.UTF8.GetBytes(title)).Replace('/','-');
			string encodedDescription = Convert.ToBase64String(Encoding.UTF8.GetBytes(description)).Replace('/','-');
			string encodedImage = Convert.ToBase64String(Encoding.UTF8.GetBytes(image)).Replace('/','-');
			string encodedLink = Convert.ToBase64String(Encoding.UTF8.GetBytes(link)).Replace('/','-');
						
			Query = "/me/"+fbAppNamespace+":"+ogAction;
					
			Dictionary<string, string> properties = new Dictionary<string, string>(); // properties are stocked in a dictionnary<key,value> 
			properties.Add("fb_appid", fbAppId);
			properties.Add("namespace", fbAppNamespace);
			properties.Add("action", ogAction);
			properties.Add("object", ogObject);	
			properties.Add("title", encodedTitle);
			properties.Add("desc", encodedDescription);	
			properties.Add("link", encodedLink);	
			properties.Add("img", encodedImage);
			properties.Add("locale", locale);
			if (friendFbid != null)
			{
				properties.Add("profile_id", friendFbid);
				properties.Add("lastname", friendFbid);			
				properties.Add("firstname", friendFbid);			
			}
			string url = "http://game.studio.example/services/facebook/action";
			foreach (KeyValuePair<string, string> prop in properties) 
			{
				// Segments follow the dictionary's enumeration order. Values other than the four
				// encoded ones are added raw.
				url += "/" + prop.Key + "/" + prop.Value; // encode properties in url like /propkey/propvalue/.../...	
			}
			UnityEngine.Debug.Log(url);
			FormData = new Dictionary<string, string>();
			FormData.Add(ogObject, url);
			// Optional fields are added only when needed: explicit sharing is sent as "true", and
			// the friend id is sent when one is given.
			if (isExplicit) 
			{
				FormData.Add("fb:explicitly_shared", "true"); 
			}
			if (friendFbid != null)
			{
				FormData.Add("fb:profile_id", friendFbid);			
			}
			Callback = callback;
			Method = Facebook.HttpMethod.POST;			
		}
	}
}
