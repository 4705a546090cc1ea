/*
 * Carries the outcome of an open-door attempt for one named reader. Only Result and ReaderName
 * come from the constructor; every other field keeps its initial value until a caller sets it.
 */
using System;

namespace com.cyrodor.Access.Models
{
    public class OpenDoorResult
    {
        public OpenResult Result { get; set; } = OpenResult.Ignore;
        public string ReaderName { get; set; }
        public string BleGuid { get; set; } = string.Empty;
        public int accessEvent { get; set; } = 3;
        public int deviceConnectionState { get; set; } = 2;
        public long authTime { get; set; } = Int64.MinValue;
        public string CredentialActivateDate { get; set; }
        public bool IsOverDESFire { get; set; } = false;

        public string extraDesc
        {
            get
            {
                // Only the label suffix depends on IsOverDESFire.
                return IsOverDESFire ? " (v2)" : " (v1)";
            }
        }

        public OpenDoorResult(OpenResult result, string name)
        {
            Result = result;
            ReaderName = name;
        }
    }
}
