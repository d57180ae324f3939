/*
 * Shows the bottom popup under the context view: the ranking when the player is logged in to
 * Facebook, the connect popup otherwise, in place of the one before.
 */
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;

public class SetBottomPopupCommand : Command
{
	public static GameObject Popup;

	[Inject(ContextKeys.CONTEXT_VIEW)]
	public GameObject ContextView { get; set; }

	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		if (Popup != null)
			Object.Destroy(Popup);

		string id = user.Fbuid != string.Empty ? RankingView.ID : "FacebookConnect";
		Popup = Object.Instantiate(Resources.Load<GameObject>("Prefabs/Navigation/" + id)) as GameObject;
		Popup.name = "BottomPopup";
		Popup.transform.parent = ContextView.transform;
	}
}
