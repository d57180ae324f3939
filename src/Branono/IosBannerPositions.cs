/*
 * Where the banner sits on iOS; the same names and values as AndroidBannerPositions.
 */
namespace Branono
{
	public enum IosBannerPositions
	{
		TopLeft,
		TopCenter,
		TopRight,
		Centered,
		BottomLeft,
		BottomCenter,
		BottomRight
	}
}
