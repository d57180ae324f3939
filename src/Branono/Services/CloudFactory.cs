/*
 * Builds the requests that a cloud service queues, and finds or creates the cloud service object.
 * createRequestWithMethod sets the URL, the public key, an Authorization value signed over an
 * empty payload, and the id, fbid, device and token parameters. The auth, push and pull builders
 * add the HTTP method, the body and a callback; CloudServiceBase removes a request from its queue
 * only when that callback returns true. createCloudService reuses the object named
 * BranonoLibrary_Cloud or creates it under the library root with a CloudServiceDummy.
 */
using Branono;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono.Services {

    public class CloudFactory {

        public static ICloudRequest createRequestWithMethod( ICloudService service, string method )
        {
            ICloudRequest request = new CloudRequest ();

            // The URL is RequestBaseUrl + "/" + method, so the method name is the last path
            // segment.
            request.Url = string.Format("{0}/{1}",
                                        service.RequestBaseUrl,
                                        method);

            request.XPublic = service.PublicKey;

            request.Authorization = Hmac.Get256 (string.Empty, service.PrivateKey);

            request.MethodName = method;
    
            // The request's own Id is sent so that MatchAndCreateResponse can pair the reply with
            // it. SendRequest replaces the token set here with the service's current token at send
            // time.
            request.AddParameter( "id", request.Id );
            request.AddParameter( "fbid", service.SocialID );
            request.AddParameter( "device", service.Device );
            request.AddParameter( "token", service.Token );

            return request;
        }

        public static ICloudRequest createAuthRequest( ICloudService service )
        {
            ICloudRequest request = createRequestWithMethod( service, CloudConsts.RequestTypeAuth );

            request.Method = "GET";

            // Storing the token makes NeedsAuth false for the requests behind this one, and
            // returning true removes the auth request. A reply without "token" leaves the auth
            // request queued, so it is sent again.
            request.Callback = ( JSONObject response ) => {
                if( response.ContainsKey( "token" ) ) {
                    service.Token = response["token"].Str;                    

                    return true;
                }

                return false;
            };

            return request;
        }

        public static ICloudRequest createPushRequest( ICloudService service, PushRequestCallback callback, string userData = null )
        {
            // Without an explicit userData, the chain UserData.UserData.JsonData has to exist; a
            // null at any level throws before a request is built.
            if( userData == null ) {
                if( service.UserData == null || service.UserData.UserData == null || service.UserData.UserData.JsonData == null ) {
                    throw new System.NullReferenceException("Missing Cloud user data or storage");
                }
                userData = service.UserData.UserData.JsonData.ToString();
            }

            var request = createRequestWithMethod( service, CloudConsts.RequestTypePush );
            var vars = new AppCenterVariables();

            vars["userData"] = userData;

            request.Method = "POST";
            request.Variables = vars.ToDictionary();
            // Push and pull re-sign over the string form of their variables, replacing the
            // empty-payload signature set by createRequestWithMethod.
            request.Authorization = Hmac.Get256(vars.ToString(), service.PrivateKey);

            // Any reply that reaches this callback counts as done, and the caller receives null as
            // the error.
            request.Callback = ( JSONObject response ) => {
                callback(null);
                return true;
            };

            return request;
        }

        public static ICloudRequest createPullRequest( ICloudService service, PullRequestCallback callback )
        {
            var request = createRequestWithMethod( service, CloudConsts.RequestTypePull );
            var vars = new AppCenterVariables();

            request.Method = "POST";
            request.Variables = vars.ToDictionary();
            request.Authorization = Hmac.Get256(vars.ToString(), service.PrivateKey);

            request.Callback = ( JSONObject response ) => {
                // Returning true here reports the error and removes the request instead of
                // retrying it.
                if( service.UserData == null || service.UserData.UserData == null ) {
                    callback("Storage not set in Cloud user data.");
                    return true;
                }

                if( response.ContainsKey( "userData" ) ) {
                    string jsonString = response["userData"].Str;  

                    service.UserData.UserData.Save( JSONObject.Parse(jsonString) );
                    callback(null);    

                    return true;
                }

                // Returning false keeps the request at the front of the queue, so it is sent again
                // and this callback can fire once per attempt.
                callback("Response did not contain userData member.");
                return false;
            };

            return request;
        }

        public static ICloudService createCloudService()
        {
            // try to fetch cloud service
            string name = "BranonoLibrary_Cloud";
            var component = GameObject.Find (name);

            CloudServiceComponent cloudComponent = null;
            // The first call requires BranonoLibraryUnity.Init to have run, because the new object
            // is parented under its root.
            if (component == null) {
                component = new GameObject ();
                component.name = name;

                component.transform.parent = BranonoLibraryUnity.BranonoLibrary.transform;
                
                cloudComponent = component.AddComponent<CloudServiceComponent> ();
                // Assigning Service starts the service's ProcessLoop coroutine on this component.
                cloudComponent.Service = new CloudServiceDummy ();
            } else {
                // An existing object is reused as it is; it must carry a CloudServiceComponent, or
                // GetComponent returns null and the return line throws.
                cloudComponent = component.GetComponent<CloudServiceComponent> ();
            }

            return cloudComponent.Service;

        }

        public delegate void PullRequestCallback( string error );

        public delegate void PushRequestCallback( string error );


    }
}
