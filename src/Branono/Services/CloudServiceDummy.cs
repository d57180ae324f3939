/*
 * Answers requests locally with no network traffic: adding a request runs its callback at once
 * with an empty JSON object.
 */
using System.Collections;
using Boomlagoon.JSON;
using UnityEngine;

namespace Branono.Services {

    public class CloudServiceDummy : CloudServiceBase
    {
        public override void AddRequestBack( ICloudRequest request, bool process )
        {
            // Send dummy response
            request.Callback( new JSONObject() );
        }

        public override void AddRequestFront( ICloudRequest request, bool process )
        {
            // Send dummy response
            request.Callback(new JSONObject ());
        }

        public override ICloudRequest GetFrontRequest ()
        {
            return null;
        }

        public override ICloudResponse MatchAndCreateResponse( string responseString )
        {
            return null;
        }

        public override void ProcessQueue ()
        {
        }

        public override void ProcessResponse ( ICloudResponse response )
        {

        }

        public override IEnumerator ProcessLoop ()
        {
            // Does nothing
            yield break;
        }

    }

}
