/*
 * A settable pair of a user id and a log level.
 */
using Cyteno.Core.Services;

namespace com.cyrodor.Access.Helper.Models
{
    public class RememberSession
    {
        public long userId { get; set; }
        public LogLevel logLevel { get; set; }

    }
}
