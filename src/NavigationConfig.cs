/*
 * Holds the app shell's editable settings as one ScriptableObject reached through Instance, which
 * loads the NavigationConfig asset from Resources on first use and caches it. Every property wraps
 * a serialized private field, so the asset stores the fields while code goes through the
 * properties; each setter calls DirtyEditor after storing. Colour getters other than CameraColor
 * force full opacity before returning.
 */
using UnityEngine;


/// <summary>
/// Navigation config contains all settings related tothe application. All properties are usefull to customize
/// the default UI of BranonoSDK.
/// You should change this configuration when you release a new game.
/// </summary>

public class NavigationConfig : ScriptableObject
{
	private static NavigationConfig instance;
	public static NavigationConfig Instance
	{ 
		get
		{ 
			// The load happens on the first read; later reads return the cached object while it
			// stays non-null.
			if (instance == null) { 
				instance = Resources.Load ("NavigationConfig") as NavigationConfig; 

				if (instance == null) { 
					// Fallback when no NavigationConfig asset sits in a Resources folder: a fresh
					// in-memory instance built from the field initializers, so the two counts
					// start at 4 and 5 and every other field keeps its type default.
					instance = ScriptableObject.CreateInstance<NavigationConfig>(); 
				}
			} 
			return instance;
		}
	}

	public string GameName { get { return gameName; } set { gameName = value; DirtyEditor(); } }
	/// <summary>
	/// SerializeField lets Unity store this private field in the asset; the public property beside
	/// it is not serialized itself.
	/// </summary>
	[SerializeField]
	private string gameName;
	
	// Facebook
	public string FacebookNamespace { get { return facebookNameSpace; } set { facebookNameSpace = value; DirtyEditor(); } }
	[SerializeField]
	private  string facebookNameSpace;

	public string ScoreOpenGraphURL { get { return scoreOpenGraphURL; } set { scoreOpenGraphURL = value; DirtyEditor(); } }
	[SerializeField]
	private string scoreOpenGraphURL;


	public string BestScoreOpenGraphURL { get { return bestScoreOpenGraphURL; } set { bestScoreOpenGraphURL = value; DirtyEditor(); } }
	[SerializeField]
	private string bestScoreOpenGraphURL;

	public string BeatFriendOpenGraphURL { get { return beatFriendOpenGraphURL; } set { beatFriendOpenGraphURL = value; DirtyEditor(); } }
	[SerializeField]
	private string beatFriendOpenGraphURL;

	public string OpenGraphLinkUrl { get { return openGraphLinkUrl; } set { openGraphLinkUrl = value; DirtyEditor(); } }
	[SerializeField]
	private string openGraphLinkUrl;



	public string IosAppID { get { return iosAppID; } set { iosAppID = value; DirtyEditor(); } }
	[SerializeField]
	private string iosAppID;
	
	
	// Camera / Opengl

	public Color CameraColor { get { return cameraColor; } set { cameraColor = value; DirtyEditor(); } }

	/// <summary>
	/// CameraColor is returned as stored, alpha included; Main.Awake copies it into the navigation
	/// camera's background.
	/// </summary>
	[SerializeField]
	private Color cameraColor;

	/// <summary>
	/// Default 4 applies to new instances; a value saved in the asset replaces it when the asset
	/// loads.
	/// </summary>
	public int CountPartsToShowInter 
	{ 
		get { return countPartsToShowInter; } 
		set { countPartsToShowInter = value; DirtyEditor(); } }

	[SerializeField]
	private int countPartsToShowInter = 4;

	/// <summary>
	/// Same pattern as CountPartsToShowInter, with a default of 5.
	/// </summary>
	public int CountPartsToShowNotation 
	{ 
		get { return countPartsToShowNotation; } 
		set { countPartsToShowNotation = value; DirtyEditor(); } }

	[SerializeField]
	private int countPartsToShowNotation = 5;
	
	// GUI

