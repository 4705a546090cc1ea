/*
 * Base for popups that produce a value of type T and expose it as a task. The constructor creates
 * the TaskPage, SetResult forwards to it, and Result returns its task. The page also acts as an
 * exception listener that hands errors to the registry's listener.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using com.cyrodor.Access.TranslatorUtils;
using System.Runtime.CompilerServices;

namespace com.cyrodor.Access.UI.Pages.Popup
{
	public abstract partial class ResultPopupPage<T> : BasePopupPage, AccessUtilities.IExceptionListener
    {
        private TaskPage<T> iTask;
        public T DefaultValue { get; private set; }
        public Action<T> ResultHandle { get; set; }
        public Task<T> Result { get { return iTask.Result; } }

        protected ResultPopupPage(T defaultValue = default(T))
        {
            DefaultValue = defaultValue;
            iTask = new TaskPage<T>();
            // ResultHandle starts as SetResult, so invoking it completes the result unless a
            // caller replaces it.
            ResultHandle = SetResult;
        }

        public void SetResult(T value)
        {
            iTask.SetResult(value);
        }
        public String Translate(String key)
        {
            return Translator.Translate(key);
        }

        protected virtual Task<bool> doExceptionHandled(Exception error)
        {
            AccessUtilities.IExceptionListener listener = global::App.Access.ListenerRegistry.GetListener();
            if(listener!=null)
                return listener.ExceptionHandled(error, false);
            
            // With no registered listener, the error is reported as not handled.
            return Task<bool>.FromResult(false);
        }
        /// <summary>
        /// showUI is not used; the listener is always called with false.
        /// </summary>
        public async Task<bool> ExceptionHandled(Exception error, bool showUI = false)
        {
            try
            {
                return await doExceptionHandled(error);
            }
            catch(Exception e)
            {
                // If the handler itself throws, that new exception goes straight to the registry's
                // listener.
                return await global::App.Access.ListenerRegistry.GetListener().ExceptionHandled(e, false);
            }
        }
    }
}
