/*
 * Maps a locale value to a language file name string.
 */
namespace Branono
{
	public interface ILanguageFileMatcher
	{
		string GetLanguageFilenameWithLocale(string value);
	}
}
