/*
 * Maps an Android-style locale such as "de_AT" to a language file name. It starts from "en_EN" and
 * replaces it only for locales whose language has its own file. Regional variants collapse onto
 * one file per language: "de_CH" gives "de_DE", "fr_CA" gives "fr_FR" and "es_US" gives "es_ES".
 * Locales with empty cases, and any unlisted or null value, fall through and keep "en_EN".
 */
namespace Branono
{
	public class DefaultLanguageFileMatcherAndroid : ILanguageFileMatcher
	{
		public DefaultLanguageFileMatcherAndroid ()
		{
		}
		
		#region ILanguageFileMatcher implementation
		
		public string GetLanguageFilenameWithLocale (string value)
		{
			// Fallback returned for every locale whose case leaves it untouched, including all
			// English variants.
			string languagefilename = "en_EN";
			switch (value) {
			case "ar_EG":
				break;
			case "ar_IL":
				break;
			case "bg_BG":
				break;
			// Catalan is served the Spanish file.
			case "ca_ES":
				languagefilename = "es_ES";
				break;
			case "cs_CZ":
				break;
			case "da_DK":
				break;
			case "de_AT":
				languagefilename = "de_DE";
				break;
			case "de_CH":
				languagefilename = "de_DE";
				break;
			case "de_DE":
				languagefilename = "de_DE";
				break;
			case "de_LI":
				languagefilename = "de_DE";
				break;
			case "el_GR":
				break;
			case "en_AU":
				break;
			case "en_CA":
				break;
			case "en_GB":
				break;
			case "en_IE":
				break;
			case "en_IN":
				break;
			case "en_NZ":
				break;
			case "en_SG":
				break;
			case "en_US":
				break;
			case "en_ZA":
				break;
			case "es_ES":
				languagefilename = "es_ES";
				break;
			case "es_US":
				languagefilename = "es_ES";
				break;
			case "fi_FI":
				break;
			case "fr_BE":
				languagefilename = "fr_FR";
				break;
			case "fr_CA":
				languagefilename = "fr_FR";
				break;
			case "fr_CH":
				languagefilename = "fr_FR";
				break;
			case "fr_FR":
				languagefilename = "fr_FR";
				break;
			case "he_IL":
				break;
			case "hi_IN":
				break;
			case "hr_HR":
				break;
			case "hu_HU":
				break;
			case "id_ID":
				break;
			case "it_CH":
				languagefilename = "it_IT";
				break;
			case "it_IT":
				languagefilename = "it_IT";
				break;
			case "ja_JP":
				languagefilename = "ja_JP";
				break;
			case "ko_KR":
				languagefilename = "ko_KR";
				break;
			case "lt_LT":
				break;
			case "lv_LV":
				break;
			case "nb_NO":
				break;
			case "nl_BE":
				break;
			case "nl_NL":
				break;
			case "pl_PL":
				break;
			// Brazilian Portuguese gets the "pt_PT" file, which is the only Portuguese name this
			// mapping returns.
			case "pt_BR":
				languagefilename = "pt_PT";
				break;
			case "pt_PT":
				languagefilename = "pt_PT";
				break;
			case "ro_RO":
				break;
			case "ru_RU":
				languagefilename = "ru_RU";
				break;
			case "sk_SK":
				break;
			case "sl_SI":
				break;
			case "sr_RS":
				break;
			case "sv_SE":
				break;
			case "th_TH":
				break;
			case "tl_PH":
				break;
			case "tr_TR":
				languagefilename = "tr_TR";
				break;
			case "uk_UA":
				break;
			case "vi_VN":
				break;
			// Chinese is the one language split into two files, by region: zh_CN and zh_TW map to
			// separate names.
			case "zh_CN":
				languagefilename = "zh_CN";
				break;
			case "zh_TW":
				languagefilename = "zh_TW";
				break;
			
			}
			
			return languagefilename;
		}
		
		#endregion
	}
}
