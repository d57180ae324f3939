/*
 * Four banner sizes, named width by height, numbered from zero.
 */
namespace Branono
{
	public enum IosBannerTypes
	{
		Size320x50,
		Size300x250,
		Size728x90,
		Size160x600
	}
}
