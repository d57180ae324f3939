/*
 * Carries the fields of a Facebook feed post. Every string defaults to empty, and the properties
 * and callback default to null. The mobile adapter passes them to FB.Feed in constructor order,
 * from recipient through reference, then properties and callback.
 */
using System;
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookFeedData : IFacebookData
	{
		public FacebookFeedData(string toId="", string link="", string linkName="", string linkCaption="", string linkDescription="", string picture="", string mediaSource="", string actionName="", string actionLink="", string reference="", Dictionary<String, string[]> properties = null, Facebook.FacebookDelegate callback=null)
		{
			To = toId;
			LinkUrl = link;
			LinkName = linkName;
			LinkCaption = linkCaption;
			LinkDescription = linkDescription;
			Picture = picture;
			MediaSource = mediaSource;
			ActionName = actionName;
			ActionLink = actionLink;
			Reference = reference;	
			Properties = properties;
			Callback = callback;
		}
		
		public string To { get; set; }
		public string LinkUrl { get; set; }
		public string LinkName { get; set; }
		public string LinkCaption { get; set; }
		public string LinkDescription { get; set; }
		public string Picture { get; set; }
		public string MediaSource { get; set; }
		public string ActionName { get; set; }
		public string ActionLink { get; set; }
		public string Reference { get; set; }
		/// <summary>
		/// Each key maps to an array of strings, which is passed as is to FB.Feed.
		/// </summary>
		public Dictionary<String, string[]> Properties { get; set; }		
		public Facebook.FacebookDelegate Callback { get; set; }
	}
}
