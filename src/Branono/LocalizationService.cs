/*
 * Translates text keys through a compiled gettext catalog that MoParser reads, and returns the key
 * itself when no translation is found. Load must be called with a resource path before Get can
 * return anything but keys. The parser reads the catalog lazily on the first lookup.
 * LanguageFilename asks the matcher once for the file name that fits the device locale, then
 * caches it until a new matcher is assigned. GetLocale separately maps Unity's system language to
 * a locale string.
 */
using UnityEngine;
using Branono;

namespace Branono
{
	public class LocalizationService : MonoBehaviour
	{
		public LocalizationService ()
		{
			this.parser = null;
		}
		
		private MoParser parser;
		private ILanguageFileMatcher languageFileMatcher;
		private string languageFilename;
		
		/// <summary>
		/// Static and overwritten on every GetLocale call; it holds "en_US" until the first call.
		/// </summary>
		private static string locale = "en_US";
		
		public static string GetLocale ()
		{
			switch (Application.systemLanguage) {
			case SystemLanguage.Chinese:
				locale = "zh_CN";
				break;
			case SystemLanguage.English:
				locale = "en_US";
				break;
			case SystemLanguage.French:
				locale = "fr_FR";
				break;
			case SystemLanguage.German:
				locale = "de_DE";
				break;
			case SystemLanguage.Italian:
				locale = "it_IT";
				break;
			case SystemLanguage.Japanese:
				locale = "ja_JP";
				break;
			case SystemLanguage.Korean:
				locale = "ko_KR";
				break;
			case SystemLanguage.Portuguese:
				locale = "pt_BR";
				break;
			case SystemLanguage.Russian:
				locale = "ru_RU";
				break;
			case SystemLanguage.Spanish:
				locale = "es_ES";
				break;
			case SystemLanguage.Turkish:
				locale = "tr_TR";
				break;
			case SystemLanguage.Unknown:
				locale = "en_US";
				break;
			default:
				locale = "en_US";
				break;
			}
			
			return locale;
		}
		
		public ILanguageFileMatcher LanguageFileMatcher {
			get {
				if (this.languageFileMatcher == null) {
					this.languageFileMatcher = new DefaultLanguageFileMatcher ();
				}
				
				return this.languageFileMatcher;
			}
			set {
				this.languageFileMatcher = value;
				// Clearing the cached name makes LanguageFilename ask the new matcher on its next
				// read.
				this.languageFilename = null;
			}
		}
		
		public string LanguageFilename {
			get {
				if (this.languageFilename == null) {
					this.languageFilename = this.LanguageFileMatcher.GetLanguageFilenameWithLocale (ServiceLocator.Instance.DeviceInfos.Locale);
				}
				
				return this.languageFilename;
			}
			protected set {
				this.languageFilename = value;
			}
		}
		
		#region Publics methods

		public void Load (string path)
		{
			this.parser = new MoParser (path);
		}
		
		public string Get (string key)
		{
			string res;
			// A missing asset or a bad catalog leaves Messages null, and in that case the key is
			// returned unchanged.
			if (this.parser != null && this.parser.Messages != null && this.parser.Messages.TryGetValue (key, out res)) {
				return res;
			} else {
				return key;
			}
		}
		#endregion
	}
}
