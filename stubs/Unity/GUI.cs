// Stand-in for the engine's immediate-mode GUI: boxes and buttons are listed in PlayerLoop.LastGui; a button is pressed by the host's tap.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		static readonly Stack<Vector2> groups = new Stack<Vector2>();

		static Rect Place(Rect r)
		{
			Vector2 o = groups.Count > 0 ? groups.Peek() : new Vector2(0, 0);
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
		}

		public static void BeginGroup(Rect position)
		{
			Rect r = Place(position);
			groups.Push(new Vector2(r.x, r.y));
		}
		public static void EndGroup() { groups.Pop(); }

		// One line: kind, rect on the screen, and what it shows (its text, else its texture or its style's background).
		static Rect Show(string kind, Rect r, string text, Texture texture, GUIStyle style)
		{
			r = Place(r);
			if (string.IsNullOrEmpty(text) && texture == null && style != null) texture = style.normal.background;
			string what = texture == null ? "\"" + text + "\"" : "texture " + (string.IsNullOrEmpty(texture.name) ? "" : texture.name + " ") + texture.width + "x" + texture.height;
			PlayerLoop.LastGui.Add(FormattableString.Invariant($"{kind} {r.x},{r.y} {r.width}x{r.height} {what}"));
			return r;
		}

		public static void Box(Rect position, string text, GUIStyle style) { Show("box", position, text, null, style); }
		public static void Box(Rect position, Texture image, GUIStyle style) { Show("box", position, null, image, style); }

		// True in the frame of a tap inside it; the first button hit takes the tap.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Show("button", position, text, null, style);
			if (PlayerLoop.TapPoint == null || !r.Contains(PlayerLoop.TapPoint.Value)) return false;
			PlayerLoop.TapPoint = null;
			return true;
		}
	}
}
