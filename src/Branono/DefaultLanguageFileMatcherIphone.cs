/*
 * Maps an iOS language code such as "fr-CA" or "zh-Hans" to a language file name, starting from
 * "en_EN". Codes must match exactly, hyphen included, so "fr" and "fr-CA" both give "fr_FR", but
 * an unlisted variant like "de-AT" falls through to "en_EN". Chinese is split by script and
 * region: "zh-Hans" gives "zh_CN", while "zh-Hant" and "zh-HK" give "zh_TW".
 */
namespace Branono
{
	public class DefaultLanguageFileMatcherIphone : ILanguageFileMatcher
	{
		public DefaultLanguageFileMatcherIphone ()
		{
		}

		#region ILanguageFileMatcher implementation
		
		public string GetLanguageFilenameWithLocale (string value)
		{
			string languagefilename = "en_EN";
			switch (value) {
			case "en":
				break;
			case "en-GB":
				break;
			case "en-AU":
				break;
			case "en-CA":
				break;
			case "en-IN":
				break;
			case "fr":
				languagefilename = "fr_FR";
				break;
			case "fr-CA":
				languagefilename = "fr_FR";
				break;
			case "es":
				languagefilename = "es_ES";
				break;
			case "es-MX":
				languagefilename = "es_ES";
				break;
			// Both Portuguese codes, including "pt-BR", map to the single "pt_PT" file.
			case "pt":
				languagefilename = "pt_PT";
				break;
			case "pt-BR":
				languagefilename = "pt_PT";
				break;
			case "it":
				languagefilename = "it_IT";
				break;
			case "de":
				languagefilename = "de_DE";
				break;
			case "zh-Hans":
				languagefilename = "zh_CN";
				break;
			case "zh-Hant":
				languagefilename = "zh_TW";
				break;
			case "zh-HK":
				languagefilename = "zh_TW";
				break;
			
			case "nl":
				break;
			case "ja":
				languagefilename = "ja_JP";
				break;
			case "ko":
				languagefilename = "ko_KR";
				break;
			
			
			case "vn":
				break;
			case "ru":
				languagefilename = "ru_RU";
				break;
			case "sv":
				break;
			case "da":
				break;
			case "fi":
				break;
			case "nb":
				break;
			case "tr":
				languagefilename = "tr_TR";
				break;
			
			
			case "el":
				break;
			
			
			case "id":
				break;
			case "ms":
				break;
			case "th":
				break;
			case "hi":
				break;
			case "hu":
				break;
			
			
			case "pl":
				break;
			case "cs":
				break;
			case "sk":
				break;
			case "uk":
				break;
			case "hr":
				break;
			// Catalan is served the Spanish file, as in the Android matcher.
			case "ca":
				languagefilename = "es_ES";
				break;
			case "ro":
				break;
			case "he":
				break;
			case "ar":
				break;
			
			}
			return languagefilename;
		}
		#endregion
	}
}
