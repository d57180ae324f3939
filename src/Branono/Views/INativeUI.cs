/*
 * Native dialog contract: shows an alert with one button and a confirm with two, and shows or
 * hides spinners by id. Its three outcome methods share names with the methods of the settable
 * alert and confirm delegates.
 */
namespace Branono.Views
{
	public interface INativeUI
	{
		// METHODS =================================================================
		// Alert
		void ShowAlertView(string title, string message, string buttonLabel);
		
		// Confirm
		void ShowConfirmView(string title, string message, string confirmButtonLabel, string cancelButtonLabel);
		
		// Spinner
		void ShowSpinner(string spinnerId);
		void HideSpinner(string spinnerId);
		
		void AlertViewDidDismiss();
		
		void ConfirmViewDidConfirm();

		void ConfirmViewDidCancel();
		// =========================================================================
		
		// PROPERTY ================================================================
		IAlertViewDelegate AlertViewDelegate { get; set; }
		
		IConfirmViewDelegate ConfirmViewDelegate { get; set; }
		// =========================================================================
	}
}
