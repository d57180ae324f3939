/*
 * Shares the last round's score (implicitly, when the player leaves the end view).
 */
public class ShareMyScoreCommand : ShareCommand
{
	public override void Execute()
	{
		Share("New score", "I have just scored %score% points in %game_name%", user.LastScore,
		      NavigationConfig.Instance.ScoreOpenGraphURL, "share", "score", false, null);
	}
}
