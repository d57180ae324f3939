/*
 * The start: builds the navigation scene's root as the engine scene would, and runs the host's
 * commands, each followed by one frame of the player loop.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Start must run before Run, since Click and Screen look only through PlayerLoop.Roots and the
/// frames that Run steps assume the navigation root exists.
/// </summary>
public static class GameHost
{
	/// <summary>
	/// This is printed for an unknown command and also for a known one whose arguments fail their
	/// checks, such as "tap 3" or "wait abc".
	/// </summary>
	const string Usage = "commands: click PATH | tap X Y | wait SECONDS | screen | message OBJECT METHOD [ARG] | pause | resume | quit";

	// Navigation (Main) with its NavigationCamera; activating it wakes Main, which boots the SDK and the context.
	public static GameObject Start()
	{
		GameObject root = new GameObject("Navigation");
		// The root stays inactive while it is built, so Main is not woken until the
		// SetActive(true) below, after its NavigationCamera is assigned.
		root.SetActive(false);
		GameObject camera = new GameObject("NavigationCamera");
		// The MainCamera tag is what lets Camera.main find this camera.
		camera.tag = "MainCamera";
		camera.transform.parent = root.transform;
		root.AddComponent<Main>().NavigationCamera = camera.AddComponent<Camera>();
		root.SetActive(true);
		return root;
	}

	public static bool Run(string line)
	{
		// Only the first space splits, so "message Shop Buy gold 5" gives the command "message"
		// and the rest "Shop Buy gold 5".
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "", rest = words.Length > 1 ? words[1].Trim() : "";
		// args serves the counts and number checks. The message command splits rest again into
		// three, so its ARG keeps inner spaces: "Shop Buy gold 5" gives the ARG "gold 5", and a
		// missing ARG becomes "".
		string[] args = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float x, y;
		// Only quit returns before a frame. Every other line, including a bad one, falls through
		// to the frame below.
		if (command == "quit")
			return false;
		else if (command == "click" && rest != "")
			Click(rest);
		else if (command == "tap" && args.Length == 2 && Number(args[0], out x) && Number(args[1], out y))
			PlayerLoop.Tap(x, y);
		else if (command == "wait" && args.Length == 1 && Number(args[0], out x))
			PlayerLoop.Wait(x);
		else if (command == "screen")
			Console.Out.Write(Screen());
		else if (command == "message" && args.Length >= 2)
			PlayerLoop.UnitySendMessage(args[0], args[1], rest.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(2) ?? "");
		else if (command == "pause" || command == "resume")
			PlayerLoop.ApplicationPause(command == "pause");
		else
			Console.Out.WriteLine(Usage);
		// The frame runs even after the usage text or a refused click.
		PlayerLoop.Frame();
		// Returning true tells the input loop to read the next line.
		return true;
	}

	static bool Number(string text, out float value)
	{
		// The invariant culture makes "0.5" parse the same on any machine locale.
		// NumberStyles.Float also takes a sign, an exponent and surrounding white space.
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// A touch on an NGUI object, found by its full path from a root or by the end of its path (a unique name).
	static void Click(string path)
	{
		var found = new List<(string path, int depth, GameObject o)>();
		foreach (GameObject root in PlayerLoop.Roots)
			Collect(root, root.name, 0, found);
		// An exact full path wins. Only when there is none does a suffix after a '/' count, so
		// "OK" matches "Navigation/Panel/OK" but not "Navigation/PanelOK".
		var hits = found.Where(f => f.path == path).ToList();
		if (hits.Count == 0)
			hits = found.Where(f => f.path.EndsWith("/" + path)).ToList();
		// With zero matches or several, the click only prints and nothing is sent.
		if (hits.Count != 1)
		{
			Console.Out.WriteLine("click " + path + ": " + (hits.Count == 0 ? "no such active object" : "which one? " + string.Join(", ", hits.Select(f => f.path))));
			return;
		}
		GameObject target = hits[0].o;
		UIButton button = target.GetComponent<UIButton>();
		// Only a disabled UIButton refuses the click. An object with no UIButton still gets the
		// messages.
		if (button != null && !button.isEnabled)
		{
			Console.Out.WriteLine("click " + path + ": the button is disabled");
			return;
		}
		// Press down, press up, then click, in the order a real touch sends them.
		target.SendMessage("OnPress", true);
		target.SendMessage("OnPress", false);
		target.SendMessage("OnClick");
	}

	static void Collect(GameObject o, string path, int depth, List<(string path, int depth, GameObject o)> found)
	{
		// An inactive object is skipped together with its whole subtree, so every entry is active
		// in the hierarchy.
		if (!o.activeSelf)
			return;
		// The walk is depth first, parent before children, so the list follows the hierarchy.
		// Screen relies on that for its indentation, with depth 0 at each root.
		found.Add((path, depth, o));
		for (int i = 0; i < o.transform.childCount; i++)
		{
			GameObject child = o.transform.GetChild(i).gameObject;
			Collect(child, path + "/" + child.name, depth + 1, found);
		}
	}

	// The active objects under each root, indented, with what they show; then the IMGUI of the last frame.
	public static string Screen()
	{
		var text = new StringBuilder();
		var found = new List<(string path, int depth, GameObject o)>();
		foreach (GameObject root in PlayerLoop.Roots)
			Collect(root, root.name, 0, found);
		foreach (var (path, depth, o) in found)
		{
			// Each level of depth adds two spaces of indent.
			text.Append(' ', 2 * depth).Append(o.name);
			UILabel label = o.GetComponent<UILabel>();
			UITexture texture = o.GetComponent<UITexture>();
			UISprite sprite = o.GetComponent<UISprite>();
			UIButton button = o.GetComponent<UIButton>();
			if (label != null)
				text.Append(" \"").Append((label.text ?? "").Replace("\n", "\\n")).Append('"');
			if (texture != null)
				text.Append(" [texture ").Append(texture.mainTexture != null ? texture.mainTexture.name : "none").Append(']');
			if (sprite != null && !string.IsNullOrEmpty(sprite.spriteName))
				text.Append(" [sprite ").Append(sprite.spriteName).Append(']');
			if (button != null && !button.isEnabled)
				text.Append(" [disabled]");
			text.Append('\n');
		}
		// The IMGUI lines come after the whole tree.
		foreach (string gui in PlayerLoop.LastGui)
			text.Append("gui: ").Append(gui).Append('\n');
		return text.ToString();
	}
}
