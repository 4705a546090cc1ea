using com.cyrodor.Access.CyroDor.UI.Controls;
using com.cyrodor.Access.UI.Controls;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace A
{
    /// <summary>
    /// Task extension.
    /// </summary>
    public static class TaskExtension
    {
        /// <summary>
        /// Withs the popup.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <param name="Dropdown">Dropdown.</param>
        /// <param name="dismissAction">Dismiss action.</param>
        public static async Task With(this Task task, PickerWithLabel Dropdown,
                                      Action dismissAction = null)
        {
            // A null control still lets the task be awaited and dismissAction run, so callers can
            // pass null to get only the follow-up.
            if (Dropdown != null)
            {
                // The show is queued, not immediate, so a task that finishes fast may have its
                // hide queued right behind it; both run in order on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (Dropdown != null)
                        Dropdown.ShowLoading = true;
                });
            }

            // If the task faults or is cancelled, the exception still propagates to the caller,
            // but the hide and dismissAction are posted first.
            try
            {
                await task;
            }
            finally
            {
                // Posted rather than run inline because the await may resume off the UI thread;
                // ShowLoading and dismissAction must only be touched on the main thread.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (Dropdown != null)
                        Dropdown.ShowLoading = false;
                    // Runs after the indicator is hidden, inside the same posted callback, so it sees
                    // the control already idle.
                    dismissAction?.Invoke();
                });
            }
        }

        /// <summary>
        /// Withs the popup.
        /// </summary>
        /// <returns>The popup.</returns>
        /// <param name="task">Task.</param>
        /// <param name="Dropdown">Dropdown.</param>
        /// <param name="dismissAction">Dismiss action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static async Task<T> With<T>(this Task<T> task, PickerWithLabel Dropdown,
                                            Action dismissAction = null)
        {
            if (Dropdown != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (Dropdown != null)
                        Dropdown.ShowLoading = true;
                });
            }
            // The result is returned as soon as the task completes, before the posted hide and
            // dismissAction have run, so the caller cannot rely on either having happened yet.
            try
            {
                return await task;
            }
            finally
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (Dropdown != null)
                        Dropdown.ShowLoading = false;
                    dismissAction?.Invoke();
                });
            }
        }

        /// <summary>
        /// Withs the popup.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <param name="btn">Button</param>
        /// <param name="dismissAction">Dismiss action.</param>
        public static async Task With(this Task task, ImageButtonHasLoading btn,
                                      Action dismissAction = null)
        {
            // Same pattern as the picker overloads: show on the main thread, await, then hide and
            // run dismissAction on the main thread.
            if (btn != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = true;
                });
            }

            try
            {
                await task;
            }
            finally
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = false;
                    dismissAction?.Invoke();
                });
            }
        }

        /// <summary>
        /// Withs the popup.
        /// </summary>
        /// <returns>The popup.</returns>
        /// <param name="task">Task.</param>
        /// <param name="btn">Button</param>
        /// <param name="dismissAction">Dismiss action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static async Task<T> With<T>(this Task<T> task, ImageButtonHasLoading btn,
                                            Action dismissAction = null)
        {
            if (btn != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = true;
                });
            }
            // A faulted task still throws to the caller, after the hide and dismissAction are posted.
            try
            {
                return await task;
            }
            finally
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = false;
                    dismissAction?.Invoke();
                });
            }
        }
        /// <summary>
        /// Withs the popup.
        /// </summary>
        /// <param name="task">Task.</param>
        /// <param name="btn">Button</param>
        /// <param name="dismissAction">Dismiss action.</param>
        public static async Task With(this Task task, EntryWithButton btn,
                                      Action dismissAction = null)
        {
            // Same pattern as the picker overloads; only the control type differs.
            if (btn != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = true;
                });
            }

            try
            {
                await task;
            }
            finally
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = false;
                    dismissAction?.Invoke();
                });
            }
        }

        /// <summary>
        /// Withs the popup.
        /// </summary>
        /// <returns>The popup.</returns>
        /// <param name="task">Task.</param>
        /// <param name="btn">Button</param>
        /// <param name="dismissAction">Dismiss action.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static async Task<T> With<T>(this Task<T> task, EntryWithButton btn,
                                            Action dismissAction = null)
        {
            if (btn != null)
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = true;
                });
            }
            // A faulted task still throws to the caller, after the hide and dismissAction are
            // posted.
            try
            {
                return await task;
            }
            finally
            {
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (btn != null)
                        btn.ShowLoading = false;
                    dismissAction?.Invoke();
                });
            }
        }
    }
}
