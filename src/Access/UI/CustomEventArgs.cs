/*
 * Event data holding a callback that reports a boolean status.
 */
using System;

namespace com.cyrodor.Access.UI
{
   public  class CustomEventArgs : EventArgs
    {
        public Func<bool> onCustomStatusForSender { get; set; }
    }
}
