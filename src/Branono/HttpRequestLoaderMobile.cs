/*
 * Sends an IHttpRequest with WWW in a coroutine on a behaviour of Go: Parameters go in the url's
 * query, Variables in a form when the method is POST or PUT (else it is a GET). The delegate, when
 * there is one, gets the text, the texture for IMAGE requests, or the error.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Branono
{
	public class HttpRequestLoaderMobile : IHttpService
	{
		public GameObject Go { get; set; }

		public void Send(IHttpRequest request, IHttpServiceDelegate serviceDelegate = null)
		{
			Go.GetComponent<MonoBehaviour>().StartCoroutine(Load(request, serviceDelegate));
		}

		private IEnumerator Load(IHttpRequest request, IHttpServiceDelegate serviceDelegate)
		{
			string url = request.Url;
			foreach (KeyValuePair<string, string> parameter in request.Parameters)
			{
				url += (url.Contains("?") ? "&" : "?") + System.Uri.EscapeDataString(parameter.Key)
					+ "=" + System.Uri.EscapeDataString(parameter.Value ?? string.Empty);
			}

			Dictionary<string, string> headers = new Dictionary<string, string>();
			byte[] postData = null;
			if (request.Method == "POST" || request.Method == "PUT")
			{
				WWWForm form = new WWWForm();
				foreach (KeyValuePair<string, string> variable in request.Variables)
				{
					form.AddField(variable.Key, variable.Value ?? string.Empty);
				}
				postData = form.data;
				foreach (KeyValuePair<string, string> header in form.headers)
				{
					headers[header.Key] = header.Value;
				}
			}
			AddHeader(headers, "Authorization", request.Authorization);
			AddHeader(headers, "X-Public", request.XPublic);
			AddHeader(headers, "Accept", request.Accept);
			AddHeader(headers, "Content-Type", request.ContentType);
			AddHeader(headers, "Accept-Language", request.Language);

			WWW www = new WWW(url, postData, headers);
			yield return www;

			if (serviceDelegate == null)
			{
				yield break;
			}
			if (!string.IsNullOrEmpty(www.error))
			{
				serviceDelegate.OnErrorH(www.error);
			}
			else if (request.Type == HttpResponseType.IMAGE)
			{
				serviceDelegate.OnSuccessH(www.texture);
			}
			else
			{
				serviceDelegate.OnSuccessH(www.text);
			}
		}

		private static void AddHeader(Dictionary<string, string> headers, string name, string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				headers[name] = value;
			}
		}
	}
}
