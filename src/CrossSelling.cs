/*
 * Shows a full-screen cross-promotion image through immediate-mode GUI. Init must run before the
 * first OnGUI: it scales the texture to fit the screen, centers it, places a close button on its
 * top-right corner, builds the dimmed backdrop and optionally schedules an auto-close. OnGUI then
 * draws each frame and dispatches CLICK or CLOSE, AutoClose dispatches CLOSE, and either button
 * cancels the pending timer.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using System;

public class CrossSelling : EventView
{
	public int TimeBeforeAutoClosing;
	public Texture2D ImageTexture;
	public GUIStyle ButtonCloseStyle;

	private GUIStyle ImageStyle;
	private GUIStyle BGStyle;
	
	private Texture2D ResizedTexture;

	private int width;
	private int height;
	private int imageWidth;
	private int imageHeight;
	private float imagePosX;
	private float imagePosY;
	private float closePosX;
	private float closePosY;
	
	public CrossSelling()	
	{
	}
	
	public void Init()
	{
		width = Screen.width;
		height = Screen.height;
		
		imageWidth = ImageTexture.width;
		imageHeight = ImageTexture.height;

		// The target box is 90% of the screen; e.g. on 1000x800 it is 900x720.
		float n_width = width * 0.9f;
		float n_height = height * 0.9f;
		float ratio = 1;
	
		// A smaller image is first upscaled to the full target width, then the next two checks
		// shrink it back if width or height overflow, keeping the aspect ratio. E.g. 300x600 on
		// 1000x800 becomes 900x1800, then height 1800 > 720 gives ratio 0.4 and 360x720.
		if(imageWidth < n_width && imageHeight < n_height)
		{
			ratio = n_width / imageWidth;
			imageWidth = Convert.ToInt32(ratio * imageWidth);
			imageHeight = Convert.ToInt32(ratio * imageHeight);	
		}
		
		if(imageWidth > n_width)
		{
			ratio = n_width / imageWidth;
			imageWidth = Convert.ToInt32(ratio * imageWidth);
			imageHeight = Convert.ToInt32(ratio * imageHeight);	
		}
		
		if(imageHeight > n_height)
		{
			ratio = n_height / imageHeight;
			imageWidth = Convert.ToInt32(ratio * imageWidth);
			imageHeight = Convert.ToInt32(ratio * imageHeight);	
		}
		
		imagePosX = (width - imageWidth) * 0.5f;
		imagePosY = (height - imageHeight) * 0.5f;
		
		// The 30x30 close button straddles the image's top-right corner by 15 pixels and is
		// clamped to stay on screen.
		closePosX = imagePosX + imageWidth - 15;
		if(closePosX > width - 30)
			closePosX = width - 30;
		
		closePosY = imagePosY - 15;
		if(closePosY < 0)
			closePosY = 0;

		if(ImageTexture != null)
		{
			// A 2x2 texture of black at 70% alpha, stretched as the backdrop to dim the scene.
			Texture2D BGTexture = new Texture2D(2,2,TextureFormat.ARGB32,false);
			BGTexture.SetPixel(0, 0, new Color(0,0,0,0.7f));
			BGTexture.SetPixel(0, 1, new Color(0,0,0,0.7f));
			BGTexture.SetPixel(1, 0, new Color(0,0,0,0.7f));
			BGTexture.SetPixel(1, 1, new Color(0,0,0,0.7f));
			BGTexture.Apply();

			BGStyle = new GUIStyle();
			BGStyle.normal.background = BGTexture;
		
			ImageStyle = new GUIStyle();
			
			// Scales a copy, so the assigned ImageTexture itself keeps its size.
			ResizedTexture = Instantiate(ImageTexture) as Texture2D;
			TextureScale.Bilinear(ResizedTexture, imageWidth, imageHeight);
		}
		
		if(TimeBeforeAutoClosing > 0)
		{
			Invoke("AutoClose", TimeBeforeAutoClosing);
		}
	}

	void OnGUI()
	{
		GUI.BeginGroup(new Rect(0, 0, width, height));
		GUI.Box(new Rect(0, 0, width, height), string.Empty, BGStyle);
		GUI.Box(new Rect(imagePosX, imagePosY, imageWidth, imageHeight), ResizedTexture, ImageStyle);
		
		// The click area is inset 15 pixels on each side, which keeps it clear of the close button
		// when that button isn't clamped.
		if(GUI.Button(new Rect(imagePosX + 15, imagePosY + 15, imageWidth-30, imageHeight-30), string.Empty, ImageStyle ))
		{
			// Cancelling the pending Invoke stops AutoClose from dispatching CLOSE later.
			CancelInvoke("AutoClose");
			dispatcher.Dispatch(CrossSellingRequestEvent.CLICK); 
		}

		if(GUI.Button(new Rect(closePosX, closePosY, 30, 30), string.Empty, ButtonCloseStyle))
		{
			CancelInvoke("AutoClose");
			dispatcher.Dispatch(CrossSellingRequestEvent.CLOSE); 
		}
		
		GUI.EndGroup();
	}
	
	private void AutoClose()
	{
		dispatcher.Dispatch(CrossSellingRequestEvent.CLOSE); 
	}
}
