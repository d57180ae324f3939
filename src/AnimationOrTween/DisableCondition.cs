/*
 * When to disable a tweened object, using the same -1, 0 and 1 signs as Direction: after reverse,
 * never, after forward.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		/// <summary>
		///  Disable the game object after it finishes playing in reverse.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not attempt to disable the object when it finishes.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Disble the game object after it finishes playing in forward.
		/// </summary>

		DisableAfterForward = 1,
	}
}
