/*
 * Shows the native spinner whose id is evt.data.
 */
using strange.extensions.command.impl;
using Branono.Views;

public class ShowSpinnerCommand : EventCommand
{
	[Inject]
	public INativeUI nativeUI { get; set; }

	public override void Execute()
	{
		nativeUI.ShowSpinner((string)evt.data);
	}
}
