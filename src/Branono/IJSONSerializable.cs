/*
 * Converts an object to a Boomlagoon JSONObject and fills it back from one.
 */
using Boomlagoon.JSON;
namespace Branono
{
	public interface IJSONSerializable
	{
		// PUBLIC METHOD ===========================================================
		JSONObject ToJson();
		void FromJson(JSONObject json);
		// =========================================================================
	}
}
