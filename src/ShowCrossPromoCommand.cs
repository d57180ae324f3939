/*
 * Asks the ad service to show the cross-promotion and logs that the command ran.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class ShowCrossPromoCommand : Command
{
	public ShowCrossPromoCommand()
	{
	}
	
	public override void Execute()
	{
		Debug.Log("ShowCrossPromoCommand: Execute.");
		
		ServiceLocator.Instance.MoPub.ShowCrossPromo();
	}
}
