/*
 * Makes sure the image of the current cross-selling campaign is on disk before the model is marked
 * ready. Execute prunes the cross-selling folder under persistentDataPath, keeping files named for
 * the current campaign; if one survives it marks the model ready at once, otherwise it downloads
 * the phone or tablet picture and the success callback writes it there. Both paths record ready in
 * the persistent cross-selling storage and clear Model.Busy; a failure clears Busy but leaves
 * Ready untouched.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.dispatcher.api;

using Boomlagoon.JSON;
using System.IO;

using System;
using Branono;

public class CrossSellingDownloadImageCommand : EventCommand
{
	private Texture2D ImageTexture;
	private string ImageUrl;
	private IStorage Storage;


	[Inject]
	public CrossSellingModel Model {get;set;}
	
	public override void Execute ()
	{
		Storage = StorageFactory.createPersistentData("cross-selling",true);

		// Clear old ressources;
		bool fileExist = false;

		if (!Directory.Exists (Application.persistentDataPath + "/cross-selling"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/cross-selling");
		}
		else 
		{
			string[] files = Directory.GetFiles(Application.persistentDataPath + "/cross-selling"); 
			if (files.Length > 0)
			{
				foreach (var file in files)
				{
					if (File.Exists(file)) 
					{
						// Match is by file name: for campaign 7, cross-selling-7.png stays and
						// cross-selling-5.jpg and cross-selling-75.png are deleted.
						if (Path.GetFileNameWithoutExtension(file) != "cross-selling-"+Model.CurrentCampaign.CampaignID) 
						{
							File.Delete (file);		
						}
						else 
						{
							fileExist = true;
						}
					}
				}
			}
		}


		if (!fileExist)
		{

			int screenWidth = Screen.width;
			int screenHeight = Screen.height;
			
			HttpRequest request = new HttpRequest();
			request.Type = HttpResponseType.IMAGE;
			request.Url = Model.CurrentCampaign.PicturePhoneURL;

			// Amounts to the longer screen side being at least 1024: 1024x768 gets the tablet
			// picture, 960x640 the phone one.
			if ((screenWidth >= screenHeight && screenWidth >= 1024) || (screenHeight >= screenWidth && screenHeight >= 1024))
			{
				request.Url = Model.CurrentCampaign.PictureTabletURL;
			}
			ImageUrl = request.Url;
			
			HttpServiceComponent server = HttpServiceComponent.Create( "CrossSellingDownloadImage_delegate",
			                                                          new HttpServiceComponent.CallbackSuccess(this.OnImageDownloadedH) ,
			                                                          new HttpServiceComponent.CallbackError(this.OnImageErrorH) );
			
			HttpRequestLoaderMobile loader = new HttpRequestLoaderMobile ();
			loader.Go = server.gameObject;
			loader.Send(request, server);
		}
		else 
		{
			// Reusing a cached file records ready but not downloadedImagePath.
			Model.Ready = true;
			Storage.JsonData.Add ("ready",new JSONValue (true));
			Storage.Save ();
			
			Model.Busy = false;
		}
	}

	private void OnImageDownloadedH (object result)
	{
		try{

			ImageTexture = result as Texture2D;


			// Save the downloaded image on persitent storage
			string fileName = Application.persistentDataPath+"/cross-selling/cross-selling-"+Model.CurrentCampaign.CampaignID;

			if (ImageUrl.Contains(".png")) 
			{
				fileName+= ".png";
				File.WriteAllBytes(fileName, ImageTexture.EncodeToPNG());
			}
			else 
			{
				fileName+= ".jpg";
				File.WriteAllBytes(fileName, ImageTexture.EncodeToJPG());
			}


			Storage.JsonData.Add ("ready",new JSONValue (true));
			Storage.JsonData.Add ("downloadedImagePath",new JSONValue (fileName));
			Storage.Save ();


			Model.Ready = true;
			Model.Busy = false;
		} 
		catch(Exception exception)
		{
			// Any exception while encoding or writing, including a result that is not a Texture2D,
			// ends in the error handler.
			OnImageErrorH(exception.Message);
		}
	}

	private void OnImageErrorH (string error)
	{
		Debug.Log("OnCrossSellingImageDowloadErrorH");
		Debug.Log(error);
		Model.Busy = false;
	}
}
