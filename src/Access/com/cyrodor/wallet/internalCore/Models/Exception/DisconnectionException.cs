/*
 * Exception whose message is always built from TaskName; an unset TaskName concatenates as empty,
 * giving "Disconnection at ".
 */
using System;

namespace com.cyrodor.wallet.internalCore.Models.Exception
{
    public class DisconnectionException : System.Exception
    {
        public string TaskName { get; set; }

        public override string Message
        {
            get
            {
                return "Disconnection at " + TaskName;
            }
        }
    }
}
