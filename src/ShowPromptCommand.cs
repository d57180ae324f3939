/*
 * Shows the rate prompt, with its "later" button, unless the player has already rated.
 */
using strange.extensions.command.impl;
using Branono.Views;

public class ShowPromptCommand : Command
{
	[Inject]
	public IRatePopup ratePopup { get; set; }

	[Inject]
	public IUser user { get; set; }

	public override void Execute()
	{
		if (!user.AlreadyRate)
			ratePopup.ForceShowPrompt(true);
	}
}
