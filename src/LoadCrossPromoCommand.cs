/*
 * Asks the ad service to load its cross-promotion content and logs that the command ran.
 */
using UnityEngine;
using strange.extensions.command.impl;

using Branono;

public class LoadCrossPromoCommand : Command
{
	public LoadCrossPromoCommand()
	{
	}
	
	public override void Execute()
	{
		Debug.Log("LoadCrossPromoCommand: Execute.");
		
		ServiceLocator.Instance.MoPub.LoadCrossPromo();
	}
}
