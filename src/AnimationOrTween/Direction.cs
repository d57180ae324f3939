/*
 * Tween direction as a signed value, -1 reverse, 0 toggle and 1 forward, so the sign gives the way
 * playback runs.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Animate in the reverse direction.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// Toggle the animation direction based on whatever it was previously set to.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Animate in the forward direction.
		/// </summary>

		Forward = 1,
	}
}
