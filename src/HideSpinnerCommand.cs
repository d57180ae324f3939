/*
 * Hides the native spinner whose id is evt.data.
 */
using strange.extensions.command.impl;
using Branono.Views;

public class HideSpinnerCommand : EventCommand
{
	[Inject]
	public INativeUI nativeUI { get; set; }

	public override void Execute()
	{
		nativeUI.HideSpinner((string)evt.data);
	}
}
