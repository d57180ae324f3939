/*
 * Queued cloud client contract that also acts as an HTTP service delegate. Requests join the back
 * or front of a queue, either one optionally processing at once, and ProcessQueue and the
 * ProcessLoop coroutine drive that queue. Each response string is matched to its request to build
 * an ICloudResponse, which ProcessResponse then handles.
 */
using System.Collections;
using UnityEngine;

namespace Branono.Services
{
	public interface ICloudService : IHttpServiceDelegate
	{
		// PUBLIC PROPERTY =======================================================
		// Parse User infos
		string Token { get; set; }
		string Device { get; set; }
		string SocialID { get; set; }

		// Parse Application
		string PublicKey { get; set; }
		string PrivateKey { get; set; }
		
		// Application environment
		object ComponentGameObject { get; set; }
		ICloudUserData UserData { get; set; }


		/// <summary>
		/// RequestBaseUrl is get-only, while Arch and AppPath beside it are settable.
		/// </summary>
		CloudArch Arch { get; set; }
		string AppPath { get; set; }
		string RequestBaseUrl { get; }
		// =======================================================================
		
		
		// PUBLIC METHODS ========================================================
		// Basic methods
		void ProcessQueue();
		
		void AddRequestBack(ICloudRequest request, bool process);
		void AddRequestFront(ICloudRequest request, bool process);
		ICloudRequest GetFrontRequest();
		
		// Queue Lifecycle
		void ProcessResponse(ICloudResponse response);
		ICloudResponse MatchAndCreateResponse(string responseString);
		
		// IEnumerator to process loop
		IEnumerator ProcessLoop();
		// =======================================================================
	}
}
