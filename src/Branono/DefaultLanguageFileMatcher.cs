/*
 * Default matcher that uses the Android locale-to-filename mapping unchanged.
 */
namespace Branono
{
	public class DefaultLanguageFileMatcher : DefaultLanguageFileMatcherAndroid
	{
		public DefaultLanguageFileMatcher ()
		{
		}
	}
}
