/*
 * Versioned user save record: Load and Save return success flags, Version and UniqueID are
 * settable integers, TimeStamp is a read-only long, and the payload sits in an IStorage.
 */
namespace Branono.Services
{
	public interface ICloudUserData
	{
		// PUBLIC METHODS ========================================================
		bool Load();
		bool Save();
		// =======================================================================
		
		// PUBLIC PROPERTY =======================================================
		int Version { get; set; }
		int UniqueID { get; set; }
		long TimeStamp { get; }
		IStorage UserData { get; set; }
		// =======================================================================
	}
}
