/*
 * A cloud request adds to IHttpRequest an id, a method name, and a bool-returning callback that
 * takes the JSON response.
 */
using Boomlagoon.JSON;

namespace Branono.Services
{
	public delegate bool CloudRequestCallback(JSONObject response);

	public interface ICloudRequest : IHttpRequest
	{
		string Id { get; }
		string MethodName { get; set; }
		CloudRequestCallback Callback { get; set; }
	}
}
