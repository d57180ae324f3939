/*
 * Wraps an IStorage as cloud user data; Load and Save delegate to it and return false when none is
 * set.
 */
using UnityEngine;

namespace Branono.Services {
    public class CloudUserData : ICloudUserData {

        public virtual bool Load()
        {
            if( UserData == null ) {
                return false;
            }

            return UserData.Load();
        }

        public virtual bool Save()
        {
            if( UserData == null ) {
                return false;
            }

            return UserData.Save();
        }

        public int Version { get; set; }

        public int UniqueID { get; set; }

        public long TimeStamp { get; private set; }

        public IStorage UserData { get; set; }

    }

}
