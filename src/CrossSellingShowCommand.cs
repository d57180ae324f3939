/*
 * Shows the current cross-selling campaign as an overlay built from the image file at
 * Model.DownloadedImagePath. It instantiates the CrossSelling prefab under the context view,
 * disables every UIButton under that view, sends a display analytics event, advances the display
 * count toward the capping and dispatches DISPLAYED. If the file does not exist, nothing happens.
 * If any step throws, the campaign is marked not ready in both the model and the "cross-selling"
 * storage.
 */
using System;
using System.IO;
using UnityEngine;
using strange.extensions.context.api;
using strange.extensions.command.impl;

using Boomlagoon.JSON;

using Branono;

public class CrossSellingShowCommand : EventCommand
{

    [Inject(ContextKeys.CONTEXT_VIEW)]
    public GameObject ContextView { get; set; }

    [Inject]
    public CrossSellingModel Model { get; set; }

    public CrossSellingShowCommand()
    {
    }
    public override void Execute()
    {
        try
        {
            string downloadedImagePath = Model.DownloadedImagePath;
            Texture2D image = null;
            if (File.Exists(downloadedImagePath))
            {
                var headerImage = File.ReadAllBytes(downloadedImagePath);
                // The 2x2 size is only a starting size, because LoadImage resizes the texture to
                // match the decoded image.
                image = new Texture2D(2, 2);
                image.LoadImage(headerImage);
                GameObject prefabCrossSelling = Resources.Load<GameObject>("Prefabs/Navigation/CrossSelling");
                GameObject crossSellingInstance = GameObject.Instantiate(prefabCrossSelling) as GameObject;
                crossSellingInstance.name="CrossSelling";
                crossSellingInstance.GetComponent<CrossSelling>().ImageTexture = image;
                // The overlay closes itself after the campaign's display time.
                crossSellingInstance.GetComponent<CrossSelling>().TimeBeforeAutoClosing = Model.CurrentCampaign.DisplayTime;
                crossSellingInstance.transform.parent = ContextView.transform;

                DeactivateAll();
                TrackDisplay();
                UpdateCampaignCapping();

                dispatcher.Dispatch(CrossSellingResponseEvent.DISPLAYED);
            }
        }
        catch (Exception ex)
        {
            Branono.IStorage storageCrossSelling = Branono.StorageFactory.createPersistentData("cross-selling");
            storageCrossSelling.JsonData.Add("ready", new JSONValue(false));
            storageCrossSelling.Save();
            Model.Ready = false;
        }
    }
    
	private void DeactivateAll ()
	{
		UIButton[] uibuttons = ContextView.transform.GetComponentsInChildren<UIButton>();
		for (int i = 0; i < uibuttons.Length; i++)
		{
			uibuttons[i].isEnabled = false;
		}
	}
	
	private void TrackDisplay ()
	{
		JSONObject jsonData = new JSONObject();
		jsonData.Add("bundle", new JSONValue(Model.CurrentCampaign.BundleID));
		ServiceLocator.Instance.Insights.TrackEvent(11001, jsonData);
	}

	/// <summary>
	/// A display is counted only for capped campaigns still under their cap. The new count is
	/// written into the stored campaign if its id matches. A mismatch means storage holds a
	/// different campaign, so it is marked not ready instead. Example: capping 3 and count 1
	/// becomes count 2, which is saved.
	/// </summary>
	private void UpdateCampaignCapping ()
	{
		if (Model.CurrentCampaign.CappingDisplay > 0 && Model.CurrentCampaign.CountDisplay < Model.CurrentCampaign.CappingDisplay)
		{
			Model.CurrentCampaign.CountDisplay++;
			Model.StoredCampaign = Model.CurrentCampaign;
			
			IStorage storageCrossSelling = StorageFactory.createPersistentData("cross-selling");
			JSONObject storedCampaign = storageCrossSelling.JsonData.GetObject("storedCampaign");
			string idCampaignStored = storedCampaign["id"].Str;

			if (Model.StoredCampaign.CampaignID == idCampaignStored)
			{
				storedCampaign.Add("count", new JSONValue(Model.StoredCampaign.CountDisplay));
				storageCrossSelling.JsonData.Add("storedCampaign", storedCampaign);
				storageCrossSelling.Save();
			}
			else
			{
				Model.Ready = false;
				storageCrossSelling.JsonData.Add("ready", new JSONValue(false));
				storageCrossSelling.Save();
			}
		}
	}
}
