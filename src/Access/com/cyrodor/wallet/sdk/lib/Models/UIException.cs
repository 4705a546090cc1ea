/*
 * Exception whose message embeds the given method name between "======" markers.
 */
using System;

namespace com.cyrodor.wallet.sdk.lib.Models
{
    public class UIException : Exception
    {
        public UIException(string methodName) : base("====== " + methodName + " is called - UI using exception ====== ")
        {
        }
    }
}
