/// <summary>
/// Holds one ranking entry's picture URL, name and score, all as strings that default to empty.
/// </summary>
public class RankingVO
{
	public string Picture;
	public string Name;
	public string Score;
	
	public RankingVO(string picture = "", string name = "", string score = "") 
	{
		Picture = picture;
		Name = name;
		Score = score;
	}
}
