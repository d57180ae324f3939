/*
 * Hosts a cloud service on a GameObject. Assigning Service links the service back to this object
 * and starts its ProcessLoop coroutine, and HTTP replies delivered here are forwarded to the
 * service.
 */
using UnityEngine;

namespace Branono.Services {
    public class CloudServiceComponent : MonoBehaviour, IHttpServiceDelegate
    {

        private ICloudService service;

        public ICloudService Service
        {
            get { return service; }
            set { 
                    service = value;
                    if( service != null ){
                        service.ComponentGameObject = this.gameObject;

                        StartCoroutine( service.ProcessLoop() );
                    }
                }
        }

        public void OnSuccessH( object result )
        {
            // Forwarding throws if Service has not been set.
            Service.OnSuccessH( result );
        }

        public void OnErrorH( string error )
        {
            Service.OnErrorH( error );
        }

        public string Name
        {
            get { return this.gameObject.name; }
            set {
                // Not used.
            }
        }

        // Update is called once per frame
        void Update () {
        }
    }
}
