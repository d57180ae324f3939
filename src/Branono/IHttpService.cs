/*
 * Sends an IHttpRequest and reports to an optional delegate that defaults to null; it also has the
 * settable Go property.
 */
using UnityEngine;

namespace Branono
{
	public interface IHttpService
	{
		// PUBLIC METHOD ===========================================================
		void Send(IHttpRequest request, IHttpServiceDelegate serviceDelegate = null);
		
		GameObject Go { get; set; }
		// =========================================================================
	}
}
