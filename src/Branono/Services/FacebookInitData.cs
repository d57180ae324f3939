/*
 * Wraps the delegate run once Facebook initialization finishes. On the web path,
 * FacebookService.InitCallback calls it after marking the adapter initialized.
 */
using Boomlagoon.JSON;

namespace Branono.Services
{
	public class FacebookInitData : IFacebookData
	{
		protected Facebook.InitDelegate onInitComplete;
		
		public FacebookInitData()
		{			
		}
		
		public FacebookInitData(Facebook.InitDelegate initComplete)
		{
			OnInitComplete = initComplete;
		}
		
		public Facebook.InitDelegate OnInitComplete
		{
			get
			{
				return onInitComplete;
			}
			set
			{
				onInitComplete = value;
			}
		}
	}
}
