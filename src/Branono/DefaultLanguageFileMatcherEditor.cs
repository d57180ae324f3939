/*
 * Picks a language file name from Unity's Application.systemLanguage and ignores the locale
 * argument it is given. Each listed language maps to one name, and Unknown and every other
 * language fall back to "en_EN". Portuguese yields "pt_BR" here, unlike the "pt_PT" that the
 * Android and iPhone matchers return.
 */
using UnityEngine;

namespace Branono
{
	public class DefaultLanguageFileMatcherEditor : ILanguageFileMatcher
	{
		public DefaultLanguageFileMatcherEditor ()
		{
		}
		
		#region ILanguageFileMatcher implementation

		public string GetLanguageFilenameWithLocale (string value)
		{
			string localeTxt;
			switch (Application.systemLanguage) {
			case SystemLanguage.Chinese:
				localeTxt = "zh_CN";
				break;
			case SystemLanguage.English:
				localeTxt = "en_EN";
				break;
			case SystemLanguage.French:
				localeTxt = "fr_FR";
				break;
			case SystemLanguage.German:
				localeTxt = "de_DE";
				break;
			case SystemLanguage.Italian:
				localeTxt = "it_IT";
				break;
			case SystemLanguage.Japanese:
				localeTxt = "ja_JP";
				break;
			case SystemLanguage.Korean:
				localeTxt = "ko_KR";
				break;
			case SystemLanguage.Portuguese:
				localeTxt = "pt_BR";
				break;
			case SystemLanguage.Russian:
				localeTxt = "ru_RU";
				break;
			case SystemLanguage.Spanish:
				localeTxt = "es_ES";
				break;
			case SystemLanguage.Turkish:
				localeTxt = "tr_TR";
				break;
			case SystemLanguage.Unknown:
				localeTxt = "en_EN";
				break;
			default:
				localeTxt = "en_EN";
				break;
			}
			
			return localeTxt;
		}
		#endregion
	}
}
