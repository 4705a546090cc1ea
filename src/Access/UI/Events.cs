/*
 * Wraps async or sync callbacks into event handlers, actions, commands and awaitable calls that
 * share one lifecycle. Before the callback runs, the sending VisualElement, if there is one, is
 * disabled, and if a title is given a loading indicator is shown on the main thread. Afterwards
 * the indicator is hidden. On failure the exception goes first to
 * UtilsHelper.NetworkAndServerExceptHandle and then to an IExceptionListener, and it is rethrown
 * only when the listener reports it unhandled. A finally step re-enables the sender or takes its
 * state from CustomEventArgs, and overloads whose listener is optional fall back to
 * App.Access.ListenerRegistry.
 */
using com.cyrodor.Access.Utils;
using System;
using System.Threading.Tasks;
using Cyteno.Core.Extensions;
using Xamarin.Forms;

namespace com.cyrodor.Access.UI
{
    using ThreadUtils = com.cyrodor.wallet.sdk.lib.ThreadUtils;
    /// <summary>
    /// Each wrapper returned as Action, Action&lt;T&gt; or EventHandler is an async lambda
    /// converted to a void-returning delegate, so callers cannot await it. An exception the
    /// listener leaves unhandled is rethrown out of an async void method and surfaces on the
    /// captured synchronization context, not to the caller.
    /// </summary>
    public static class Events
    {
        /// <summary>
        /// Hides the loading indicator only when a title was given, matching beforeBound, which
        /// showed it under the same condition; with a null or empty title nothing happens.
        /// </summary>
        private static void afterBound(string title)
        {
            if (!title.IsNullOrEmpty())
                ThreadUtils.RunOnMainThread(async () =>
                {
                    await Loading.Hide();
                }, null);
        }

        /// <summary>
        /// Failure path: hides the indicator, then passes the exception to
        /// UtilsHelper.NetworkAndServerExceptHandle, always before the wrapper consults its
        /// listener.
        /// </summary>
        private static void afterBound(string title, Exception ex)
        {
            afterBound(title);
            UtilsHelper.NetworkAndServerExceptHandle(ex);
        }

        /// <summary>
        /// A literal null sender resolves to this overload because the generic one cannot infer T
        /// from null; only a VisualElement sender is disabled, while the indicator depends on the
        /// title alone.
        /// </summary>
        private static void beforeBound(object sender, string title, bool isTranslate)
        {
            if (sender is VisualElement element) element.IsEnabled = false;
            if (!title.IsNullOrEmpty())
                ThreadUtils.RunOnMainThread(async () =>
                {
                    await Loading.Show(title, isTranslate);
                }, null);
        }

        /// <summary>
        /// Chosen when the sender's static type is a VisualElement subtype; it disables the element
        /// without a type test, so the sender must not be null.
        /// </summary>
        private static void beforeBound<T>(T sender, string title, bool isTranslate) where T : VisualElement
        {
            sender.IsEnabled = false;
            if (!title.IsNullOrEmpty())
                ThreadUtils.RunOnMainThread(async () =>
                {
                    await Loading.Show(title, isTranslate);
                }, null);
        }

        /// <summary>
        /// Wraps a parameterless async callback, so only the indicator and exception routing apply.
        /// The fallback listener is resolved once, when the wrapper is built, not on each
        /// invocation.
        /// </summary>
        public static Action Bound(
            Func<Task> handler,
            AccessUtilities.IExceptionListener listener = null,
            string title = null,
            bool isTranslate = true)
        {
            // Validation runs when the wrapper is created, so a null handler fails at registration
            // rather than on the first event.
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                listener = global::App.Access.ListenerRegistry.GetListener();

            return async () =>
            {
                try
                {
                    // beforeBound sits inside try, so a failure while disabling or showing the
                    // indicator also goes through catch and finally.
                    beforeBound(sender: null, title, isTranslate);
                    await handler();
                    afterBound(title);
                }
                catch (Exception e)
                {
                    afterBound(title, e);
                    // A true result swallows the exception and the wrapper completes normally;
                    // false rethrows it with its original stack via bare throw.
                    if (!await listener.ExceptionHandled(e, showUI: false)) throw;
                }
                finally
                {
                    // sender: null resolves to the object overload, which does nothing for null.
                    finalBound(sender: null);
                }
            };
        }

        public static EventHandler Bound(
            Func<object, EventArgs, Task> handler,
            AccessUtilities.IExceptionListener listener = null,
            string title = null,
            bool isTranslate = true)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                listener = global::App.Access.ListenerRegistry.GetListener();

            // The sender is typed object here, so the object overloads of beforeBound and
            // finalBound run and only VisualElement senders are toggled.
            return async (sender, e) =>
            {
                try
                {
                    beforeBound(sender, title, isTranslate);
                    await handler(sender, e);
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    // With CustomEventArgs, the callback's result becomes the element's final
                    // IsEnabled; a callback returning false leaves the button disabled after the
                    // handler finishes. Otherwise the element is always re-enabled.
                    if (e is CustomEventArgs) finalBound(sender, (e as CustomEventArgs).onCustomStatusForSender);
                    else finalBound(sender);
                }
            };
        }

