namespace AnimationOrTween
{
	/// <summary>
	/// What to do when a Tween has finished.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable the game object and disable the scripts before playing the tween in the forward direction.
		/// </summary>

		EnableThenPlay = 1,
	}
}
