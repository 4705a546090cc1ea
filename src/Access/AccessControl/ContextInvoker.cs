/*
 * Posts actions asynchronously to the synchronization context captured when this type initializes,
 * and silently drops them if there was none.
 */
using System;
using System.Threading;

namespace AccessControl
{
    public class ContextInvoker
    {
        public static void Invoke(Action action)
        {
            if (_synchronizationContext != null)
                _synchronizationContext.Post(delegate
                {
                    action();
                }, null);
        }

        /// <summary>
        /// Captured once, so a null context stays null and Invoke ignores every later action.
        /// </summary>
        private static SynchronizationContext _synchronizationContext = SynchronizationContext.Current;
    }
}
