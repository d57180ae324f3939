/*
 * Named storage that loads, and saves either given JSON or its current data, returning success
 * flags; Data is marked obsolete in favour of JsonData.
 */
using Boomlagoon.JSON;

namespace Branono
{
	public interface IStorage
	{
		// METHODS =================================================================
		[System.Obsolete("Use string JsonData { get; } instead")]
		object Data { get; }

        JSONObject JsonData { get; }

		string Name { get; set; }
		
		bool Load();
		bool Save(JSONObject jsonData);
		bool Save();
		// =========================================================================
	}
}
