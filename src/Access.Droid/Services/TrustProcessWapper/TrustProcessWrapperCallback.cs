/*
 * Adapts the wrapper library's STCallBack to an Action<bool>, forwarding each boolean it receives
 * to the action given at construction.
 */
using System;

using Com.Cyrodor.ST.Wrapper;
using Java.Interop;

namespace com.cyrodor.Access.Droid.Services.TrustProcessWapper
{
    public class TrustProcessWrapperCallback : STCallBack
    {
        readonly Action<bool> _action;

        public TrustProcessWrapperCallback(Action<bool> action) : base()
        {
            _action = action;
        }

        public override void Invoke(bool p0)
        {
            _action.Invoke(p0);
        }
    }
}
