/*
 * Sends REST calls to the AppCenter endpoint set in Config.Instance. Each public verb method
 * builds a request with buildRequest and sets its Authorization value from Hmac.Get256 over a
 * payload string and privateKey. It then adds the verb's query, variables or resource id and
 * passes the request to buildRequestLoader, which sends it through a new HttpRequestLoaderMobile
 * tied to this component's GameObject. Results reach the caller only through the
 * IHttpServiceDelegate it supplied.
 */
using System;
using UnityEngine;

#pragma warning disable 0109
namespace Branono
{
    public class AppCenterService : MonoBehaviour
    {
        // PUBLIC FIELDS

        public static string APPCENTER_REST_URI = "appcenter/";
        public static string privateKey = "YOUR_APPCENTER_PRIVATE_KEY";

        // CONSTRUCTOR
        public AppCenterService()
        {
            // The check runs on every construction, including creation through AddComponent, so
            // construction throws while the static privateKey is empty.
            if (privateKey == string.Empty)
                throw new NullReferenceException("The private key of the AppCenter should not be empty.");
        }

        // REST HTTP FACADE AREA
        public void Get(IHttpServiceDelegate httpDelegate, string resourceType, string searchKey = "", string withValue = "")
        {
            HttpRequest request = buildRequest("GET", resourceType);

            // GET signs an empty payload, so the search terms added below travel only in the URL.
            request.Authorization = Hmac.Get256(string.Empty, privateKey);

            // The query is added only when both key and value are non-empty; e.g. searchKey
            // "level" and withValue "a b" append "?search=a%20b&in=level", so search carries the
            // value and in carries the key.
            if (searchKey != string.Empty && withValue != string.Empty)
                request.Url += "?search=" + Uri.EscapeDataString(withValue) + "&in=" + Uri.EscapeDataString(searchKey);

            buildRequestLoader(request, httpDelegate);
        }

        public void Post(IHttpServiceDelegate httpDelegate, string resourceType, AppCenterVariables variables)
        {
            HttpRequest request = buildRequest("POST", resourceType);

            // The signature is computed over the string form of the variables, while the same
            // entries are sent as a flat string dictionary; both include the "ts" entry that
            // AppCenterVariables adds.
            request.Authorization = Hmac.Get256(variables.ToString(), privateKey);
            request.Variables = variables.ToDictionary();

            buildRequestLoader(request, httpDelegate);
        }

        public void Put(IHttpServiceDelegate httpDelegate, string resourceType, string resourceId, AppCenterVariables variables)
        {
            HttpRequest request = buildRequest("PUT", resourceType);

            request.Authorization = Hmac.Get256(variables.ToString(), privateKey);
            request.Variables = variables.ToDictionary();
            // The id follows the verb segment, e.g. resourceType "users" and id "42" give
            // ".../appcenter/users/PUT/42".
            request.Url += "/" + resourceId;
            buildRequestLoader(request, httpDelegate);
        }

        public void Delete(IHttpServiceDelegate httpDelegate, string resourceType, string resourceId)
        {
            HttpRequest request = buildRequest("DELETE", resourceType);

            request.Authorization = Hmac.Get256(string.Empty, privateKey);
            request.Url += "/" + resourceId;
            buildRequestLoader(request, httpDelegate);
        }

        private HttpRequest buildRequest(string method, string resourceType)
        {
            // The URL is AppCenterUrl + "/appcenter/" + resourceType + "/" + method, so the verb
            // also appears as the last path segment; the response is read as text and the public
            // key goes in XPublic.
            return new HttpRequest()
            {
                Method = method,
                Url = Config.Instance.AppCenterUrl + "/" + APPCENTER_REST_URI + resourceType + "/" + method,
                Type = HttpResponseType.TEXT,
                XPublic = Config.Instance.AppCenterPublicKey
            };
        }

        private void buildRequestLoader(IHttpRequest request, IHttpServiceDelegate httpDelegate)
        {
            // A fresh loader is created for every call and bound to this component's GameObject.
            IHttpService requester = new HttpRequestLoaderMobile();
            requester.Go = gameObject;
            requester.Send(request, httpDelegate);
        }
    }
}
