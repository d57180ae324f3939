/*
 * Removes the bottom popup SetBottomPopupCommand shows, if any.
 */
using UnityEngine;
using strange.extensions.command.impl;

public class DestroyBottomPopupCommand : Command
{
	public override void Execute()
	{
		if (SetBottomPopupCommand.Popup != null)
			Object.Destroy(SetBottomPopupCommand.Popup);
	}
}
