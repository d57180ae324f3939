/*
 * Holds shared cross-selling state: the campaign list, the current and stored campaigns, the
 * downloaded image path, the broadcasted campaign ids and the Busy and Ready flags.
 */
using System.Collections.Generic;

public class CrossSellingModel
{
	/// <summary>
	/// Starts with empty lists, an empty path and both flags false; CurrentCampaign and
	/// StoredCampaign stay null until assigned.
	/// </summary>
	public CrossSellingModel ()
	{
		Campaigns = new List<CrossSellingCampaignModel>();
		BroadcastedCampaigns = new List<string>();
		Busy = false;
		Ready = false;
		DownloadedImagePath = string.Empty;
	}
	
	public List<CrossSellingCampaignModel> Campaigns { get; set; }
		
	public CrossSellingCampaignModel CurrentCampaign { get; set; }
		
	public CrossSellingCampaignModel StoredCampaign { get; set; }
		
	public string DownloadedImagePath { get; set; }
		
	public List<string> BroadcastedCampaigns { get; set; }
		
	public bool Busy { get; set; }
		
	public bool Ready { get; set; }
}
