// Stand-in for NGUI's widgets (UIWidget, UILabel, UISprite, UITexture) and UIInput, UIScrollView, UIScrollBar: plain data, nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int width = 100;
	public int height = 100;

	// NGUI sizes a widget to its art here; a sprite has no atlas in this stand-in, so the size stays.
	public void MakePixelPerfect() {}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName;
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public string defaultText;
}

public class UIScrollView : MonoBehaviour
{
	// Nothing scrolls in this stand-in: the content is always at its start.
	public void ResetPosition() {}
}

public class UIScrollBar : MonoBehaviour
{
	public float value;
}
