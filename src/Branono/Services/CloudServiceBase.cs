/*
 * Runs a queue of cloud requests, sending one at a time and resending the front request until its
 * callback accepts a reply. CloudServiceComponent runs ProcessLoop as a coroutine, which calls
 * ProcessQueue every 0.1 s. A send happens only when nothing is in flight and more than 0.5 s have
 * passed, and a null token puts an auth request at the front. OnSuccessH matches each reply to a
 * queued request by id, then passes it to ProcessResponse, which may remove the request, or to
 * ProcessError, which may clear the token or drop the request.
 */
using System.Collections;
using System.Collections.Generic;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono.Services {

    public class CloudServiceBase : ICloudService, IHttpServiceDelegate
    {

        // PUBLIC PROPERTIES
        public string Device { get; set; }
        public string SocialID { get; set; }
        public string PublicKey { get; set; }
        public string PrivateKey { get; set; }
        public object ComponentGameObject { get; set; }
        public string AppPath { get; set; }
        public ICloudUserData UserData { get; set; }

        /// <summary>
        /// Setting Arch clears the cached base URL so the getter rebuilds it with the new
        /// subdomain.
        /// </summary>
        public CloudArch Arch { 
            get { return arch; }
            set { 
                arch = value;
                requestBaseUrl = null;
            }
        }

        /// <summary>
        /// The URL is built lazily as subdomain.host/AppPath/cloudPath. AppPath is read only when
        /// the cache is rebuilt, which happens on the first read and after each Arch assignment.
        /// </summary>
        public string RequestBaseUrl {
            get { 
                if( requestBaseUrl == null )
                {
                    string archName;
                    switch( arch ) {
                    case CloudArch.DEV:
                        archName = CloudConsts.ArchDevSubdomain;
                        break;
                        
                    case CloudArch.PREPROD:
                        archName = CloudConsts.ArchPreprodSubdomain;
                        break;
                        
                    case CloudArch.PROD:
                    // Any value other than DEV or PREPROD uses the production subdomain.
                    default:
                        archName = CloudConsts.ArchProdSubdomain;
                        break;
                    }
                    
                    requestBaseUrl = string.Format("{0}.{1}/{2}/{3}", archName, CloudConsts.RequestHost, AppPath, CloudConsts.RequestCloudPath);
                    
                }  
                
                return requestBaseUrl;
            }
        }

        // PRIVATE METHODS : REQUEST LOGIC
        private bool IsNetworkDown()
        {
            return false;
        }

        private bool CanProcessQueue()
        {
            // The loop adds 0.1 per tick, so about five to six ticks, roughly 0.5 to 0.6 s, pass
            // after a send before the next one.
            return !isRequestInProgress && secondsElapsedSinceLastRequest > secondsToWaitBeforeNewRequest;
        }

        private bool CanNotProcessQueue()
        {
            return !this.CanProcessQueue();
        }

        private bool NeedsAuth(ICloudRequest request)
        {
            if (request == null)
            {
                return false;
            }

            // The auth request itself is exempt; otherwise each pass would put another auth
            // request in front of it.
            return ( request.MethodName != CloudConsts.RequestTypeAuth && this.Token == null );
        }

        private void Auth()
        {
            var request = CloudFactory.createAuthRequest(this);
            // Inserting with process true runs ProcessQueue at once, so the auth request is sent
            // immediately and the original request waits second in line.
            this.AddRequestFront(request, true);
        }

        private void SendRequest(ICloudRequest request)
        {
            if (request == null) {
                return;
            }

            // The token is written at send time, so a token gained by a later auth replaces the
            // one captured when the request was built.
            request.Parameters["token"] = Token;

            IHttpService requester = new HttpRequestLoaderMobile();
            // Replies come back to this service through its delegate methods; ComponentGameObject
            // has to hold the GameObject that CloudServiceComponent assigns.
            requester.Go = ComponentGameObject as GameObject;
            requester.Send (request, this);

            Debug.Log("Request Sent");

            // Further sends are blocked until OnSuccessH or OnErrorH clears this flag, and the
            // spacing timer restarts from zero.
            isRequestInProgress = true;
            secondsElapsedSinceLastRequest = 0;
        }

        // PUBLIC API INTERFACE
        public virtual IEnumerator ProcessLoop()
        {
            do {
                
                // The loop never exits by itself; it ends only when the coroutine's host stops it
                // or is destroyed.
                ProcessQueue();
                secondsElapsedSinceLastRequest += 0.1f;
                yield return new WaitForSeconds(0.1f);
                
            } while(true); 
        }

        public virtual void ProcessQueue()
        {

            if (IsNetworkDown() || CanNotProcessQueue())
            {
                return;
            }

            ICloudRequest frontRequest = GetFrontRequest();
            if( frontRequest == null) {
                return;
            }

            // The front request is not sent on this pass; it goes out on a later pass, after the
            // auth reply has stored a token.
            if( NeedsAuth(frontRequest) ) {
                Auth();
                return;
            }

            SendRequest(frontRequest);
        }

        public virtual void AddRequestBack( ICloudRequest request, bool process = true )
        {

            queue.Add(request);

            // Processing at once still sends nothing while a request is in flight or the spacing
            // wait has not passed.
            if (process) {
                ProcessQueue();
            }
        }

        public virtual void AddRequestFront( ICloudRequest request, bool process )
        {
            queue.Insert(0, request);

            if (process) {
                ProcessQueue();
            }
        }

        private void RemoveRequestFromQueue( ICloudRequest request )
        {
            if (queue.Contains(request))
            {
                queue.Remove(request);
            }
        }

        private bool DoesRequestHaveCallback( ICloudRequest request )
        {
            return ( request.Callback != null );
        }

        private bool RequestCallbackSucceed( ICloudRequest request, JSONObject response )
        {

            if( ! DoesRequestHaveCallback( request ) ) {
                // If no callback, we process as normal.
                return true;
            }

            // The callback's result decides removal: true drops the request, and false keeps it at
            // the front to be sent again.
            return request.Callback(response);
        }

        // Response method
        public virtual void ProcessResponse( ICloudResponse response )
        {
            // Use callback to see if process was OK or not
            ICloudRequest responseRequest = response.Request;

            if( RequestCallbackSucceed( responseRequest, response.Response ) ) {
                RemoveRequestFromQueue (responseRequest);
            }
        }

        public virtual ICloudRequest GetFrontRequest()
        {
            if (queue.Count > 0)
            {
                return queue[0];
            }

            return null;
        }

        public virtual ICloudResponse MatchAndCreateResponse( string responseString )
        {
            var responseObject = JSONObject.Parse( responseString );
            // A reply that does not parse to an object or has no "id" member is ignored, and the
            // request stays queued for another send.
            if( responseObject == null || ! responseObject.ContainsKey( "id" ) ) {
                // if the reponse is not parsed or does not contain the id, it's not a Cloud response
                return null;
            }

            string responseId = responseObject["id"].Str;

            ICloudRequest responseRequest = null;
            // Ids are compared as strings, e.g. reply id "3" matches the third CloudRequest built
            // in this run.
            foreach (ICloudRequest request in queue) {
                // Debug
                System.Console.WriteLine(request.Id);
                if( request.Id == responseId ) {
                    responseRequest = request;
                    break;
                }
            }

            // A reply whose id matches nothing still queued, such as a repeat after removal, is
            // dropped.
            if( responseRequest == null ) {
                return null;
            }

            var response = new CloudResponse()
            {
                Response = responseObject,
                Request = responseRequest
            };

            return response;
        }

        public string Token { get; set; }

        private bool ResponseDidSucceed( ICloudResponse response )
        {
            var responseObject = response.Response;

            // A reply without "success" counts as a failure and goes to ProcessError.
            if( responseObject == null || ! responseObject.ContainsKey( "success" ) ) {
                return false;
            }

            return responseObject["success"].Boolean;
        }

        // For each error code, the handler has to know the object and what to do
        private void ProcessError( ICloudResponse response )
        {
            var responseObject = response.Response;

            if( responseObject == null || ! responseObject.ContainsKey( "error" ) ) {
                return;
            }

            // The numeric "error" member is cast to CloudErrorCodes; codes not listed fall to
            // default and leave the request queued for another attempt.
            var code = (CloudErrorCodes)(int) responseObject["error"].Number;
            switch( code ) {
            case CloudErrorCodes.TOO_MANY_REQUESTS:
                Debug.Log("Cloud Service : Too many requests dispatch.");
                // Clearing the token makes NeedsAuth true on the next pass, so an auth request
                // goes in front of the failed request, which is then sent again.
                Token = null;
                break;
            case CloudErrorCodes.INVALID_CREDENTIALS:
                Debug.Log("Cloud Service : Invalid credentials.");
                Token = null;
                break;
            case CloudErrorCodes.MISSING_URL_PARAMETER:
                Debug.Log("Cloud Service : Missing URL parameter.");
                Token = null;
                break;
            case CloudErrorCodes.NEED_REAUTH:
                Debug.Log("Cloud Service : Auth/Reauth required.");
                Token = null;
                break;
            case CloudErrorCodes.UNAVAILABLE_SERVICE_METHOD:
                Debug.Log("Cloud Service : Service method unavailable.");
                // Within ProcessError, only this code removes the failed request; every other
                // failure leaves it at the front to be resent.
                queue.Remove(response.Request);
                break;
            default:
                break;
            }
        }


        // IHTTP SERVICE DELEGATE METHODS
        public void OnSuccessH( object result )
        {
            Debug.Log("Success");
            // The in-flight flag is cleared before any checks, so even a non-string or unmatched
            // reply lets the next send go ahead.
            isRequestInProgress = false;
            
            string response = result as string;
            
            if (response == null) {
                return;
            }
            
            Debug.Log(response);

            ICloudResponse cloudResponse = MatchAndCreateResponse( response );
            if( cloudResponse == null ) {
                return;
            }
            
            if( ResponseDidSucceed( cloudResponse ) ) {
                ProcessResponse( cloudResponse );
            } else {
                ProcessError( cloudResponse );
            }

        }

        public void OnErrorH( string error )
        {
            Debug.Log(string.Format("Cloud Service Error :{0}", error));
            // A transport error only clears the in-flight flag; the request stays at the front and
            // is sent again once the wait has passed.
            isRequestInProgress = false;
        }

        public string Name { get {
                // Reading Name before ComponentGameObject holds a GameObject throws, because the
                // cast yields null.
                return( ComponentGameObject as GameObject ).name;
            }
            set {
                // Not used
            }
        }

        
        /// <summary>
        /// This is the minimum spacing in seconds, and the elapsed time has to be strictly greater
        /// than it.
        /// </summary>
        private const float secondsToWaitBeforeNewRequest = 0.5f;
        private float secondsElapsedSinceLastRequest;
        private List<ICloudRequest> queue;
        private bool isRequestInProgress = false;

        private CloudArch arch;
        private string requestBaseUrl;

        public CloudServiceBase()
        {
            queue = new List<ICloudRequest>();
            isRequestInProgress = false;
            secondsElapsedSinceLastRequest = 0;
        }
        
    }

}
