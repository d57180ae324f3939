/*
 * Where the banner sits on Android; the names and values of the MoPub plugin's MoPubAdPlacement.
 */
namespace Branono
{
	public enum AndroidBannerPositions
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
