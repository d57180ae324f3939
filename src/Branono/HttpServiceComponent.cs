/*
 * An HTTP delegate on its own object: it hands the answer to the callbacks it was made with, then
 * destroys its object.
 */
using UnityEngine;

namespace Branono
{
	public class HttpServiceComponent : MonoBehaviour, IHttpServiceDelegate
	{
		public delegate void CallbackSuccess(object result);
		public delegate void CallbackError(string error);

		private CallbackSuccess onSuccess;
		private CallbackError onError;

		public static HttpServiceComponent Create(string name, CallbackSuccess onSuccess, CallbackError onError)
		{
			HttpServiceComponent component = new GameObject(name).AddComponent<HttpServiceComponent>();
			component.onSuccess = onSuccess;
			component.onError = onError;
			return component;
		}

		public void OnSuccessH(object result)
		{
			if (onSuccess != null)
			{
				onSuccess(result);
			}
			Destroy(gameObject);
		}

		public void OnErrorH(string error)
		{
			if (onError != null)
			{
				onError(error);
			}
			Destroy(gameObject);
		}

		public string Name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}
	}
}
