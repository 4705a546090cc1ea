using System;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// A sensor configuration that went wrong although the write ended, as the sensor parameter
    /// pages report it to the crash service (used by BaseParamsPage).
    /// </summary>
    public class CoreConfigException : Exception
    {
        public CoreConfigException(string message) : base(message)
        {
        }
    }
}
