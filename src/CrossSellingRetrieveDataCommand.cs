/*
 * Fetches the cross-selling campaign list from the app-center service and decides which campaign
 * to show, keeping that choice in a "cross-selling" persistent storage. Execute sets Model.Busy
 * and starts the request. OnSuccessH fills Model.Campaigns and calls
 * CheckCurrentCrossSellingCampaign, which either reuses the stored campaign and dispatches SHOW,
 * or selects a new one, stores it and dispatches DOWNLOAD_IMAGE. OnErrorH falls back to a bundled
 * cross-selling.json resource and runs the same success path. Busy is cleared on every exit except
 * the DOWNLOAD_IMAGE path, where it stays set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using strange.extensions.command.impl;
using strange.extensions.mediation.impl;
using strange.extensions.dispatcher.eventdispatcher.api;

using Boomlagoon.JSON;

using Branono;

public class CrossSellingRetrieveDataCommand : EventCommand, IHttpServiceDelegate
{
	[Inject] public CrossSellingModel Model { get; set; }

	/// <summary>
	/// Opened in Execute and then read and written by the callbacks, so they depend on Execute
	/// having run first.
	/// </summary>
	private IStorage Storage;

	public CrossSellingRetrieveDataCommand()
	{
	}

	public override void Execute()
	{
		// Returns early while an earlier run is still in progress, so only one request is in
		// flight per model.
		if (Model.Busy)
			return;

		Model.Busy = true;
		Storage = StorageFactory.createPersistentData("cross-selling");
		// This command is its own delegate, so the response arrives at OnSuccessH or OnErrorH.
		ServiceLocator.Instance.AppCenter.Get(this, "cross-selling-mobile");
	}

	private void CheckCurrentCrossSellingCampaign()
	{
		Model.Ready = Storage.JsonData.GetBoolean("ready");

		JSONObject storedCampaign = Storage.JsonData.GetObject("storedCampaign");
		JSONArray broadcastedCampaigns = Storage.JsonData.GetArray("broadcastedCampaigns");
		Model.DownloadedImagePath = Storage.JsonData.GetString("downloadedImagePath");
		
		// The stored campaign keeps its persisted display count, while campaigns parsed from the
		// server start at zero.
		if (storedCampaign != null) 
			Model.StoredCampaign = new CrossSellingCampaignModel(
				storedCampaign["id"].Str,
				Convert.ToInt32(storedCampaign["capping"].Number),
				Convert.ToInt32(storedCampaign["count"].Number),
				Convert.ToInt32(storedCampaign["display_time"].Number),
				storedCampaign["picture_phone"].Str, 
				storedCampaign["picture_tablet"].Str, 
				storedCampaign["redirect"].Str,
				storedCampaign["bundle"].Str);

		// Rebuilds the broadcast history from storage, replacing whatever was in memory. A missing
		// array is replaced by an empty one so the later Add calls have a target.
		Model.BroadcastedCampaigns.Clear();
		if (broadcastedCampaigns != null)
		{
			foreach (JSONValue val in broadcastedCampaigns)
				Model.BroadcastedCampaigns.Add(val.Str);
		}
		else
			broadcastedCampaigns = new JSONArray();

		// The stored campaign is reused only if all of these hold: it was marked ready, an image
		// path exists, the history is non-empty and ShouldStoredCampaignBeBroadcasted agrees. If
		// any check fails, a new campaign is chosen instead.
		if (Model.Ready && Model.DownloadedImagePath != string.Empty && Model.StoredCampaign != null 
		    && Model.BroadcastedCampaigns.Count > 0 && ShouldStoredCampaignBeBroadcasted())
		{
			Model.CurrentCampaign = Model.StoredCampaign;
			// Records the campaign in the history only once, so repeated shows of the same
			// campaign add no duplicates.
			if (!Model.BroadcastedCampaigns.Contains(Model.CurrentCampaign.CampaignID))
			{
				Model.BroadcastedCampaigns.Add(Model.CurrentCampaign.CampaignID);
				broadcastedCampaigns.Add(new JSONValue(Model.CurrentCampaign.CampaignID));
				Storage.JsonData.Add("broadcastedCampaigns", broadcastedCampaigns);
				Storage.Save();
			}
			dispatcher.Dispatch(CrossSellingRequestEvent.SHOW);
			Model.Busy = false;
		}
		else
		{
			// The not-ready flag is only saved together with the storage writes further down,
			// which happen on both outcomes.
			Model.Ready = false;
			Storage.JsonData.Add("ready", new JSONValue(false));
			
			SelectNewCampaignForBroadcasting();

			// No eligible campaign: clears the stored campaign and the history so the next run
			// starts fresh.
			if (Model.CurrentCampaign == null)
			{
				Model.Busy = false;
				Storage.JsonData.Remove("storedCampaign");
				Storage.JsonData.Remove("broadcastedCampaigns");
				Storage.Save();
				return;
			}
			
			// The history is rebuilt from the in-memory list because
			// SelectNewCampaignForBroadcasting may have reset that list to empty.
			Model.BroadcastedCampaigns.Add(Model.CurrentCampaign.CampaignID);
			broadcastedCampaigns = new JSONArray();
			foreach (var i in Model.BroadcastedCampaigns)
			{
				broadcastedCampaigns.Add(new JSONValue(i));
			}
			
			// Persists the campaign under the same keys that CheckCurrentCrossSellingCampaign
			// reads back, so the next run can reuse it.
			Model.StoredCampaign = Model.CurrentCampaign;
			storedCampaign = new JSONObject();
			storedCampaign.Add("id", new JSONValue(Model.StoredCampaign.CampaignID));
			storedCampaign.Add("capping", new JSONValue(Model.StoredCampaign.CappingDisplay));
			storedCampaign.Add("count", new JSONValue(Model.StoredCampaign.CountDisplay));
			storedCampaign.Add("display_time", new JSONValue(Model.StoredCampaign.DisplayTime));
			storedCampaign.Add("picture_phone", new JSONValue(Model.StoredCampaign.PicturePhoneURL));
			storedCampaign.Add("picture_tablet", new JSONValue(Model.StoredCampaign.PictureTabletURL));
			storedCampaign.Add("redirect", new JSONValue(Model.StoredCampaign.RedirectURL));
			storedCampaign.Add("bundle", new JSONValue(Model.StoredCampaign.BundleID));
			
			Storage.JsonData.Add("storedCampaign", storedCampaign);
			Storage.JsonData.Add("broadcastedCampaigns", broadcastedCampaigns);
			Storage.Save();
			
			// The image download is left to the DOWNLOAD_IMAGE handler, and Busy is not cleared
			// here.
			dispatcher.Dispatch(CrossSellingRequestEvent.DOWNLOAD_IMAGE);
		}
	}

	/// <summary>
	/// Rejects the stored campaign in three cases: its capping is reached (a capping of 0 means
	/// unlimited), its app is already installed, or it is missing from the freshly fetched
	/// Model.Campaigns. Example: capping 3 with count 3 gives false, while capping 0 with count 7
	/// passes the first check.
	/// </summary>
	private bool ShouldStoredCampaignBeBroadcasted()
	{
		if (Model.StoredCampaign.CappingDisplay > 0 && Model.StoredCampaign.CountDisplay >= Model.StoredCampaign.CappingDisplay)
			return (false);
		if (ServiceLocator.Instance.DeviceInfos.IsAppInstalled(Model.StoredCampaign.BundleID))
			return (false);
		foreach (CrossSellingCampaignModel it in Model.Campaigns)
		{
			if (Model.StoredCampaign.CampaignID == it.CampaignID)
				return (true);
		}
		return (false);
	}

	private void SelectNewCampaignForBroadcasting()
	{
		bool hasFindCampaign = false;
		
		// After 10 broadcasts the history is dropped, so earlier campaigns can come back into
		// rotation.
		if (Model.BroadcastedCampaigns.Count >= 10)
			Model.BroadcastedCampaigns = new List<string>();
		
		// Picks the first campaign, in server order, that is neither in the history nor installed.
		foreach (CrossSellingCampaignModel element in Model.Campaigns)
		{
			if (!Model.BroadcastedCampaigns.Contains(element.CampaignID) &&
			    !ServiceLocator.Instance.DeviceInfos.IsAppInstalled(element.BundleID))
			{
				hasFindCampaign = true;
				Model.CurrentCampaign = element;
				break;
			}
		}

		// If every campaign was already broadcast, the history is cleared and the search runs once
		// more. A second miss leaves CurrentCampaign null.
		if (!hasFindCampaign && Model.BroadcastedCampaigns.Count > 0)
		{
			Model.BroadcastedCampaigns = new List<string>();	
			
			foreach (CrossSellingCampaignModel element in Model.Campaigns)
			{
				if (!Model.BroadcastedCampaigns.Contains(element.CampaignID) &&
				    !ServiceLocator.Instance.DeviceInfos.IsAppInstalled(element.BundleID))
				{
					hasFindCampaign = true;
					Model.CurrentCampaign = element;
					break;
				}
			}
		}
		
		if (!hasFindCampaign)
		{
			Model.CurrentCampaign = null;
		}
	}

	/// <summary>
	/// Server campaigns start with a display count of 0. Capping is read from a string field and
	/// converted, while display_time is read as a number.
	/// </summary>
	public void OnSuccessH (System.Object result)
	{
		JSONArray campaigns = JSONArray.Parse(result as string);
		Model.Campaigns.Clear();

		// An empty list ends the run without touching storage or the current selection.
		if (campaigns.Length > 0) 
		{
			foreach (JSONValue val in campaigns)
			{
				Model.Campaigns.Add(new CrossSellingCampaignModel(
					val.Obj["_id"].Obj["$id"].Str,
					Convert.ToInt32(val.Obj["capping"].Str),
					0,
					Convert.ToInt32(val.Obj["display_time"].Number),
					val.Obj["picture_phone"].Str, 
					val.Obj["picture_tablet"].Str, 
					val.Obj["redirect"].Str,
					val.Obj["bundle"].Str));
			}
			CheckCurrentCrossSellingCampaign();
		}
		else
			Model.Busy = false;
	}

	/// <summary>
	/// Logs the error and, if a bundled cross-selling.json resource exists, parses it exactly like
	/// a server response. Busy is cleared first, and OnSuccessH does not check it.
	/// </summary>
	public void OnErrorH (string error)
	{
		Debug.Log("GetCrossSellingData Command :: OnError - " + error);
		Model.Busy = false;
		var fileContent = UnityEngine.Resources.Load<UnityEngine.TextAsset>("cross-selling.json");
		if (fileContent != null)
		{
			OnSuccessH(fileContent.text);
		}
	}

	/// <summary>
	/// Fixed name for this delegate; the setter discards any value.
	/// </summary>
	public new string Name
	{
		get
		{
			return "GetCrossSellingDataCommand";
		}
		set {}
	}
}