        /// <summary>
        /// Like the EventHandler overload of Bound, except that the handler is started through
        /// Task.Run instead of on the thread raising the event.
        /// </summary>
        public static EventHandler BoundOnNewTask(
            Func<object, EventArgs, Task> handler,
            AccessUtilities.IExceptionListener listener = null,
            string title = null,
            bool isTranslate = true)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                listener = global::App.Access.ListenerRegistry.GetListener();

            return async (sender, e) =>
            {
                try
                {
                    beforeBound(sender, title, isTranslate);
                    // Task.Run with a Task-returning delegate unwraps the inner task, so this
                    // await waits for the handler to finish, not just to start.
                    await Task.Run(() =>
                    {
                        return handler(sender, e);
                    });
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    if (e is CustomEventArgs) finalBound(sender, (e as CustomEventArgs).onCustomStatusForSender);
                    else finalBound(sender);
                }
            };
        }

        /// <summary>
        /// Registers instead of returning: addEvent and removeEvent attach and detach the wrapper
        /// on some event, and it is attached once at the end. Here the listener is required and has
        /// no registry fallback.
        /// </summary>
        public static void Bound(
            Action<EventHandler> addEvent,
            Action<EventHandler> removeEvent,
            Func<object, EventArgs, Task> handler,
            AccessUtilities.IExceptionListener listener,
            string title = null,
            bool isTranslate = true
            )
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));

            // Declared as null first so the lambda can refer to itself when detaching and
            // re-attaching.
            EventHandler wrapHandler = null;
            wrapHandler = async (sender, e) =>
            {
                // Detaching before any await means further raises of the event are ignored until
                // this run ends; a second tap during a slow handler does nothing.
                removeEvent(wrapHandler);
                try
                {
                    beforeBound(sender, title, isTranslate);
                    await handler(sender, e);
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    finalBound(sender);
                    // Re-attaching in finally restores the subscription even when the handler
                    // fails or the exception is rethrown, after finalBound has re-enabled the
                    // sender.
                    addEvent(wrapHandler);
                }
            };
            addEvent(wrapHandler);
        }

        /// <summary>
        /// Runs the callback at once, passing args through as a single array, with no indicator or
        /// sender handling. The returned Task completes normally when the listener handles a
        /// failure.
        /// </summary>
        public static async Task Bound(Func<object[], Task> runner, AccessUtilities.IExceptionListener listener, params object[] args)
        {
            if (runner == null)
                throw new ArgumentNullException(nameof(runner));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));

            try
            {
                await runner(args);
            }
            catch (Exception ex)
            {
                if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
            }
        }

        /// <summary>
        /// T is constrained to VisualElement, so the generic beforeBound and finalBound are chosen
        /// and the element passed in is disabled and then re-enabled.
        /// </summary>
        public static Action<T> Bound<T>(
            Func<T, Task> handler,
            AccessUtilities.IExceptionListener listener,
            string title = null,
            bool isTranslate = true)
                                    where T : VisualElement
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));

            return async (obj) =>
            {
                try
                {
                    beforeBound(obj, title, isTranslate);
                    await handler(obj);
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    finalBound(obj);
                }
            };
        }

        /// <summary>
        /// The handler is still awaited; its argument goes only to the handler and is never treated
        /// as a sender, so nothing is disabled, and T is unconstrained.
        /// </summary>
        public static Action<T> BoundSync<T>(
           Func<T, Task> handler,
           AccessUtilities.IExceptionListener listener = null,
           string title = null,
           bool isTranslate = true)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                listener = global::App.Access.ListenerRegistry.GetListener();

            return async (e) =>
            {
                try
                {
                    beforeBound(sender: null, title, isTranslate);
                    await handler(e);
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    finalBound(sender: null);
                }
            };
        }

        /// <summary>
        /// Typed event arguments are passed to the handler unchanged; CustomEventArgs gets no
        /// special treatment here, so a VisualElement sender is always re-enabled.
        /// </summary>
        public static EventHandler<T> Bound<T>(
            Func<object, T, Task> handler,
            AccessUtilities.IExceptionListener listener,
            string title = null,
            bool isTranslate = true)
                                    where T : EventArgs
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));

            return async (sender, e) =>
            {
                try
                {
                    beforeBound(sender, title, isTranslate);
                    await handler(sender, e);
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    finalBound(sender);
                }
            };
        }

        /// <summary>
        /// Awaitable form that returns the runner's result; the listener is mandatory.
        /// </summary>
        public static async Task<T> Bound<T>(Func<object[], Task<T>> runner, AccessUtilities.IExceptionListener listener, params object[] args)
        {
            if (runner == null)
                throw new ArgumentNullException(nameof(runner));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));

            try
            {
                return await runner(args);
            }
            catch (Exception ex)
            {
                if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
            }
            // Reached only when the listener handled the exception, so the caller gets default(T),
            // such as 0 for int or null for a reference type, and cannot tell it apart from a real
            // default result.
            return await Task.FromResult(default(T));
        }

        /// <summary>
        /// The runner executes synchronously inside the returned Task, so on success that Task has
        /// already completed when it is returned.
        /// </summary>
        public static async Task BoundSync(Action<object[]> runner, AccessUtilities.IExceptionListener listener, params object[] args)
        {
            if (runner == null)
                throw new ArgumentNullException(nameof(runner));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));
            try
            {
                runner(args);
            }
            catch (Exception ex)
            {
                if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
            }
        }

        /// <summary>
        /// Minimal wrapper: no indicator and no sender, only exception routing. The wrapper is
        /// still async because the listener is awaited.
        /// </summary>
        public static Action BoundSync(Action runner, AccessUtilities.IExceptionListener listener)
        {
            if (runner == null)
                throw new ArgumentNullException(nameof(runner));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));
            return async () =>
            {
                try
                {
                    runner();
                }
                catch (Exception ex)
                {
                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
            };
        }

        /// <summary>
        /// The handler runs synchronously on the thread that raised the event, between disabling
        /// and re-enabling the sender, with the same indicator and listener steps as the async
        /// overloads.
        /// </summary>
        public static EventHandler BoundSync(
            Action<object, EventArgs> handler,
            AccessUtilities.IExceptionListener listener = null,
            string title = null,
            bool isTranslate = true)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                listener = global::App.Access.ListenerRegistry.GetListener();
            return async (sender, e) =>
            {
                try
                {
                    beforeBound(sender, title, isTranslate);
                    handler(sender, e);
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    finalBound(sender);
                }
            };
        }

        /// <summary>
        /// Parameterless synchronous variant with a required listener; with no sender, only the
        /// indicator and exception routing apply.
        /// </summary>
        public static Action BoundSync(
            Action handler,
            AccessUtilities.IExceptionListener listener,
            string title = null,
            bool isTranslate = true)
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                throw new ArgumentNullException(nameof(listener));

            return async () =>
            {
                try
                {
                    beforeBound(sender: null, title, isTranslate);
                    handler();
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    finalBound(sender: null);
                }
            };
        }

        /// <summary>
        /// Synchronous typed-args variant; the listener falls back to the registry when omitted.
        /// </summary>
        public static EventHandler<T> BoundSync<T>(
            Action<object, T> handler,
            AccessUtilities.IExceptionListener listener = null,
            string title = null,
            bool isTranslate = true)
                                    where T : EventArgs
        {
            if (handler == null)
                throw new ArgumentNullException(nameof(handler));
            if (listener == null)
                listener = global::App.Access.ListenerRegistry.GetListener();

            return async (sender, e) =>
            {
                try
                {
                    beforeBound(sender, title, isTranslate);
                    handler(sender, e);
                    afterBound(title);
                }
                catch (Exception ex)
                {
                    afterBound(title, ex);

                    if (!await listener.ExceptionHandled(ex, showUI: false)) throw;
                }
                finally
                {
                    finalBound(sender);
                }
            };
        }

        /// <summary>
        /// Attaches a self-detaching wrapper to tap.Tapped through the registering Bound overload,
        /// so taps are ignored while a previous one is still being handled.
        /// </summary>
        public static void BoundTapped(
            TapGestureRecognizer tap,
            Func<object, EventArgs, Task> handler,
            AccessUtilities.IExceptionListener listener,
            string title = null,
            bool isTranslate = true)
        {
            Bound(
                (h) => tap.Tapped += h,
                (h) => tap.Tapped -= h,
                handler, listener, title, isTranslate
            );
        }

        /// <summary>
        /// Re-enables only VisualElement senders; null or other objects are left alone.
        /// </summary>
        private static void finalBound(object sender)
        {
            if (sender is VisualElement element) element.IsEnabled = true;
        }

        /// <summary>
        /// The callback decides the final state; it is invoked only for VisualElement senders.
        /// </summary>
        private static void finalBound(object sender, Func<bool> onCustomSenderStatus)
        {
            if (sender is VisualElement element) element.IsEnabled = onCustomSenderStatus();
        }

        /// <summary>
        /// Unconditionally re-enables the element, so the sender must not be null.
        /// </summary>
        private static void finalBound<T>(T sender) where T : VisualElement
        {
            sender.IsEnabled = true;
        }

        /// <summary>
        /// The Command's execute parameter is passed in as the sender, so a VisualElement given as
        /// the command parameter is disabled while doTask runs. No title is passed and the listener
        /// comes from the registry.
        /// </summary>
        public static Command BoundCommand(Func<Task> doTask)
        {
            return new Command((sender) =>
            {
                Bound(async (s, e) =>
                {
                    await doTask();
                }).Invoke(sender, EventArgs.Empty);
            });
        }
    }
}
