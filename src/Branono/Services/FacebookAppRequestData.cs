/*
 * Carries the parameters of a Facebook app request dialog. The mobile adapter passes the message,
 * recipients, filters, exclusions, maximum, data, title and callback to FB.AppRequest. The web
 * adapter builds its dialog from the message, title, recipients, action type and object id.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookAppRequestData : IFacebookData
	{
		public FacebookAppRequestData(string message, Facebook.OGActionType actionType, string objectId, string[] to, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null , string data = "", string title = "", Facebook.FacebookDelegate callback = null)
		{
			Message = message;
			ActionType = actionType;
			ObjectId = objectId;
			// The web adapter sends To only when it is non-empty, joined by commas.
			To = to;
			Filters = filters;
			ExcludeIds = excludeIds;
			MaxRecipients = maxRecipients;
			Data = data;
			Title = title;
			Callback = callback;
		}
		
		public string Message { get; set; }
		public string[] To { get; set; }
		public List<object> Filters { get; set; }
		public string[] ExcludeIds { get; set; }
		public int? MaxRecipients { get; set; }
		public string Data { get; set; }
		public string Title { get; set; }
		public Facebook.FacebookDelegate  Callback { get; set; }
		public Facebook.OGActionType ActionType { get; set; }
		public string ObjectId { get; set; }
	}
}
