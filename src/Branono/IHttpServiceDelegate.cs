/*
 * Receives the outcome of an HTTP send, either a result object on success or an error string on
 * failure, and carries a settable Name.
 */
namespace Branono
{
	public interface IHttpServiceDelegate
	{
		// PUBLIC METHOD ===========================================================
		void OnSuccessH(object result);
		void OnErrorH(string error);
		// =========================================================================
		
		// RETURN PARAMETER ========================================================
		string Name { get; set; }
		// =========================================================================
	}
}
