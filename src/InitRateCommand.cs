/*
 * Sets up the rate popup: the app id, its texts naming the game, and itself as the delegate that
 * remembers when the player opts to rate.
 */
using strange.extensions.command.impl;
using Branono;
using Branono.Views;

public class InitRateCommand : Command, IRatePopupDelegate
{
	[Inject]
	public IRatePopup ratePopup { get; set; }

	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		ratePopup.SetAppId(Config.Instance.ApplicationID);
		ratePopup.SetCustomAlertTexts(localize("Rate %game_name%"),
		                              localize("If you enjoy playing %game_name%, would you take a moment to rate it?"),
		                              localize("No, thanks"), localize("Rate it now"), localize("Remind me later"));
		ratePopup.Delegate = this;
	}

	private string localize(string key)
	{
		return ServiceLocator.Instance.Localization.Get(key).Replace("%game_name%", NavigationConfig.Instance.GameName);
	}

	public void DidDisplayAlert() {}

	public void DidDeclineToRate() {}

	public void DidOptToRate()
	{
		user.AlreadyRate = true;
	}

	public void DidOptToRemindLater() {}
}
