/*
 * Native dialogs on Android: calls go on to the studio's Java AlertViewUtils, made with this
 * object's name; its Did... methods are the device's answers and go on to the delegates.
 */
using UnityEngine;

namespace Branono.Views
{
	public class NativeUIAndroid : MonoBehaviour, INativeUI
	{
		private AndroidJavaObject alertViewUtils;

		public IAlertViewDelegate AlertViewDelegate { get; set; }
		public IConfirmViewDelegate ConfirmViewDelegate { get; set; }

		void Awake()
		{
			alertViewUtils = new AndroidJavaObject("com.branono.services.nativeui.AlertViewUtils", gameObject.name);
		}

		public void ShowAlertView(string title, string message, string buttonLabel)
		{
			alertViewUtils.Call("showAlertView", title, message, buttonLabel);
		}

		public void ShowConfirmView(string title, string message, string confirmButtonLabel, string cancelButtonLabel)
		{
			alertViewUtils.Call("showConfirmView", title, message, confirmButtonLabel, cancelButtonLabel);
		}

		public void ShowSpinner(string spinnerId)
		{
			alertViewUtils.Call("showSpinner", spinnerId);
		}

		public void HideSpinner(string spinnerId)
		{
			alertViewUtils.Call("hideSpinner", spinnerId);
		}

		public void AlertViewDidDismiss()
		{
			AlertViewDelegate?.AlertViewDidDismiss();
		}

		public void ConfirmViewDidConfirm()
		{
			ConfirmViewDelegate?.ConfirmViewDidConfirm();
		}

		public void ConfirmViewDidCancel()
		{
			ConfirmViewDelegate?.ConfirmViewDidCancel();
		}
	}
}
