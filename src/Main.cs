/*
 * Boots the app shell: Awake publishes the navigation camera in NAV_CAM, colours it from
 * NavigationConfig, initialises the SDK, loads the translation file for the device locale and only
 * then builds MainContext, so the context starts with Language set. Pausing the app forces the
 * notification store to save.
 */
using UnityEngine;
using Branono;
using strange.extensions.context.impl;

public class Main : ContextView
{
		static public string Language;

	public Camera NavigationCamera;
	static public Camera NAV_CAM;

	void Awake()
	{
		NAV_CAM = NavigationCamera;
		NavigationCamera.backgroundColor = NavigationConfig.Instance.CameraColor;
		// Init SDK with its private key
		AppCenterService.privateKey = "YOUR_APP_CENTER_PRIVATE_KEY";
		BranonoLibraryUnity.Init();
		SetLanguage(LocalizationService.GetLocale());
		context = new MainContext (this);

	}



	private void SetLanguage(string language)
	{
				string localizationFolder = "Localizations";

				// Load translation file into localization service
				LocalizationService localizationService = ServiceLocator.Instance.Localization;
				localizationService.Load (localizationFolder + "/" + language + ".mo");

		Language = language;
	}
    
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus) {
			ServiceLocator.Instance.Notification.Save(); // Force the Save of notifications !
		}
	}
}
