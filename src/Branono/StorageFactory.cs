/*
 * Makes the storages the game keeps between runs.
 */
using System.IO;

namespace Branono
{
	public class StorageFactory
	{
		// A JSON file <persistentDataPath>/<name>.json, loaded when made. With createFile, a missing
		// file is written at once (empty), so the storage exists on disk from then on.
		public static IStorage createPersistentData(string name, bool createFile = false)
		{
			PersistentStorage storage = new PersistentStorage(name);
			if (createFile && !File.Exists(storage.FilePath))
			{
				storage.Save();
			}
			return storage;
		}
	}
}
