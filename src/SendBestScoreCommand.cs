/*
 * Puts the logged-in player's best score into the AppCenter's "ranking", his Facebook id as the
 * record's id.
 */
using UnityEngine;
using strange.extensions.command.impl;
using Branono;

public class SendBestScoreCommand : Command
{
	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		if (user.Fbuid == string.Empty || user.Me == null)
			return;

		AppCenterVariables variables = new AppCenterVariables(user.Fbuid);
		variables.Add("uid", user.Fbuid);
		variables.Add("name", user.Me.GetString("first_name"));
		variables.Add("picture", user.Me.GetString("picture"));
		variables.Add("score", user.BestScore.ToString());

		GameObject go = new GameObject("SendBestScoreCommandDelegateComponent");
		ServiceLocator.Instance.AppCenter.Put(go.AddComponent<HttpServiceDelegateComponent>(), "ranking", user.Fbuid, variables);
	}
}
