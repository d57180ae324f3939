/*
 * Extends HttpRequest with a sequential Id shared by all instances, the cloud method name and the
 * callback that judges a reply; every new request asks for a text response.
 */
#pragma warning disable 0109
namespace Branono.Services
{

    public class CloudRequest : HttpRequest, ICloudRequest
    {
        public CloudRequest()
        {
            globalId += 1;
            this.Id = globalId.ToString();
            this.Type = HttpResponseType.TEXT;
        }

        // PRIVATE FIELDS
        private static int globalId = 0;

        // PUBLIC PROPERTIES
        public string Id { get; private set; }
        public string MethodName { get; set; }
        public CloudRequestCallback Callback { get; set; }
    }

}