	//Buttons
	public Color ButtonsNormalColor { get { buttonsNormalColor.a =1; return buttonsNormalColor; } set { buttonsNormalColor = value; DirtyEditor(); } }
	/// <summary>
	/// The getter of ButtonsNormalColor writes alpha 1 back into this field, so a colour stored
	/// with alpha 0.5 is read back with alpha 1, and the field itself keeps alpha 1 from then on.
	/// </summary>
	[SerializeField]
	private Color buttonsNormalColor;
	
	public Color ButtonsPressedColor { get { buttonsPressedColor.a = 1; return buttonsPressedColor; } set { buttonsPressedColor = value; DirtyEditor();} }
	[SerializeField]
	private Color buttonsPressedColor;
	
	public Color ButtonsLabelColor { get { buttonsLabelColor.a = 1;  return buttonsLabelColor; } set { buttonsLabelColor = value; DirtyEditor(); } }
	[SerializeField]
	private Color buttonsLabelColor;
	
	public Color ParamsbuttonColor { get { paramsbuttonColor.a = 1; return paramsbuttonColor; } set { paramsbuttonColor = value; DirtyEditor(); } }
	[SerializeField]
	private Color paramsbuttonColor;
	
	public Color ParamsbuttonPressedColor { get { paramsbuttonPressedColor.a = 1; return paramsbuttonPressedColor; } set { paramsbuttonPressedColor = value; DirtyEditor(); } }
	[SerializeField]
	private Color paramsbuttonPressedColor;
	
	public Color PopupColor { get { popupColor.a = 1; return popupColor; } set { popupColor = value; DirtyEditor(); } }
	[SerializeField]
	private Color popupColor;


	public Color FacebookNormalColor { get { facebookNormalColor.a = 1; return facebookNormalColor; } set { facebookNormalColor = value; DirtyEditor(); } }
	[SerializeField]
	private Color facebookNormalColor;
	
	public Color FacebookHoverColor { get { facebookHoverColor.a = 1; return facebookHoverColor; } set { facebookHoverColor = value; DirtyEditor();}}
	[SerializeField]
	private Color facebookHoverColor;
	
	public Color TitleColor { get { titleColor.a = 1; return titleColor; } set { titleColor = value; DirtyEditor(); } }
	[SerializeField]
	private Color titleColor;
	
	public Color ScoreColor { get { scoreColor.a = 1; return scoreColor; } set { scoreColor = value; DirtyEditor(); } }
	[SerializeField]
	private Color scoreColor;
	
	// Images
	public Texture BgSplashView { get { return bgSplashView;} set { bgSplashView = value; DirtyEditor(); } }
	[SerializeField]
	private Texture bgSplashView;
	
	public Texture HeaderSplashView { get { return headerSplashView; } set { headerSplashView = value; DirtyEditor(); } }
	[SerializeField]
	private Texture headerSplashView;
	
	public Texture PurplzScorePopup { get { return purplzScorePopup; } set { purplzScorePopup = value; DirtyEditor(); } }
	[SerializeField]
	private Texture purplzScorePopup;
	
	// FrienzPage

	public string FacebookPage { get { return facebookPage; } set { facebookPage = value; DirtyEditor(); } }
	[SerializeField]
	private string facebookPage;
	
	public Texture BestScoreIcon { get { return bestScoreIcon; } set { bestScoreIcon = value; DirtyEditor(); } }
	[SerializeField]
	private Texture bestScoreIcon;
	
	public Texture FriendBeatenIcon { get { return friendBeatenIcon; } set { friendBeatenIcon = value; DirtyEditor(); } }
	[SerializeField]
	private Texture friendBeatenIcon;
	
	public Texture NotationIcon { get { return notationIcon; } set { notationIcon = value; DirtyEditor(); } }
	[SerializeField]
	private Texture notationIcon;
	
	public string TwitterPage { get { return twitterPage; } set { twitterPage = value; DirtyEditor(); } }
	[SerializeField]
	private string twitterPage;

	/// <summary>
	/// Every setter calls this after storing its value; the body is empty, so a set only changes
	/// the field in memory.
	/// </summary>
	public void DirtyEditor() {}	
}
