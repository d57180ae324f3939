/*
 * Shares the best score; evt.data is true when the player shared it explicitly.
 */
public class ShareMyBestScoreCommand : ShareCommand
{
	public override void Execute()
	{
		Share("New highscore", "I have just reached a new highscore in %game_name%", user.BestScore,
		      NavigationConfig.Instance.BestScoreOpenGraphURL, "share", "best_score", (bool)evt.data, null);
	}
}
