/*
 * IStorage kept in the JSON file <persistentDataPath>/<Name>.json. JsonData is never null: an empty
 * object when there is no file or its text is not a JSON object.
 */
using System;
using System.IO;
using Boomlagoon.JSON;

namespace Branono
{
	public class PersistentStorage : IStorage
	{
		public PersistentStorage(string name)
		{
			Name = name;
			Load();
		}

		public string Name { get; set; }

		public JSONObject JsonData { get; private set; }

		[Obsolete("Use string JsonData { get; } instead")]
		public object Data { get { return JsonData.ToString(); } }

		public string FilePath { get { return UnityEngine.Application.persistentDataPath + "/" + Name + ".json"; } }

		public bool Load()
		{
			JsonData = File.Exists(FilePath) ? JSONObject.Parse(File.ReadAllText(FilePath)) : null;

			bool loaded = JsonData != null;
			if (!loaded)
			{
				JsonData = new JSONObject();
			}
			return loaded;
		}

		public bool Save(JSONObject jsonData)
		{
			JsonData = jsonData ?? new JSONObject();
			return Save();
		}

		public bool Save()
		{
			try
			{
				File.WriteAllText(FilePath, JsonData.ToString());
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
