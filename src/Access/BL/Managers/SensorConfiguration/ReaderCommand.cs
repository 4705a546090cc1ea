using com.cyrodor.Access.Models;
using com.cyrodor.Access.Models.ModelsExtension;

namespace com.cyrodor.Access.BL.Managers.SensorConfiguration
{
    /// <summary>
    /// Fixed reader answers of the configuration exchanges.
    /// </summary>
    public static class ReaderCommand
    {
        /// <summary>
        /// The reader asks for authentication first: its security status is not satisfied
        /// (ResponseCode.ST_SECURITY_ERROR, 69 82).
        /// </summary>
        public static readonly byte[] AUTH_RESPONSE = ResponseCode.ST_SECURITY_ERROR.AsBytes();
    }
}
