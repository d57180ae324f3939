/*
 * Pairs a parsed JSON reply with the queued request whose id it matched.
 */
using Boomlagoon.JSON;

namespace Branono.Services
{
    public class CloudResponse : ICloudResponse
    {

        public JSONObject Response { get; set; }
        public ICloudRequest Request { get; set; }

    }
}
