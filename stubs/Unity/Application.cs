// Stand-in for the engine's Application, Screen, SystemInfo, Debug and PlayerPrefs, answering as an Android phone on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public enum RuntimePlatform { OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, IPhonePlayer, Android, LinuxPlayer, FlashPlayer }

	public enum SystemLanguage { Chinese, English, French, German, Italian, Japanese, Korean, Portuguese, Russian, Spanish, Turkish, Unknown }

	public static class Application
	{
		/// <summary>
		/// Android on every machine here, where Unity reports the platform the player actually runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		public static bool isWebPlayer { get { return false; } }
		public static int levelCount { get { return 1; } }

		// The language of the machine's culture (LANG=fr_FR.UTF-8 gives French).
		public static SystemLanguage systemLanguage
		{
			get
			{
				string code = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
				SystemLanguage language;
				return Enum.TryParse(CultureInfo.GetCultureInfo(code).EnglishName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
				if (string.IsNullOrEmpty(path))
					path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "branono-game");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>
		/// These three only print what they were asked; Unity opens the address, loads the level or
		/// calls the page's script.
		/// </summary>
		public static void OpenURL(string url) { Console.Out.WriteLine("open url: " + url); }
		public static void LoadLevelAdditive(int index) { Console.Out.WriteLine("load level additive: " + index); }
		public static void ExternalCall(string functionName, params object[] args) { Console.Out.WriteLine("external call: " + functionName + "(" + string.Join(", ", args) + ")"); }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1136 by 640 here; Unity gives the size of the player's screen or window.
		/// </summary>
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
		public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); } }
		public static string deviceModel { get { return "Stand-in Android phone"; } }
		public static string operatingSystem { get { return "Android OS 14 / API-34 (" + RuntimeInformation.OSDescription + ")"; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Out.WriteLine(message); }
		public static void LogWarning(object message) { Console.Out.WriteLine("warning: " + message); }
		public static void LogError(object message) { Console.Out.WriteLine("error: " + message); }
		public static void LogException(Exception exception) { Console.Out.WriteLine("exception: " + exception); }
	}

	// Kept in <persistentDataPath>/PlayerPrefs.json, written on each change; read again when that folder moves.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs;
		static string file;
		internal static readonly JsonSerializerOptions Readable = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

		static Dictionary<string, object> Prefs
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
				if (path != file)
				{
					file = path;
					prefs = new Dictionary<string, object>();
					if (File.Exists(path))
						foreach (var pair in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)))
							prefs[pair.Key] = pair.Value.ValueKind == JsonValueKind.String ? pair.Value.GetString() : pair.Value.GetDouble();
				}
				return prefs;
			}
		}

		/// <summary>
		/// Each change is written to the file at once, where Unity keeps changes in memory until
		/// Save or quit.
		/// </summary>
		static void Set(string key, object value) { Prefs[key] = value; Save(); }
		static object Get(string key) { object value; Prefs.TryGetValue(key, out value); return value; }

		public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
		public static void DeleteKey(string key) { Prefs.Remove(key); Save(); }
		public static void Save() { File.WriteAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"), JsonSerializer.Serialize(Prefs, Readable)); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static float GetFloat(string key, float defaultValue = 0) { object v = Get(key); return v == null || v is string ? defaultValue : Convert.ToSingle(v); }
		public static int GetInt(string key, int defaultValue = 0) { object v = Get(key); return v == null || v is string ? defaultValue : Convert.ToInt32(v); }
		public static string GetString(string key, string defaultValue = "") { return Get(key) as string ?? defaultValue; }
	}
}
