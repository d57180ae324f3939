/*
 * Contract for an object that supplies a coroutine body, taking an optional argument and a
 * response type that default to null and TEXT, and that exposes a read-only CoroutineParameter.
 */
using System.Collections;

namespace Branono
{
	public interface ICoroutineDelegate
	{
		// RETURN PARAMETER ========================================================
		object CoroutineParameter { get; }
		// =========================================================================

		// PUBLIC METHOD ===========================================================
		IEnumerator CoroutineH(object o = null, HttpResponseType type = HttpResponseType.TEXT);
		// =========================================================================
	}
}
