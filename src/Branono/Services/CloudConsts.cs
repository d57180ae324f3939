/*
 * String constants for building cloud requests: a protocol, a host, a storage file name, request
 * type names, a cloud path segment, and one subdomain per environment.
 */
namespace Branono.Services
{
    /// <summary>
    /// Every member is const, so its value is copied into compiled callers; code using these must
    /// be rebuilt after any change.
    /// </summary>
    public static class CloudConsts
    {
        // Request Protocol ====================================================
        public const string RequestProtocol = "https://";
        // =====================================================================
        
        // Request host urls ===================================================
        public const string RequestHost = "gamecloud.example";
        // =====================================================================
        
        // Request Storage =========================================================
        public const string RequestStorageFileName = "cloudcalls";
        // =========================================================================
        
        // Request Types =======================================================
        public const string RequestTypeAuth = "auth";
        public const string RequestTypePush = "push";
        public const string RequestTypePull = "pull";
        // =====================================================================
        
        // Cloud path ==========================================================
        public const string RequestCloudPath = "cloud";
        // =====================================================================

        // Arch ==========================================================
        public const string ArchDevSubdomain = "dev";
        /// <summary>
        /// The dev, preprod and prod subdomains line up one for one with the three CloudArch
        /// values.
        /// </summary>
        public const string ArchPreprodSubdomain = "game-pp";
        public const string ArchProdSubdomain = "game";
		// =====================================================================
    }
}
