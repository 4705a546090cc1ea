/*
 * Bundles what one authentication attempt produced: the door result, access-rule result, reader,
 * BLE id, credential, response size and report info. Constructors chain so that each one adds a
 * field, and read-only views give null-safe answers.
 */
using com.cyrodor.Access.Models;

namespace com.cyrodor.Access.Helper.Models
{
    public class AuthenticationResult
    {
        public OpenDoorResult OpenDoorResult { get; set; }
        public AccessRuleResult AccessRuleResult { get; set; }
        public Reader Reader { get; set; }
        public string BleGuid { get; set; }
        public BuildingAccess BuildingAccess { get; set; }
        public int ReponseBytesSize { get; set; }
        public AccessReportInfo ReportInfo { get; set; }

        public AuthenticationResult()
        {
        }

        public AuthenticationResult(OpenDoorResult openDoorResult)
        {
            OpenDoorResult = openDoorResult;
        }
        public AuthenticationResult(Reader reader)
        {
            Reader = reader;
        }
        public AuthenticationResult(OpenDoorResult openDoorResult, Reader reader) : this(openDoorResult)
        {
            Reader = reader;
        }
        /// <summary>
        /// Calls the two-argument constructor, which calls the one-argument one, so all three
        /// fields end up set.
        /// </summary>
        public AuthenticationResult(OpenDoorResult openDoorResult, Reader reader, AccessRuleResult accessRuleResult) : this(openDoorResult, reader)
        {
            AccessRuleResult = accessRuleResult;
        }

        // The names UIService.ShowOpenDoorResult reads: the reader's answer, the reader that
        // answered, and the answer's protocol note.
        public OpenResult Result => OpenDoorResult?.Result ?? OpenResult.Unknow;

        public Reader detectedReader => Reader;

        public string extraDesc => OpenDoorResult?.extraDesc;

        public override string ToString()
        {
            // Each part uses ?., so a missing BuildingAccess prints as an empty value, as in
            // "Credential: , OpenResult: ...".
            return $"Credential: {BuildingAccess?.ID}, OpenResult: {OpenDoorResult?.Result}, AccessRuleResult: {AccessRuleResult?.Response}";
        }
    }
}
