/*
 * Base of the share commands: when the player is logged in to Facebook, publishes an open graph
 * action (FBEvent.OG) whose title and description are localized and name the game.
 */
using Boomlagoon.JSON;
using strange.extensions.command.impl;
using Branono;
using Branono.Services;

public class ShareCommand : EventCommand
{
	[Inject]
	public IUser user { get; set; }

	protected void Share(string titleKey, string descriptionKey, int score, string image, string ogAction, string ogObject, bool isExplicit, JSONObject friend)
	{
		if (user.Fbuid == string.Empty)
			return;

		string friendName = friend == null ? string.Empty : friend.GetString("first_name");
		string friendFbid = friend == null ? null : friend.GetString("id");

		dispatcher.Dispatch(FBEvent.OG, new FacebookOpenGraphData(
			localize(titleKey, score, friendName), localize(descriptionKey, score, friendName), image,
			NavigationConfig.Instance.OpenGraphLinkUrl, user.Fbuid, FBSettings.AppId, NavigationConfig.Instance.FacebookNamespace,
			ogAction, ogObject, Main.Language, isExplicit, friendFbid, null));
	}

	private string localize(string key, int score, string friendName)
	{
		return ServiceLocator.Instance.Localization.Get(key).Replace("%game_name%", NavigationConfig.Instance.GameName)
			.Replace("%score%", score.ToString()).Replace("%firstname_friend%", friendName);
	}
}
