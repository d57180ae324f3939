/// <summary>
/// Cross selling request events.
/// </summary>
public enum 	CrossSellingRequestEvent
{
	/// <summary>
	/// Initialize cross selling video.
	/// </summary>
	INITIALIZE = 0,
	/// <summary>
	/// Retrieve datas from web.
	/// </summary>
	RETRIEVE_DATAS,
	/// <summary>
	/// Download image from web.
	/// </summary>
	DOWNLOAD_IMAGE,
	/// <summary>
	/// Show cross selling video.
	/// </summary>
	SHOW,
	/// <summary>
	/// Click when cross selling video is active.
	/// </summary>
	CLICK,
	/// <summary>
	/// Close cross selling video.
	/// </summary>
	CLOSE
}
