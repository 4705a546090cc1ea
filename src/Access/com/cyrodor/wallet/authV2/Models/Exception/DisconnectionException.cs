/*
 * Exception whose Message is rebuilt from TaskName on each read, so TaskName may be set after
 * construction.
 */
using System;

namespace com.cyrodor.wallet.authV2.Models.Exception
{
    public class DisconnectionException : System.Exception
    {
        public string TaskName { get; set; }
        public override string Message => "Disconnection at " + TaskName;
    }
}
