/*
 * Reading Facebook answers: whether a me/permissions result lists a permission as granted.
 */
using Boomlagoon.JSON;

namespace Branono.Utils
{
	public class FacebookUtils
	{
		public static bool CheckForGrantedPermission(FBResult result, string permission)
		{
			// A null result, text that does not parse, or a response with no data array all end in
			// false.
			JSONObject response = result == null ? null : JSONObject.Parse(result.Text);
			JSONArray data = response == null ? null : response.GetArray("data");
			if (data != null)
			{
				foreach (JSONValue value in data)
				{
					// Entries that are not objects are skipped. A match needs both the permission
					// name and the status "granted".
					if (value.Obj != null && value.Obj.GetString("permission") == permission && value.Obj.GetString("status") == "granted")
					{
						return true;
					}
				}
			}
			return false;
		}
	}
}
