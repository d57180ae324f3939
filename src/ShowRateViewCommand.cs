/*
 * Opens the store page to rate the game and remembers that the player rated.
 */
using strange.extensions.command.impl;
using Branono.Views;

public class ShowRateViewCommand : Command
{
	[Inject]
	public IRatePopup ratePopup { get; set; }

	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		ratePopup.RateApp();
		user.AlreadyRate = true;
	}
}
