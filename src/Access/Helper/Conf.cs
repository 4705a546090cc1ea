using com.cyrodor.Access.Models.ModelsExtension;

namespace com.cyrodor.Access.Helper
{
    /// <summary>
    /// The constants the sensor parameter pages read (used by BaseParamsPage).
    /// </summary>
    public static class Conf
    {
        public static class Const
        {
            /// <summary>
            /// The longest a sensor configuration may take (ms): the readers' configuration
            /// processing limit.
            /// </summary>
            public const long READER_CONFIG_TIMEOUT = ReaderExtensions.ConfigProcessingTimeMax;
        }
    }
}
