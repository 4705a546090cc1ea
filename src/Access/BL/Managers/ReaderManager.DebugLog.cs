using System.Collections.Generic;

namespace com.cyrodor.Access.BL.Managers
{
    /// <summary>
    /// The one-command debug log as the sensor parameter pages count it (used by 002
    /// BaseParamsPage): the configuration tags logDebugOneCommandData has dumped so far.
    /// </summary>
    public partial class ReaderManager
    {
        public IEnumerable<string> OneCommandDataLogs
        {
            get { return oneCommandLoggingTags; }
        }
    }
}
