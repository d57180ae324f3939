/// <summary>
/// Holds one campaign's settings: id, display capping and count, display time, phone and tablet
/// picture URLs, redirect URL and bundle id. The constructor sets each one once and most have
/// private setters; only CappingDisplay and CountDisplay stay publicly writable.
/// </summary>
public class CrossSellingCampaignModel
{
	public CrossSellingCampaignModel(string id, int capping, int count, int time, string picture_phone, 
		string picture_tablet, string redirect, string bundle) 
	{
		CampaignID = id;
		CappingDisplay = capping;
        CountDisplay = count;
        DisplayTime = time;
        PicturePhoneURL = picture_phone;
        PictureTabletURL = picture_tablet;
        RedirectURL = redirect;
        BundleID = bundle;
	}
	
	public string CampaignID { get; private set; }

	public int CappingDisplay { get; set; }
		
	public int CountDisplay { get; set; }
		
	public int DisplayTime { get; private set; }

    public string PicturePhoneURL { get; private set; }
	
	public string PictureTabletURL { get; private set; }

    public string RedirectURL { get; private set; }
		
	public string BundleID { get; private set; }
}
