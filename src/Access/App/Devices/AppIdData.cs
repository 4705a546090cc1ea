/*
 * Produces a seven-byte app ID: a type byte of 1 followed by six bytes from a cryptographic random
 * generator, so each call returns a fresh value.
 */
namespace App.Devices {
    using System;
    using App.Ble;
    
    public class AppIdData : App.Ble.IAppIdProvider {
        public const int AppIdLength = 7;
        
        public const int RandomLength = 6;
        
        public const byte AppIdType = 1;
        
        public AppIdData() {
        }
        
        public byte[] getAppIdData() {
            byte[] randomBytes = new byte[RandomLength];
            // A new generator is created on each call and disposed as soon as the buffer is
            // filled.
            using (System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create()) {
                rng.GetBytes(randomBytes);
            }
            byte[] appId = new byte[AppIdLength];
            appId[0] = AppIdType;
            Array.Copy(randomBytes, 0, appId, 1, randomBytes.Length);
            return appId;
        }
    }
}
